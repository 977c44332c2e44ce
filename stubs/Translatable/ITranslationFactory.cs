// Stand-in for the Translatable library: translation classes hold their English texts as defaults; a translation
// factory fills their text properties from a translation source (a gettext PO file).
using System;

namespace Translatable
{
    public interface ITranslationFactory
    {
        /// <summary>
        /// A new translation, its texts taken from the current translation source.
        /// </summary>
        T CreateTranslation<T>() where T : ITranslatable, new();

        /// <summary>
        /// A new translation of the same class as the given one (or of T when none is given) in the current language.
        /// </summary>
        T UpdateOrCreateTranslation<T>(T translation) where T : ITranslatable, new();

        /// <summary>
        /// Raised when the translation source changes, so that holders of translations can update them.
        /// </summary>
        event EventHandler TranslationChanged;
    }
}
