// Stand-in for taldario.Obsidian (MVVM library): an interaction is shown by the view registered for its type, in a modal window.

namespace taldario.Obsidian.Interaction
{
    /// <summary>Marks an object that a view shows to the user (an interaction).</summary>
    public interface IInteraction
    {
    }
}
