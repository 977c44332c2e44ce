/*
 * Turns the setup runner's version string into a Version and formats it with two, three or four
 * parts. Any read or parse failure falls back to an empty Version, which each format method then
 * renders.
 */
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.Shared.Helper;
using System;

namespace taldario.PDFCreator.Setup.GUI
{
    public class CurrentVersionHelper : ICurrentVersionHelper
    {
        private readonly ISetupRunner _setupRunner;

        public CurrentVersionHelper(ISetupRunner setupRunner)
        {
            _setupRunner = setupRunner;
        }

        public Version GetApplicationVersion()
        {
            try
            {
                string versionString = _setupRunner.VersionString;

#pragma warning disable CA1305 // Specify IFormatProvider
                return new Version(versionString);
#pragma warning restore CA1305 // Specify IFormatProvider
            }
            catch
            {
                // new Version() is 0.0 with Build and Revision of -1, so FormatWithThreeDigits
                // then gives "0.0.-1".
                return new Version();
            }
        }

        public string FormatWithTwoDigits()
        {
            Version version = GetApplicationVersion();
#pragma warning disable CA1305 // Specify IFormatProvider
            return string.Format("{0}.{1}", version.Major, version.Minor);
        }
#pragma warning restore CA1305 // Specify IFormatProvider

        public string FormatWithThreeDigits()
        {
            Version version = GetApplicationVersion();
#pragma warning disable CA1305 // Specify IFormatProvider
            return string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
        }
#pragma warning restore CA1305 // Specify IFormatProvider

        public string FormatWithBuildNumber()
        {
            Version version = GetApplicationVersion();
#pragma warning disable CA1305 // Specify IFormatProvider
            return string.Format("v{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
        }
#pragma warning restore CA1305 // Specify IFormatProvider
    }
}
