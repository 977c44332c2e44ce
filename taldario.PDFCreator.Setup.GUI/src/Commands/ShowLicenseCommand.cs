using System.IO;
using System.Threading.Tasks;
using taldario.Obsidian;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Interactions;

namespace taldario.PDFCreator.Setup.GUI.Commands
{
    /// <summary>
    /// Shows the licence text that the setup brings along (a Markdown file).
    /// </summary>
    public class ShowLicenseCommand : AsyncCommandBase
    {
        private readonly IInteractionRequest _interactionRequest;
        private readonly IRuntimeFileLocationProvider _runtimeFileLocationProvider;

        public ShowLicenseCommand(IInteractionRequest interactionRequest, IRuntimeFileLocationProvider runtimeFileLocationProvider)
        {
            _interactionRequest = interactionRequest;
            _runtimeFileLocationProvider = runtimeFileLocationProvider;
        }

        public override bool CanExecute(object parameter)
        {
            return true;
        }

        public override async Task ExecuteAsync(object parameter)
        {
            var markdown = File.ReadAllText(_runtimeFileLocationProvider.LicenseMarkdownFile);
            await _interactionRequest.RaiseAsync(new ShowMarkdownInteraction(markdown));
        }
    }
}
