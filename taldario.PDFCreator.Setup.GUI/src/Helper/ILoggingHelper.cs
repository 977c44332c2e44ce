using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface ILoggingHelper
    {
        void InitLogging();

        void CopyLogFilesToFolder(UserInput userInput, ExitReason exitReason, string msiLogFile);
    }
}
