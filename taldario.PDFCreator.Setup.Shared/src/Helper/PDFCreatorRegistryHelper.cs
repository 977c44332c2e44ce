using ProjectConstants;
using SystemInterface.Microsoft.Win32;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// The edition's campaign is kept under its own key, HKEY_LOCAL_MACHINE\SOFTWARE\taldario\&lt;edition key&gt;.
    /// Licence key, LSA (the saved licence activation), the time a licence check was deferred to the program, the
    /// internal licence server and the setup's language are kept under the program's key for all users
    /// (WindowsInformation.RegkeyHklmPDFCreator), where the setup keeps them over an uninstall and reads the language back.
    /// </summary>
    public class PDFCreatorRegistryHelper : IPDFCreatorRegistryHelper
    {
        private readonly IRegistry _registry;
        private readonly IEditionProperties _editionProperties;

        public PDFCreatorRegistryHelper(IRegistry registry, IEditionProperties editionProperties)
        {
            _registry = registry;
            _editionProperties = editionProperties;
        }

        private string EditionKey => @"HKEY_LOCAL_MACHINE\" + GetRelativeEditionKey();

        public string GetCampaign()
        {
            return _registry.GetValue(EditionKey, "Campaign", "") as string ?? "";
        }

        public void WriteCampaignIfNotEmpty(string campaign)
        {
            if (!string.IsNullOrEmpty(campaign))
                _registry.SetValue(EditionKey, "Campaign", campaign);
        }

        /// <summary>The edition's key below a registry hive, e.g. SOFTWARE\taldario\PDFCreatorProfessional.</summary>
        public string GetRelativeEditionKey()
        {
            return @"SOFTWARE\taldario\" + _editionProperties.RegistryEditionKey;
        }

        /// <summary>The address of the customer's internal licence server, or "" when none is set.</summary>
        public string GetInternalLicenseServerUrl()
        {
            return _registry.GetValue(WindowsInformation.RegkeyHklmPDFCreator, "InternalLicenseServerUrl", "")?.ToString() ?? "";
        }

        public void WriteLicenseKey(string licenseKey)
        {
            _registry.SetValue(WindowsInformation.RegkeyHklmPDFCreator, "License", licenseKey);
        }

        public void DeleteLsa()
        {
            _registry.DeleteValue(WindowsInformation.RegkeyHklmPDFCreator, "LSA");
        }

        public void WriteLicenseCheckDeferredAt(string timestamp)
        {
            _registry.SetValue(WindowsInformation.RegkeyHklmPDFCreator, "LicenseCheckDeferredAt", timestamp);
        }

        public void WriteSetupLanguage(string languageIso2)
        {
            _registry.SetValue(WindowsInformation.RegkeyHklmPDFCreator, "SetupLanguage", languageIso2);
        }
    }
}
