using System.Diagnostics;
using SystemInterface.Diagnostics;

namespace taldario.PDFCreator.Setup.Shared
{
    public interface IProcessStarter
    {
        IProcess StartWithSameElevation(string fileName, string arguments);

        IProcess StartWithSameElevation(ProcessStartInfo startInfo);

        /// <summary>
        /// Opens a program, document or URL (e.g. mailto:) as the signed-in user, without the setup's elevation.
        /// </summary>
        void StartUnelevated(string fileName);
    }
}
