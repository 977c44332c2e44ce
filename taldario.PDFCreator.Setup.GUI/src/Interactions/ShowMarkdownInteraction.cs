using taldario.Obsidian.Interaction;

namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    /// <summary>
    /// Shows a text written in Markdown.
    /// </summary>
    public class ShowMarkdownInteraction : IInteraction
    {
        public ShowMarkdownInteraction(string markdown)
        {
            Markdown = markdown;
        }

        public string Markdown { get; }
    }
}
