// Stand-in for I2 Localization (I2.Loc): term tables imported from CSV (first row "Key" and one language a
// column), the current language and the lookup of a term's text. Sources[0] is Resources/I2Languages.csv.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace I2.Loc
{
    public enum eSpreadsheetUpdateMode { Replace }

    public class LanguageData
    {
        public string Name;
    }

    public class LanguageSourceData
    {
        public List<LanguageData> mLanguages = new List<LanguageData>();
        internal Dictionary<string, string[]> terms = new Dictionary<string, string[]>();

        /// <summary>Replaces this source's languages and terms with the CSV's.</summary>
        public void Import_CSV(string Category, string CSVstring, eSpreadsheetUpdateMode UpdateMode, char Separator)
        {
            List<string[]> rows = CSVstring.Split('\n').Select(r => r.TrimEnd('\r').Split(Separator)).Where(r => r[0] != string.Empty).ToList();
            mLanguages = rows[0].Skip(1).Select(n => new LanguageData { Name = n }).ToList();
            terms = rows.Skip(1).ToDictionary(r => r[0], r => r.Skip(1).ToArray());
        }
    }

    public static class LocalizationManager
    {
        public static string CurrentLanguage;
        private static List<LanguageSourceData> sources;

        public static List<LanguageSourceData> Sources
        {
            get
            {
                if (sources == null)
                {
                    LanguageSourceData source = new LanguageSourceData();
                    source.Import_CSV(string.Empty, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.csv")), eSpreadsheetUpdateMode.Replace, ',');
                    sources = new List<LanguageSourceData> { source };
                }
                return sources;
            }
        }

        internal static void Reset()
        {
            sources = null;
            CurrentLanguage = null;
        }

        /// <summary>The term's text in the current language, else in the first one; null when no source has it.</summary>
        public static string GetTermTranslation(string Term)
        {
            foreach (LanguageSourceData source in Sources)
            {
                string[] texts;
                if (source.terms.TryGetValue(Term, out texts))
                {
                    return texts[Math.Max(0, source.mLanguages.FindIndex(l => l.Name == CurrentLanguage))];
                }
            }
            return null;
        }

        /// <summary>Nothing to refresh: the game has no Localize components.</summary>
        public static void LocalizeAll(bool Force) { }
    }
}
