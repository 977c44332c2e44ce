using System;
using Translatable;

namespace taldario.PDFCreator.Setup.Shared.Translations
{
    /// <summary>
    /// Keeps the translations of the registered view models, and of everyone else who takes them from the same
    /// translation factory, in the language of the current translation source.
    /// </summary>
    public class TranslationUpdater : ITranslationUpdater
    {
        private readonly TranslationFactory _translationFactory;

        public TranslationUpdater(TranslationFactory translationFactory)
        {
            _translationFactory = translationFactory;
        }

        public event EventHandler TranslationChanged;

        public void RegisterAndSetTranslation<T>(ITranslatableViewModel<T> model) where T : ITranslatable, new()
        {
            model.Translation = _translationFactory.CreateTranslation<T>();
            _translationFactory.TranslationChanged += (sender, args) => model.Translation = _translationFactory.UpdateOrCreateTranslation(model.Translation);
        }

        public void UpdateTranslationSource(ITranslationSource translationSource)
        {
            _translationFactory.UpdateTranslationSource(translationSource);
            TranslationChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
