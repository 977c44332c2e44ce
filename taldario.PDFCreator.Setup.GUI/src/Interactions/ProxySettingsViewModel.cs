using System.Windows.Input;
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Translations;
using taldario.PDFCreator.Setup.Shared.Translations;

namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    /// <summary>
    /// Lets the user edit the proxy settings of the interaction; only OK marks them as confirmed.
    /// </summary>
    public class ProxySettingsViewModel : OverlayViewModelBase<ProxySettingsInteraction, ProxySettingsViewTranslation>
    {
        public ProxySettingsViewModel(ITranslationUpdater translationUpdater) : base(translationUpdater)
        {
            OkCommand = new DelegateCommand(o => Close(true));
            CancelCommand = new DelegateCommand(o => Close(false));
        }

        public ICommand OkCommand { get; }

        public ICommand CancelCommand { get; }

        public override string Title => Translation.ProxySettings;

        private void Close(bool success)
        {
            Interaction.Success = success;
            FinishInteraction();
        }
    }
}
