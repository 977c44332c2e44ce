/*
 * Registering a view model just gives it a newly constructed default translation; updating the
 * source and clearing do nothing.
 */
using taldario.PDFCreator.Setup.Shared.Translations;
using System;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    public class DesignTimeTranslationUpdater : ITranslationUpdater
    {
        public void RegisterAndSetTranslation<T>(ITranslatableViewModel<T> model) where T : ITranslatable, new()
        {
            model.Translation = new T();
        }

        /// <summary>
        /// Nothing in this class raises this event.
        /// </summary>
        public event EventHandler TranslationChanged;

        public void UpdateTranslationSource(ITranslationSource translationSource)
        { }

        public void Clear()
        { }
    }
}
