// Stand-in for the Translatable library: translation classes hold their English texts as defaults; a translation
// factory fills their text properties from a translation source (a gettext PO file).
using System;

namespace Translatable
{
    /// <summary>
    /// A hint for the translators of a text; it does not change the translation.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class TranslatorCommentAttribute : Attribute
    {
        public TranslatorCommentAttribute(string comment)
        {
            Comment = comment;
        }

        public string Comment { get; }
    }
}
