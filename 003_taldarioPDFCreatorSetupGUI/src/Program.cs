using System;

namespace taldario.PDFCreator.Setup.GUI
{
    public static class Program
    {
        /// <summary>
        /// The setup's entry point. The composition root that joins the setup's parts and runs SetupWorkflow is not
        /// written yet; until then the setup ends at once.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
        }
    }
}
