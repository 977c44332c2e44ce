using System.Runtime.InteropServices;

namespace taldario.PDFCreator.Setup.Shared.Utilities.WindowsApi
{
    public class Kernel32Wrapper : IKernel32Wrapper
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool GetVersionEx(ref OSVERSIONINFOEX osVersionInfo);

        public OSVERSIONINFOEX GetVersionEx()
        {
            var osVersionInfo = new OSVERSIONINFOEX { dwOSVersionInfoSize = (uint)Marshal.SizeOf(typeof(OSVERSIONINFOEX)) };
            if (!GetVersionEx(ref osVersionInfo))
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());

            return osVersionInfo;
        }
    }
}
