using System;
using System.Collections.Generic;
using RalviTor.AssetBundles;
using UnityEngine;

namespace Mirenor.TalnoDex.I18n
{
    /// <summary>
    /// Localised texts. Load reads asset I18NDATA from bundle I18NBIN: one line per key,
    /// "key TAB chinese TAB english" (lines starting with # are comments; "\n" in a text is a line
    /// break). Localized gives the text of the current language, or the key itself when it has none.
    /// </summary>
    public static class I18nMgr
    {
        public const string BundleName = "I18NBIN";
        public const string AssetName = "I18NDATA";

        static readonly Dictionary<string, string[]> _texts = new Dictionary<string, string[]>();
        static bool _loaded;
        static bool _languageSet;
        static Language _language;

        /// <summary>The device language: English when the system language is English, else Chinese.</summary>
        public static Language language
        {
            get
            {
                if (!_languageSet)
                {
                    _languageSet = true;
                    _language = Application.systemLanguage == SystemLanguage.English ? Language.English : Language.Chinese;
                }
                return _language;
            }
            set
            {
                _languageSet = true;
                _language = value;
            }
        }

        public static void Load()
        {
            if (_loaded)
                return;
            PTResourceManager.Instance.LoadAssetBundle(BundleName, false);
            TextAsset asset = PTResourceManager.Instance.LoadAsset<TextAsset>(BundleName, AssetName);
            if (asset == null)
            {
                Debug.LogError("I18nMgr: no " + AssetName + " in bundle " + BundleName);
                return;
            }
            Parse(asset.text);
            PTResourceManager.UnloadAssetBundle(BundleName, false);
            _loaded = true;
        }

        static void Parse(string text)
        {
            _texts.Clear();
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.TrimEnd('\r');
                if (line.Length == 0 || line[0] == '#')
                    continue;
                string[] cols = line.Split('\t');
                if (cols.Length < 3)
                    continue;
                _texts[cols[0]] = new string[] { cols[1].Replace("\\n", "\n"), cols[2].Replace("\\n", "\n") };
            }
        }

        public static string Localized(this string key)
        {
            string[] texts;
            if (key == null || !_texts.TryGetValue(key, out texts))
                return key;
            return texts[(int)language];
        }

        /// <summary>The UI font name for the current language.</summary>
        public static string GetFont()
        {
            return language == Language.Chinese ? "Noto Sans CJK SC" : "Arial";
        }
    }
}
