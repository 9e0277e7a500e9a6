/*
 * Keeps the active table of translated strings, read from a key=value file. A lookup gives back
 * the key itself when there is no table or no entry. Loading builds the new table fully before
 * swapping it in, then raises OnLanguageChanged with a null sender.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PELDEBEX.Client.Language {
    public static class LanguageService {
        private static Dictionary<string, string> m_strings;

        public static event LanguageChangedDlg OnLanguageChanged;

        public static bool Enabled { get; private set; }

        /// <summary>
        /// 读取程序目录下的 Language/语言.txt，每行一个 key=value
        /// </summary>
        public static void ChangeLanguage(string language) {
            Dictionary<string, string> strings = new Dictionary<string, string>();
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", language + ".txt");
            // A missing file throws here, before the current table is touched.
            foreach(string line in File.ReadAllLines(path, Encoding.UTF8)) {
                int i = line.IndexOf('=');
                // Lines without '=', or starting with it, are skipped. A repeated key keeps its
                // last value.
                if(i > 0)
                    strings[line.Substring(0, i)] = line.Substring(i + 1);
            }
            m_strings = strings;
            Enabled = true;
            if(OnLanguageChanged != null)
                OnLanguageChanged(null, language);
        }

        public static string GetString(string key) {
            string text;
            if(m_strings != null && m_strings.TryGetValue(key, out text))
                return text;
            return key;
        }
    }
}
