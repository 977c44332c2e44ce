// Stand-in for taldario.Obsidian (MVVM library): an interaction is shown by the view registered for its type, in a modal window.

using taldario.Obsidian.Interaction;

namespace taldario.Obsidian.Trigger
{
    public class InteractionInvoker : IInteractionInvoker
    {
        public void Invoke<T>(T interaction) where T : IInteraction
        {
            InteractionWindow.ShowDialog(interaction);
        }
    }
}
