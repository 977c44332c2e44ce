using taldario.LicenseValidator.Interface.Data;
using System;
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.Shared
{
    /// <summary>
    /// What sets one edition apart from the others: its names, files, codes, addresses and what its setup offers.
    /// </summary>
    public interface IEditionProperties
    {
        string ProductName { get; }
        Edition PDFCreatorEdition { get; }
        string EditionName { get; }
        string InstallFolderName { get; }
        string ApplicationFilename { get; }
        int InstallCheckProductID { get; }
        string PrioritySupportKey { get; }
        PdfArchitectOfferOptions OfferPdfArchitect { get; }
        bool OfferHotFolder { get; }
        bool OfferImages2Pdf { get; }
        bool WindowsExplorerIntegration { get; }
        bool ShowProxyConfig { get; }
        string UpdateInfoUrl { get; }
        string UpdateInfoUrlSectionName { get; }
        string ChangeLogUrl { get; }
        bool InstallPrinter { get; }
        bool AllowSilentInDomain { get; }
        Product LicenseProduct { get; }
        string RevokeProductName { get; }
        string TrialExpireDate { get; }
        string CustomText { get; }
        string Campaign { get; }
        string PdfArchitectAdditionalRegParams { get; }
        bool WriteCampaignKeysToRegistry { get; }
        string InnoSetupInstallGuid { get; }
        Guid MsiUpgradeCodeGuid { get; }
        List<Guid> IncompatibleProductsMsi { get; }
        List<string> IncompatibleProductsInnoSetup { get; }
        string GetLicenseUrl { get; }
        string RegistryEditionKey { get; }
        bool UpdateOffer { get; }
        bool IsServerEdition { get; }
    }
}
