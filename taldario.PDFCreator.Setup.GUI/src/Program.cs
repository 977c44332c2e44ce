using System;
using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI
{
    public static class Program
    {
        /// <summary>
        /// Runs the setup with its command line; the process ends with the reason why the setup ended as its exit code.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            var container = SetupBootstrapper.BuildContainer();
            ExitReason exitReason = container.GetInstance<SetupWorkflow>().Run(args);
            return (int)exitReason;
        }
    }
}
