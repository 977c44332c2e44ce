using System;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    /// <summary>
    /// Runs the installer package and reports its progress.
    /// </summary>
    public interface IWixSharpSetup
    {
        bool IsCurrentlyInstalled { get; set; }

        string CurrentActionName { get; }

        int ProgressCurrentPosition { get; }

        int ProgressTotal { get; }

        string ProductVersion { get; }

        string LogFile { get; }

        int MsiErrorCode { get; }

        void InitSetup();

        void StartInstall(string msiParams);

        event EventHandler ActionStarted;

        event EventHandler ProgressChanged;

        event EventHandler SetupComplete;
    }
}
