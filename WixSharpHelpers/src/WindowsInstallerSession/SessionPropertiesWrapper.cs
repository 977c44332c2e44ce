/*
 * Copies installer session properties into a read-only snapshot when it is constructed, so every
 * value reflects the session at that moment and later session changes are not seen. The
 * constructor reads plain properties directly and derives the rest through helpers: two flags that
 * are true only for the value "1", proxy settings and a license server URL that fall back to REG_
 * prefixed properties, and upgrade state and components taken from the wrapper. IsUiLoaded parses
 * the runtime data text on demand.
 */
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WixSharpHelpers.WindowsInstallerSession
{
    public class SessionPropertiesWrapper
    {
        public string PdfcreatorProductId { get;  }
        public string PdfcreatorProductVersion { get; }
        public string LanguageIso2LetterCode { get; }
        public string WixsharpRuntimeData { get; }
        public bool Update { get; }
        public string LicenseKey { get; }
        public bool DeferLicenseCheck { get; }
        public bool DeferLicensingServiceStart { get; }
        public string ProductName { get; }
        public string ServiceUsername { get; }
        public string ServicePassword { get; }
        public string DisableLicensingService { get; }
        public string InstallDir { get; }
        public string TrialExpireDate { get; }
        public string InstalledArchitectVersion { get; }
        public string SetupStartTime { get; }

        public List<string> Components { get; }
        public ProxySettings ProxySettings { get; }
        public string InternalLicenseServerUrl { get; }

        /// <summary>
        /// Every read goes through ISessionWrapper.Property and none of the values is validated
        /// here, so empty or missing properties are stored as whatever Property returns.
        /// </summary>
        public SessionPropertiesWrapper(ISessionWrapper session)
        {
            PdfcreatorProductId = session.Property("PDFCREATORPRODUCTID");
            PdfcreatorProductVersion = session.Property("PDFCREATORPRODUCTVERSION");
            LanguageIso2LetterCode = session.Property("LANGUAGEISO2LETTERCODE");
            WixsharpRuntimeData = session.Property("WIXSHARP_RUNTIME_DATA");
            LicenseKey = session.Property("LICENSEKEY");
            ProductName = session.Property("ProductName");
            ServiceUsername = session.Property("SERVICEUSERNAME");
            ServicePassword = session.Property("SERVICEPASSWORD");
            DisableLicensingService = session.Property("DISABLE_LICENSING_SERVICE");
            InstallDir = session.Property("INSTALLDIR");
            TrialExpireDate = session.Property("TrialExpireDate");
            InstalledArchitectVersion = session.Property("PDFARCHITECT_ALREADY_INSTALLED_VERSION");

            DeferLicenseCheck = GetDeferLicenseCheck(session);
            DeferLicensingServiceStart = GetDeferLicensingServiceStart(session);

            // Update and Components come from wrapper methods rather than named properties;
            // Components keeps the list returned now, so feature changes later in the session are
            // not reflected.
            Update = session.IsUpgrading();
            Components = session.GetComponents();
            SetupStartTime = session.Property("SETUP_START_TIME_TICKS");

            ProxySettings = GetProxySettings(session);
            InternalLicenseServerUrl = GetInternalLicenseServerUrl(session);
        }

        /// <summary>
        /// The fallback is all or nothing: when PROXYNAME is null or empty, username and password
        /// also come from the REG_ properties even if PROXYUSERNAME or PROXYPASSWORD were set; when
        /// PROXYNAME is set, every REG_ proxy value is ignored.
        /// </summary>
        private ProxySettings GetProxySettings(ISessionWrapper session)
        {
            string name = session.Property("PROXYNAME");
            if (!string.IsNullOrEmpty(name)) 
                return new ProxySettings(name, session.Property("PROXYUSERNAME"), session.Property("PROXYPASSWORD"));

            return new ProxySettings(session.Property("REG_PROXYNAME"), session.Property("REG_PROXYUSERNAME"), session.Property("REG_PROXYPASSWORD"));
        }

        /// <summary>
        /// Returns INTERNALLICENSESERVERURL unless it is null or empty, in which case
        /// REG_INTERNALLICENSESERVERURL is returned as is, which may itself be empty.
        /// </summary>
        private string GetInternalLicenseServerUrl(ISessionWrapper session)
        {
            string url = session.Property("INTERNALLICENSESERVERURL");
            if (string.IsNullOrEmpty(url))
            {
                return session.Property("REG_INTERNALLICENSESERVERURL");
            }

            return url;
        }
        public SetupMode IsUiLoaded()
        {
            // Splits on newline and trims each line, which also strips a trailing carriage return,
            // then looks for a line equal to UiLoaded=true ignoring case; for example
            // "A=1\r\nUILOADED=TRUE" gives Normal, while "UiLoaded = true" with inner spaces does
            // not match and gives Silent.
            var uiLoaded = this.WixsharpRuntimeData.Split('\n').Select(s => s.Trim()).Any(data => string.Equals(data, "UiLoaded=true", StringComparison.InvariantCultureIgnoreCase));

            return uiLoaded ? SetupMode.Normal : SetupMode.Silent;
        }

        /// <summary>
        /// Only the exact string "1" yields true; null, empty, "0", "true" or " 1" with a space all
        /// yield false. GetDeferLicensingServiceStart below applies the same rule to its own
        /// property.
        /// </summary>
        private static bool GetDeferLicenseCheck(ISessionWrapper session)
        {
            var property = session.Property("DEFER_LICENSE_CHECK");

            if (string.IsNullOrEmpty(property))
                return false;

            return property == "1";
        }

        private static bool GetDeferLicensingServiceStart(ISessionWrapper session)
        {
            var property = session.Property("DEFER_LICENSING_SERVICE_START");

            if (string.IsNullOrEmpty(property))
                return false;

            return property == "1";
        }
    }
}
