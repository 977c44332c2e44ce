/*
 * Holds the user's input and setup status together; the constructor replaces a null argument with
 * a new default instance.
 */
namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    public class SetupWorkflowContext
    {
        /// <summary>
        /// These public fields can be reassigned, so they are only guaranteed non-null right after
        /// construction.
        /// </summary>
        public UserInput UserInput;
        public SetupStatus SetupStatus;

        public SetupWorkflowContext(UserInput userInput, SetupStatus setupStatus)
        {
            UserInput = userInput ?? new UserInput();
            SetupStatus = setupStatus ?? new SetupStatus();
        }
    }
}
