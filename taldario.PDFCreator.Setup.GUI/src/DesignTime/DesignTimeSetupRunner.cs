/*
 * Implements the setup runner with a fixed version string, an empty log path and an error code of
 * zero; installation finishes immediately without doing any work.
 */
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.Workflow;
using System;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeSetupRunner : ISetupRunner
    {
        public string VersionString => "4.0.0";

        public event EventHandler<ProgressEventArgs>? ProgressPercentageChanged;
        public event EventHandler<string>? CurrentActionChanged;

        public string LogFile => "";

        public void InitSetup()
        {
        }

        /// <summary>
        /// Raises each event once, the action with an empty string and progress with arguments 0
        /// and 1, then returns a completed task whose result is null.
        /// </summary>
        public Task<InstallResult> RunInstall(UserInput userInput)
        {
            CurrentActionChanged?.Invoke(this, "");
            ProgressPercentageChanged?.Invoke(this, new ProgressEventArgs(0, 1));
            return Task.FromResult<InstallResult>(null!);
        }

        public int MsiErrorCode => 0;
    }
}
