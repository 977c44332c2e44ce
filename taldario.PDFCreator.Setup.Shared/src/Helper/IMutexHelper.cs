using System;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IMutexHelper
    {
        /// <summary>Another thread (of this or another program) holds the named mutex.</summary>
        bool ExistsInOtherThread(string mutexName);

        /// <summary>Waits until the holder releases the named mutex, at most for the timeout.</summary>
        void WaitForMutex(string mutexName, TimeSpan timeout);
    }
}
