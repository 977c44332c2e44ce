// Stand-in for taldario.Obsidian (MVVM library): an interaction is shown by the view registered for its type, in a modal window.
using System;

namespace taldario.Obsidian.Interaction
{
    /// <summary>A view model that shows an interaction: it is handed the interaction and the way to close its view.</summary>
    public interface IInteractionAware
    {
        void SetInteraction(IInteraction interaction, Action finishInteraction);
    }
}
