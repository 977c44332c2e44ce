using System;
using taldario.Obsidian.Interaction;
using taldario.PDFCreator.Setup.Shared.Translations;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    /// <summary>
    /// View model of a view that shows an interaction over the wizard. The view that shows it hands over each new
    /// interaction; FinishInteraction closes the view.
    /// </summary>
    public abstract class OverlayViewModelBase<TInteraction, TTranslation> : TranslatableViewModelBase<TTranslation>, IInteractionAware
        where TInteraction : IInteraction
        where TTranslation : ITranslatable, new()
    {
        private Action _finishInteraction;

        protected OverlayViewModelBase(ITranslationUpdater translationUpdater) : base(translationUpdater)
        {
        }

        public TInteraction Interaction { get; private set; }

        public abstract string Title { get; }

        public void SetInteraction(IInteraction interaction, Action finishInteraction)
        {
            Interaction = (TInteraction)interaction;
            _finishInteraction = finishInteraction;
            RaisePropertyChanged(nameof(Interaction));
            HandleInteractionObjectChanged();
        }

        protected virtual void HandleInteractionObjectChanged()
        {
        }

        protected void FinishInteraction()
        {
            _finishInteraction?.Invoke();
        }
    }
}
