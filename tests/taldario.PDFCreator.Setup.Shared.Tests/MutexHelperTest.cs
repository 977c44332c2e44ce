using System;
using System.Threading;
using System.Threading.Tasks;
using NUnit.Framework;
using taldario.PDFCreator.Setup.Shared.Helper;

namespace taldario.PDFCreator.Setup.Shared.Tests
{
    [TestFixture]
    public class MutexHelperTest
    {
        // The running-programs check: a program counts as running while it holds its mutex.
        [Test]
        public void Program_CountsAsRunning_WhileAnotherThreadHoldsItsMutex()
        {
            var name = "MutexHelperTest." + Guid.NewGuid();
            var helper = new MutexHelper();
            var held = new ManualResetEventSlim();
            var release = new ManualResetEventSlim();
            var program = Task.Run(() =>
            {
                using (var mutex = new Mutex(true, name))
                {
                    held.Set();
                    release.Wait();
                    mutex.ReleaseMutex();
                    Thread.Sleep(200);
                }
            });
            held.Wait();

            Assert.IsTrue(helper.ExistsInOtherThread(name));
            release.Set();
            helper.WaitForMutex(name, TimeSpan.FromSeconds(5));
            Assert.IsFalse(helper.ExistsInOtherThread(name));
            program.Wait();
            Assert.IsFalse(helper.ExistsInOtherThread(name));
        }
    }
}
