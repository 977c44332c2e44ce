using System;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IPDFCreatorShutdownHelper
    {
        void StopHotStandby(TimeSpan timeout);

        /// <summary>Asks the program holding the named mutex to close and waits for it, at most for the timeout.</summary>
        void Shutdown(string mutexName, TimeSpan timeout);
    }
}
