using taldario.Obsidian.Interaction;

namespace taldario.PDFCreator.UI.Interactions
{
    public class LicenseInvalidInteraction : IInteraction
    {
        public LicenseInvalidInteraction(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
