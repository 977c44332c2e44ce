using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI
{
    public interface IMainWindowLauncher
    {
        /// <summary>
        /// Shows the wizard until it is closed and returns why the setup ended.
        /// </summary>
        ExitReason LaunchMainWindow(Workflow.UserInput userInput);
    }
}
