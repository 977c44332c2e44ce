/*
 * Applies no restrictions, and the default input is just a new UserInput instance, so input passes
 * through unchanged.
 */
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeUserInputHelper : IUserInputHelper
    {
        public void ApplyRestrictions(UserInput userInput)
        {
        }

        public UserInput GenerateDefaultUserInput()
        {
            return new UserInput();
        }
    }
}
