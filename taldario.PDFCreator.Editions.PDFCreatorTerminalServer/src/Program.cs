/*
 * This is the entry point for the Terminal Server edition. It passes the arguments and a
 * bootstrapper factory to ProgramBase.Main.
 */
using System;
using taldario.PDFCreator.Editions.EditionBase;

namespace taldario.PDFCreator.Editions.PDFCreatorTerminalServer
{
    internal static class Program
    {
        /// <summary>
        ///     Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            ProgramBase.Main(args, () => new PDFCreatorTerminalServerBootstrapper());
        }
    }
}
