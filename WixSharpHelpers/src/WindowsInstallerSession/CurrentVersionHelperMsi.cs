using taldario.PDFCreator.Setup.Shared.Helper;
using System;

namespace WixSharpHelpers.WindowsInstallerSession
{
    public class CurrentVersionHelperMsi : ICurrentVersionHelper
    {
        private readonly SessionPropertiesWrapper _sessionPropertiesWrapper;

        public CurrentVersionHelperMsi(ISessionWrapper session)
        {
            _sessionPropertiesWrapper = new SessionPropertiesWrapper(session);
        }
        
        public Version GetApplicationVersion()
        {
            return new Version(_sessionPropertiesWrapper.PdfcreatorProductVersion);
        }

        public String FormatWithTwoDigits()
        {
            var v = GetApplicationVersion();
            return String.Format("{0}.{1}", v.Major, v.Minor);
        }

        public String FormatWithThreeDigits()
        {
            var v = GetApplicationVersion();
            return String.Format("{0}.{1}.{2}", v.Major, v.Minor, v.Build);
        }

        public string FormatWithBuildNumber()
        {
            var v = GetApplicationVersion();
            var s = String.Format("v{0}.{1}.{2}", v.Major, v.Minor, v.Build);
            if (v.Revision == 0)
                s += " (Developer Preview)";
            else
                s += String.Format(" Build {0}", v.Revision);

            return s;
        }
    }
}
