/*
 * Decodes a Base64 string whose bytes hold UTF-16 little-endian text.
 */
using System;

internal class TextUtilities {
    internal static string DecodeBase64Unicode(string text) {
        byte[] bytes = Convert.FromBase64String(text);
        return System.Text.Encoding.Unicode.GetString(bytes, 0, bytes.Length);
    }
}
