using System;
using Translatable;

namespace taldario.PDFCreator.Setup.Shared.Translations
{
    public interface ITranslationUpdater
    {
        /// <summary>
        /// Gives the view model its translation in the current language now, and a new one whenever the language changes.
        /// </summary>
        void RegisterAndSetTranslation<T>(ITranslatableViewModel<T> model) where T : ITranslatable, new();

        /// <summary>Raised after the registered view models got their translations in a new language.</summary>
        event EventHandler TranslationChanged;

        void UpdateTranslationSource(ITranslationSource translationSource);
    }
}
