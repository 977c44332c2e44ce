// Stand-in for taldario.Obsidian (MVVM library): an interaction is shown by the view registered for its type, in a modal window.

namespace taldario.Obsidian.Interaction.DialogInteractions
{
    /// <summary>Lets the user choose a folder (the system's folder dialog).</summary>
    public class FolderBrowserInteraction : IInteraction
    {
        public string Description { get; set; }

        public string SelectedPath { get; set; }

        public bool Success { get; internal set; }
    }
}
