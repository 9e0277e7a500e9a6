/*
 * Two delegate types: one takes a sender and a language name, the other takes nothing.
 */
namespace PELDEBEX.Client.Language {
    public delegate void LanguageChangedDlg(object sender, string language);

    public delegate void UpdateControlsLanguageTextDlg();
}
