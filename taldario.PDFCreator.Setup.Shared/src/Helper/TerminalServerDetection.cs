using taldario.PDFCreator.Setup.Shared.Interfaces;
using taldario.PDFCreator.Setup.Shared.Utilities.WindowsApi;
using System;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// Tells a terminal server (a server system with Terminal Services for several users) and a multi-session
    /// workstation system (a workstation with the same) from the Windows version information.
    /// A system other than Windows is neither.
    /// </summary>
    public class TerminalServerDetection : ITerminalServerDetection
    {
        private const ushort VerSuiteTerminal = 0x0010;
        private const ushort VerSuiteSingleUserTs = 0x0100;
        private const byte VerNtWorkstation = 1;

        private readonly IKernel32Wrapper _kernel32Wrapper;

        public TerminalServerDetection(IKernel32Wrapper kernel32Wrapper)
        {
            _kernel32Wrapper = kernel32Wrapper;
        }

        public bool IsTerminalServer()
        {
            return IsMultiUserTerminalServices(out var productType) && productType != VerNtWorkstation;
        }

        public bool IsMultiSessionWindows()
        {
            return IsMultiUserTerminalServices(out var productType) && productType == VerNtWorkstation;
        }

        private bool IsMultiUserTerminalServices(out byte productType)
        {
            productType = 0;
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return false;

            var versionInfo = _kernel32Wrapper.GetVersionEx();
            productType = versionInfo.wProductType;
            return (versionInfo.wSuiteMask & VerSuiteTerminal) != 0 && (versionInfo.wSuiteMask & VerSuiteSingleUserTs) == 0;
        }
    }
}
