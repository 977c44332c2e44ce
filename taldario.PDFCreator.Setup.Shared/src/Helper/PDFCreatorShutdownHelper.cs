using System;
using System.Threading;
using ProjectConstants;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// A program that can be asked to close waits on the named event "&lt;its mutex&gt;.Shutdown"; setting the event
    /// asks it to close, and the program shows it has closed by releasing its mutex.
    /// </summary>
    public class PDFCreatorShutdownHelper : IPDFCreatorShutdownHelper
    {
        public const string ShutdownEventSuffix = ".Shutdown";

        private readonly IMutexHelper _mutexHelper;

        public PDFCreatorShutdownHelper(IMutexHelper mutexHelper)
        {
            _mutexHelper = mutexHelper;
        }

        public void StopHotStandby(TimeSpan timeout)
        {
            Shutdown(MutexNames.PdfCreatorStandby.Mutex, timeout);
        }

        public void Shutdown(string mutexName, TimeSpan timeout)
        {
            if (EventWaitHandle.TryOpenExisting(mutexName + ShutdownEventSuffix, out var shutdownEvent))
            {
                using (shutdownEvent)
                {
                    shutdownEvent.Set();
                }
            }

            _mutexHelper.WaitForMutex(mutexName, timeout);
        }
    }
}
