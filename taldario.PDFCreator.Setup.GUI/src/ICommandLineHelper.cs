using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI
{
    public interface ICommandLineHelper
    {
        /// <summary>
        /// Takes the choices given on the command line into the user input.
        /// </summary>
        void Evaluate(UserInput userInput, string[] args);
    }
}
