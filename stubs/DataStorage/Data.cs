// Stand-in for taldario.DataStorage (the program's data storage library): a set of text values under keys like
// "Section\Name", read from and written to INI text and the registry. The program hides some strings in encoded
// form; this stand-in decodes none of them.

using System;
using System.Collections.Generic;

namespace taldario.DataStorage
{
    public class Data
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static Data CreateDataStorage()
        {
            return new Data();
        }

        /// <summary>Decodes nothing: every encoded text gives an empty text.</summary>
        public static string Decrypt(string encryptedText)
        {
            return string.Empty;
        }

        /// <summary>The value under the key (names are not case-sensitive), or "" when there is none.</summary>
        public string GetValue(string key)
        {
            return _values.TryGetValue(key, out var value) ? value : "";
        }

        public void SetValue(string key, string value)
        {
            _values[key] = value;
        }

        internal IEnumerable<KeyValuePair<string, string>> Values => _values;
    }
}
