using System;
using System.Threading;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// A running program holds its named mutex; a mutex that nobody holds (or that its holder left when it ended)
    /// can be taken at once, and is given back straight away.
    /// </summary>
    public class MutexHelper : IMutexHelper
    {
        public bool ExistsInOtherThread(string mutexName)
        {
            return !TryTakeAndRelease(mutexName, TimeSpan.Zero);
        }

        public void WaitForMutex(string mutexName, TimeSpan timeout)
        {
            TryTakeAndRelease(mutexName, timeout);
        }

        private static bool TryTakeAndRelease(string mutexName, TimeSpan timeout)
        {
            Mutex mutex;
            try
            {
                if (!Mutex.TryOpenExisting(mutexName, out mutex))
                    return true;
            }
            catch (UnauthorizedAccessException)
            {
                // The mutex exists, but a program of another user holds it.
                return false;
            }

            using (mutex)
            {
                try
                {
                    if (!mutex.WaitOne(timeout))
                        return false;
                }
                catch (AbandonedMutexException)
                {
                    // Its holder ended without releasing it: the mutex is ours now.
                }

                mutex.ReleaseMutex();
                return true;
            }
        }
    }
}
