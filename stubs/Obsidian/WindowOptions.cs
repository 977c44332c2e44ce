// Stand-in for taldario.Obsidian (MVVM library): an interaction is shown by the view registered for its type, in a modal window.

using System.Windows;

namespace taldario.Obsidian.Interaction
{
    public class WindowOptions
    {
        public ResizeMode ResizeMode { get; set; } = ResizeMode.CanResize;
    }
}
