/*
 * View model for an overlay that shows markdown content. Its close command ends the current
 * ShowMarkdownInteraction, and it passes each change of interaction on to listeners through
 * InteractionChanged.
 */
using System;
using System.Windows.Input;
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.Translations;
using taldario.PDFCreator.Setup.Shared.Translations;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class MarkdownViewModel : OverlayViewModelBase<ShowMarkdownInteraction, MarkdownViewTranslation>
    {
        /// <summary>
        /// Each read creates a new command object, and running it finishes the interaction whatever
        /// the parameter is.
        /// </summary>
        public ICommand CloseCommand
        {
            get { return new DelegateCommand((_) => FinishInteraction()); }
        }

        /// <summary>
        /// A public delegate field, raised with empty arguments from
        /// HandleInteractionObjectChanged. It is skipped while null, that is, while nothing has
        /// been attached.
        /// </summary>
        public EventHandler InteractionChanged;

        public MarkdownViewModel(ITranslationUpdater translationUpdater) : base(translationUpdater)
        {
        }

        protected override void HandleInteractionObjectChanged()
        {
            InteractionChanged?.Invoke(this, EventArgs.Empty);
        }

        //always empty. Don't show window title.
        public override string Title => "";
    }
}
