using taldario.LicenseValidator.Interface.Data;
using System;
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.Shared
{
    /// <summary>
    /// Holds the values of one edition; each edition class sets them in its constructor.
    /// Unless an edition sets them otherwise, it installs PDFCreator.exe into the PDFCreator folder,
    /// installs the printer, integrates with the Explorer, may be installed silently in a domain, offers updates and
    /// does not go together with the server edition; other text values are empty.
    /// </summary>
    public abstract class EditionPropertiesBase : IEditionProperties
    {
        protected EditionPropertiesBase()
        {
        }

        /// <summary>
        /// A licensed edition "PDFCreator &lt;editionName&gt;" (licence product licenseProduct): it is sold, supported,
        /// updated and kept in the registry under keys made from its edition name, and offers all components and the
        /// proxy settings.
        /// </summary>
        protected EditionPropertiesBase(Edition edition, string editionName, Product licenseProduct, int installCheckProductId, Guid upgradeCode, string innoSetupAppId)
        {
            var key = "PDFCreator" + editionName.Replace(" ", "");
            var slug = "pdfcreator-" + editionName.ToLower().Replace(" ", "-");

            ProductName = "PDFCreator " + editionName;
            PDFCreatorEdition = edition;
            EditionName = editionName;
            InstallCheckProductID = installCheckProductId;
            PrioritySupportKey = slug.Replace("-", "_");
            OfferPdfArchitect = PdfArchitectOfferOptions.Business;
            OfferHotFolder = true;
            OfferImages2Pdf = true;
            ShowProxyConfig = true;
            UpdateInfoUrl = "https://updates.example/" + slug + "/update-info.txt";
            UpdateInfoUrlSectionName = key;
            ChangeLogUrl = "https://updates.example/" + slug + "/changelog.json";
            LicenseProduct = licenseProduct;
            RevokeProductName = ProductName;
            InnoSetupInstallGuid = innoSetupAppId;
            MsiUpgradeCodeGuid = upgradeCode;
            GetLicenseUrl = "https://go.vendor.example/PDFCreator/Setup/Shop/" + key;
            RegistryEditionKey = key;
        }

        public string ProductName { get; protected set; } = "";
        public Edition PDFCreatorEdition { get; protected set; }
        public string EditionName { get; protected set; } = "";
        public string InstallFolderName { get; protected set; } = "PDFCreator";
        public string ApplicationFilename { get; protected set; } = "PDFCreator.exe";
        public int InstallCheckProductID { get; protected set; }
        public string PrioritySupportKey { get; protected set; } = "";
        public PdfArchitectOfferOptions OfferPdfArchitect { get; protected set; }
        public bool OfferHotFolder { get; protected set; }
        public bool OfferImages2Pdf { get; protected set; }
        public bool WindowsExplorerIntegration { get; protected set; } = true;
        public bool ShowProxyConfig { get; protected set; }
        public string UpdateInfoUrl { get; protected set; } = "";
        public string UpdateInfoUrlSectionName { get; protected set; } = "";
        public string ChangeLogUrl { get; protected set; } = "";
        public bool InstallPrinter { get; protected set; } = true;
        public bool AllowSilentInDomain { get; protected set; } = true;
        public Product LicenseProduct { get; protected set; }
        public string RevokeProductName { get; protected set; } = "";
        public string TrialExpireDate { get; protected set; } = "";
        public string CustomText { get; protected set; } = "";
        public string Campaign { get; protected set; } = "";
        public string PdfArchitectAdditionalRegParams { get; protected set; } = "";
        public bool WriteCampaignKeysToRegistry { get; protected set; }
        public string InnoSetupInstallGuid { get; protected set; } = "";
        public Guid MsiUpgradeCodeGuid { get; protected set; }
        public List<Guid> IncompatibleProductsMsi { get; protected set; } = new List<Guid> { ServerEditionProperties.UpgradeCode };
        public List<string> IncompatibleProductsInnoSetup { get; protected set; } = new List<string> { ServerEditionProperties.InnoSetupAppId };
        public string GetLicenseUrl { get; protected set; } = "";
        public string RegistryEditionKey { get; protected set; } = "";
        public bool UpdateOffer { get; protected set; } = true;
        public bool IsServerEdition { get; protected set; }
    }
}
