using System;

namespace ProjectConstants
{
    public static class WindowsInformation
    {
        /// <summary>The newest Windows version (Windows 11 24H2) the program is tested on.</summary>
        public static readonly Version LatestTestedWindowsVersion = new Version(10, 0, 26100);

        /// <summary>The program's key for all users, where the setup keeps licence key, LSA and setup language.</summary>
        public const string RegkeyHklmPDFCreator = @"HKEY_LOCAL_MACHINE\SOFTWARE\taldario\PDFCreator";
    }
}
