// Stand-in for the SimpleLocalization package's LocalizationManager: it reads the localization
// tables that ship with the game (every .csv file in Resources/Localization beside the program; a
// header of "Key" and the languages, then a row a key) and gives a key's text in the first language.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Assets.SimpleLocalization
{
    public static class LocalizationManager
    {
        static Dictionary<string, string> dictionary;

        /// <summary>The text of the key; an unknown key comes back as it is.</summary>
        public static string Localize(string localizationKey)
        {
            if (dictionary == null) Read();
            return localizationKey != null && dictionary.TryGetValue(localizationKey, out string text) ? text : localizationKey;
        }

        static void Read()
        {
            dictionary = new Dictionary<string, string>();
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization");
            if (!Directory.Exists(folder)) return;
            foreach (string file in Directory.GetFiles(folder, "*.csv"))
            {
                List<List<string>> rows = ParseCsv(File.ReadAllText(file));
                for (int i = 1; i < rows.Count; i++)
                    if (rows[i].Count > 1 && rows[i][0] != "") dictionary[rows[i][0]] = rows[i][1];
            }
        }

        /// <summary>Comma-separated rows; a quoted field may hold commas, line breaks and doubled quotes.</summary>
        static List<List<string>> ParseCsv(string text)
        {
            var rows = new List<List<string>>();
            var row = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"') field.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                    else quoted = false;
                }
                else if (c == '"') quoted = true;
                else if (c == ',') { row.Add(field.ToString()); field.Clear(); }
                else if (c == '\n' || c == '\r')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                    row.Add(field.ToString()); field.Clear();
                    rows.Add(row); row = new List<string>();
                }
                else field.Append(c);
            }
            if (field.Length > 0 || row.Count > 0) { row.Add(field.ToString()); rows.Add(row); }
            return rows;
        }
    }
}
