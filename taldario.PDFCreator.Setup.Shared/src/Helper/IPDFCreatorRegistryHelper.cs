namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IPDFCreatorRegistryHelper
    {
        string GetCampaign();

        void WriteCampaignIfNotEmpty(string campaign);

        string GetRelativeEditionKey();

        string GetInternalLicenseServerUrl();

        void WriteLicenseKey(string licenseKey);

        void DeleteLsa();

        void WriteLicenseCheckDeferredAt(string timestamp);

        void WriteSetupLanguage(string languageIso2);
    }
}
