// Stand-in for the Translatable library: translation classes hold their English texts as defaults; a translation
// factory fills their text properties from a translation source (a gettext PO file).
using System;

namespace Translatable
{
    /// <summary>
    /// Tells two uses of the same English text apart (the msgctxt of the text in a PO file).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ContextAttribute : Attribute
    {
        public ContextAttribute(string context)
        {
            Context = context;
        }

        public string Context { get; }
    }
}
