/*
 * Base for view models that carry a translation object of type T. The constructor registers the
 * instance with the translation updater. Every assignment to Translation raises PropertyChanged
 * and then calls the OnTranslationChanged hook.
 */
using Translatable;
using taldario.PDFCreator.Setup.Shared.Translations;

namespace taldario.PDFCreator.Setup.GUI
{
    public abstract class TranslatableViewModelBase<T> : ViewModelBase, ITranslatableViewModel<T>
        where T : ITranslatable, new()
    {
        private T _translation;

        protected TranslatableViewModelBase(ITranslationUpdater translationUpdater)
        {
            // This runs in the base constructor, so if the updater assigns Translation here, an
            // override of OnTranslationChanged runs before the derived constructor's body.
            translationUpdater.RegisterAndSetTranslation<T>(this);
        }

        public T Translation
        {
            get => _translation;
            set
            {
                _translation = value;
                RaisePropertyChanged(nameof(Translation));
                OnTranslationChanged();
            }
        }

        protected virtual void OnTranslationChanged()
        {
        }
    }
}
