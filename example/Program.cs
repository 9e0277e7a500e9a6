/*
 * Builds a card from the command-line arguments and names it after the contact those fields make.
 * It then shows the card in a window with three controls. One is the field panel, which retitles
 * the window after a name edit. One is a language list filled from the Language folder's .txt
 * files. One is a Save button that hands the card to the address book and reports the outcome.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PELDEBEX.Client.BusinessCard.OCR;
using PELDEBEX.Client.Language;
using PELDEBEX.ServerCluster.Entity;

// The host's part: a card from the arguments (Type=value; a repeated type adds a line), shown in the panel.
static class Program {
    [STAThread]
    static void Main(string[] args) {
        CardInfo card = new CardInfo();
        foreach(string arg in args) {
            // Each argument needs an '='. The part before it names a CardRecordType in any letter
            // case, so tel=123 sets Tel to 123.
            int i = arg.IndexOf('=');
            CardRecordType type = (CardRecordType)Enum.Parse(typeof(CardRecordType), arg.Substring(0, i), true);
            string value = arg.Substring(i + 1);
            card[type] = card.Contains(type) ? card[type] + Environment.NewLine + value : value;
        }
        ContactLong contactLong = Transform.CardInfoToContact(card);
        // With neither a first nor a last name, the conversion gives null and the card's name is
        // set empty.
        card.CardDetail.Name = contactLong == null ? string.Empty : contactLong.Contact.ToString();

        Form form = new Form { Text = card.ToString(), ClientSize = new System.Drawing.Size(570, 336) };
        ctrlCardFields fields = new ctrlCardFields();
        // NameChanged is raised only after a first- or last-name edit has already renamed the
        // card, so card.ToString() here reads the new name.
        fields.NameChanged += delegate { form.Text = card.ToString(); };
        ComboBox languages = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 8, Top = 306 };
        foreach(string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language"), "*.txt"))
            languages.Items.Add(Path.GetFileNameWithoutExtension(file));
        // The list holds only the names of files found at start, and choosing one loads
        // Language/<name>.txt.
        languages.SelectedIndexChanged += delegate { LanguageService.ChangeLanguage((string)languages.SelectedItem); };
        Label status = new Label { Left = 220, Top = 310, Width = 340 };
        Button save = new Button { Text = "Save", Left = 136, Top = 305 };
        save.Click += delegate { status.Text = Core.SaveToAddressBook(form, card) ? "Saved to the address book" : "Not saved"; };
        form.Controls.AddRange(new Control[] { fields, languages, save, status });
        fields.showCard(card);
        Application.Run(form);
    }
}
