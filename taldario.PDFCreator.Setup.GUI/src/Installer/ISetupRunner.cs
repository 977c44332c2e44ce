using System;
using System.Threading.Tasks;
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public interface ISetupRunner
    {
        string VersionString { get; }

        string LogFile { get; }

        int MsiErrorCode { get; }

        event EventHandler<ProgressEventArgs> ProgressPercentageChanged;

        event EventHandler<string> CurrentActionChanged;

        void InitSetup();

        Task<InstallResult> RunInstall(UserInput userInput);
    }
}
