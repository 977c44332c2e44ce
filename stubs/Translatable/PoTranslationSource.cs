// Stand-in for the Translatable library: translation classes hold their English texts as defaults; a translation
// factory fills their text properties from a translation source (a gettext PO file).
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Translatable
{
    /// <summary>
    /// The translations of a gettext PO file: entries of msgctxt (optional), msgid (the English text) and msgstr (its
    /// translation), each a quoted string that may go on over further quoted lines. Comments, plural forms, the header
    /// and untranslated entries are left out. A missing file gives no translations.
    /// </summary>
    public class PoTranslationSource : ITranslationSource
    {
        private readonly Dictionary<string, string> _translations = new Dictionary<string, string>();

        public PoTranslationSource(string fileName)
        {
            if (File.Exists(fileName))
                Read(File.ReadAllLines(fileName, Encoding.UTF8));
        }

        public string GetTranslation(string context, string messageId)
        {
            return _translations.TryGetValue(Key(context, messageId), out var translation) ? translation : null;
        }

        private static string Key(string context, string messageId)
        {
            return (context ?? "") + "\u0004" + messageId;
        }

        private void Read(IEnumerable<string> lines)
        {
            var entry = new Dictionary<string, string>();
            string field = null;
            foreach (var rawLine in lines)
            {
                var line = rawLine.Trim();
                if (line.StartsWith("\"") && field != null)
                {
                    entry[field] += Unquote(line);
                    continue;
                }

                var keyword = line.Split(' ')[0];
                if ((keyword == "msgctxt" || keyword == "msgid") && entry.ContainsKey("msgstr"))
                {
                    Add(entry);
                    entry.Clear();
                }

                field = keyword == "msgctxt" || keyword == "msgid" || keyword == "msgstr" ? keyword : null;
                if (field != null)
                    entry[field] = Unquote(line.Substring(keyword.Length).Trim());
            }

            Add(entry);
        }

        private void Add(Dictionary<string, string> entry)
        {
            if (entry.TryGetValue("msgid", out var messageId) && messageId != "" && entry.TryGetValue("msgstr", out var translation) && translation != "")
                _translations[Key(entry.TryGetValue("msgctxt", out var context) ? context : null, messageId)] = translation;
        }

        private static string Unquote(string quoted)
        {
            var text = new StringBuilder();
            for (var i = 1; i < quoted.Length - 1; i++)
            {
                var c = quoted[i];
                if (c == '\\' && i + 1 < quoted.Length - 1)
                {
                    c = quoted[++i];
                    c = c == 'n' ? '\n' : c == 't' ? '\t' : c;
                }

                text.Append(c);
            }

            return text.ToString();
        }
    }
}
