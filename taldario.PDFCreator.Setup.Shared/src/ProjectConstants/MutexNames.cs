using System.Collections.Generic;
using System.Linq;

namespace ProjectConstants
{
    /// <summary>
    /// The programs that must not run while the setup installs: the program itself, its hot standby (the program
    /// kept waiting in the background to start faster) and another installation (the Windows Installer's mutex).
    /// </summary>
    public static class MutexNames
    {
        public static readonly MutexName PdfCreator = new MutexName(@"Global\taldario.PDFCreator", "PDFCreator");

        public static readonly MutexName PdfCreatorStandby = new MutexName(@"Global\taldario.PDFCreator.Standby", "PDFCreator (standby)");

        public static readonly MutexName Msi = new MutexName(@"Global\_MSIExecute", "Windows Installer");

        public static IEnumerable<MutexName> KnownProgramMutexWithoutMsi => new[] { PdfCreator, PdfCreatorStandby };

        public static IEnumerable<MutexName> KnownProgramMutex => KnownProgramMutexWithoutMsi.Concat(new[] { Msi });
    }
}
