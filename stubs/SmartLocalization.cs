// Replacement for SmartLocalization's LanguageManager, written from the game's calls: one plain
// data file per language, Resources/Language.<code>.txt beside the build, with a key=value line
// per text. English until another language is chosen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SmartLocalization
{
    public class LanguageManager
    {
        static LanguageManager instance;

        Dictionary<string, string> texts;

        public static LanguageManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LanguageManager();
                    instance.ChangeLanguage("en-US");
                }
                return instance;
            }
        }

        public void ChangeLanguage(string languageCode)
        {
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "Language." + languageCode + ".txt");
            texts = File.ReadAllLines(path).Where(l => l.Contains('=')).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
        }

        public string GetTextValue(string key)
        {
            string value;
            return texts.TryGetValue(key, out value) ? value : null;
        }
    }
}
