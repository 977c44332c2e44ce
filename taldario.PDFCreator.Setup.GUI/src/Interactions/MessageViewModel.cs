using System.Windows.Input;
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Translations;
using taldario.PDFCreator.Setup.Shared.Translations;

namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    /// <summary>
    /// Shows a message and keeps the user's answer in the interaction.
    /// </summary>
    public class MessageViewModel : OverlayViewModelBase<MessageInteraction, MessageViewTranslation>
    {
        public MessageViewModel(ITranslationUpdater translationUpdater) : base(translationUpdater)
        {
            OkCommand = new DelegateCommand(o => Answer(MessageResponse.OK));
            YesCommand = new DelegateCommand(o => Answer(MessageResponse.Yes));
            NoCommand = new DelegateCommand(o => Answer(MessageResponse.No));
        }

        public ICommand OkCommand { get; }

        public ICommand YesCommand { get; }

        public ICommand NoCommand { get; }

        public bool ShowYesNo => Interaction?.Buttons == MessageOptions.YesNo;

        public bool ShowOk => !ShowYesNo;

        public override string Title => "";

        protected override void HandleInteractionObjectChanged()
        {
            RaisePropertyChanged(nameof(ShowYesNo));
            RaisePropertyChanged(nameof(ShowOk));
        }

        private void Answer(MessageResponse response)
        {
            Interaction.Response = response;
            FinishInteraction();
        }
    }
}
