// Stand-in for the Translatable library: translation classes hold their English texts as defaults; a translation
// factory fills their text properties from a translation source (a gettext PO file).
namespace Translatable
{
    /// <summary>
    /// Marks a translation class: its string properties hold the English texts, which a translation factory replaces.
    /// </summary>
    public interface ITranslatable
    {
    }
}
