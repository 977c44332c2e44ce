using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public interface ISetupParamsHelper
    {
        /// <summary>
        /// The installer package's properties for the user's choices, as given on the msiexec command line.
        /// </summary>
        string GetSetupArgs(UserInput userInput);
    }
}
