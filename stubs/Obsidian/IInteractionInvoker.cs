// Stand-in for taldario.Obsidian (MVVM library): an interaction is shown by the view registered for its type, in a modal window.

using taldario.Obsidian.Interaction;

namespace taldario.Obsidian.Trigger
{
    public interface IInteractionInvoker
    {
        /// <summary>Shows the interaction and returns when the user has closed it.</summary>
        void Invoke<T>(T interaction) where T : IInteraction;
    }
}
