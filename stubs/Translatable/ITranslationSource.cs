// Stand-in for the Translatable library: translation classes hold their English texts as defaults; a translation
// factory fills their text properties from a translation source (a gettext PO file).
namespace Translatable
{
    public interface ITranslationSource
    {
        /// <summary>
        /// The translation of an English text in the given context (null for none), or null when the source has none.
        /// </summary>
        string GetTranslation(string context, string messageId);
    }
}
