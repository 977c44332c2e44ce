/*
 * Implements the process starter without launching anything: the elevation-preserving overloads
 * and CreateProcess return null instead of a process, and the unelevated overloads return
 * immediately.
 */
using taldario.PDFCreator.Setup.Shared;
using System.Diagnostics;
using SystemInterface.Diagnostics;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeProcessStarter : IProcessStarter
    {
        /// <summary>
        /// Callers that use the returned process must handle null, because each process-returning
        /// member here yields it.
        /// </summary>
        public IProcess StartWithSameElevation(string fileName)
        {
            return null;
        }

        public IProcess StartWithSameElevation(string fileName, string arguments)
        {
            return null;
        }

        public IProcess StartWithSameElevation(ProcessStartInfo startInfo)
        {
            return null;
        }

        public void StartUnelevated(string fileName)
        { }

        public void StartUnelevated(string fileName, string arguments)
        { }

        public IProcess CreateProcess(ProcessStartInfo startInfo)
        {
            return null;
        }
    }
}
