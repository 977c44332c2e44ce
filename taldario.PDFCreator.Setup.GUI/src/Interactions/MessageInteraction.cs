using taldario.Obsidian.Interaction;

namespace taldario.PDFCreator.Setup.GUI.Interactions
{
    /// <summary>
    /// A message to the user, with the answer the user gave.
    /// </summary>
    public class MessageInteraction : IInteraction
    {
        public MessageInteraction(string text, MessageOptions buttons, MessageIcon icon)
        {
            Text = text;
            Buttons = buttons;
            Icon = icon;
        }

        public string Text { get; }

        public MessageOptions Buttons { get; }

        public MessageIcon Icon { get; }

        public MessageResponse Response { get; set; }
    }
}
