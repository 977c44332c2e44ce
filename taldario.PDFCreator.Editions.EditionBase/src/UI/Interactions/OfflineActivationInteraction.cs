using taldario.Obsidian.Interaction;

namespace taldario.PDFCreator.UI.Interactions
{
    public class OfflineActivationInteraction : IInteraction
    {
    }
}
