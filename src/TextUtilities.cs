using System;

internal class TextUtilities {
    internal static string DecodeBase64Unicode(string af) {
        byte[] ag = Convert.FromBase64String(af);
        return System.Text.Encoding.Unicode.GetString(ag, 0, ag.Length);
    }
}
