using System;
using System.Diagnostics;
using System.Security.Principal;
using SystemInterface.Diagnostics;
using SystemWrapper.Diagnostics;

namespace taldario.PDFCreator.Setup.Shared
{
    public class ProcessStarter : IProcessStarter
    {
        public IProcess StartWithSameElevation(string fileName, string arguments)
        {
            return StartWithSameElevation(new ProcessStartInfo(fileName, arguments));
        }

        public IProcess StartWithSameElevation(ProcessStartInfo startInfo)
        {
            return new ProcessWrap(Process.Start(startInfo));
        }

        /// <summary>
        /// An elevated setup hands the file to the Windows shell (explorer.exe), which runs as the signed-in user
        /// without elevation and opens it as a double click would; otherwise the setup opens it itself.
        /// </summary>
        public void StartUnelevated(string fileName)
        {
            if (IsElevated())
                Process.Start("explorer.exe", "\"" + fileName + "\"");
            else
                Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
        }

        private static bool IsElevated()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return false;

            using (var identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
