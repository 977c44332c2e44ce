/*
 * Tests a user name and password by asking Windows to log the account on through LogonUser. The
 * last Win32 error is exposed so callers can find out why a check failed.
 */
using System;
using System.Runtime.InteropServices;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class ServiceLogonCheckHelper : IServiceLogonCheckHelper
    {
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(string pszUsername, string pszDomain, string pszPassword,
            int dwLogonType, int dwLogonProvider, ref IntPtr phToken);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        ///     Returns true if the username and password are valid.
        /// </summary>
        /// <param name="fullName">Username consisting of Domain and Username; Domain and Username separated with "\"</param>
        /// <param name="password">user password</param>
        public bool CanLogon(string fullName, string password)
        {
            IntPtr token = IntPtr.Zero;
            string userName, userDomain;

            if (fullName.Contains("\\"))
            {
                userName = fullName.Split('\\')[1];
                userDomain = fullName.Split('\\')[0];
            }
            else
            {
                userName = fullName;
                userDomain = "";
            }

            // Logon type 5 is the service logon type and provider 0 the default provider, so
            // success also requires the account to hold the right to log on as a service.
            var canLogon = LogonUser(userName, userDomain, password, 5, 0, ref token);
            // The token only proves that the logon worked, so it is closed at once to avoid
            // leaking the handle.
            if (token != IntPtr.Zero)
                CloseHandle(token);
            return canLogon;
        }

        public int GetLastWin32Error()
        {
            // This is meaningful only right after a failed CanLogon; SetLastError on the import
            // keeps the error code from LogonUser available.
            return Marshal.GetLastWin32Error();
        }
    }
}
