using taldario.Obsidian.Interaction;

namespace taldario.PDFCreator.Core.Startup.StartConditions
{
    public class StartupConditionResult
    {
        private StartupConditionResult(bool isSuccessful, string message, IInteraction interaction)
        {
            IsSuccessful = isSuccessful;
            Message = message;
            Interaction = interaction;
        }

        public bool IsSuccessful { get; }
        public string Message { get; }

        /// <summary>What to show the user when the condition failed; null shows the message alone.</summary>
        public IInteraction Interaction { get; }

        public static StartupConditionResult BuildSuccess()
        {
            return new StartupConditionResult(true, "", null);
        }

        public static StartupConditionResult BuildFailure(string message, IInteraction interaction = null)
        {
            return new StartupConditionResult(false, message, interaction);
        }
    }
}
