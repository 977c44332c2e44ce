/*
 * Satisfies the edition properties interface with getter-only auto-properties that nothing
 * assigns, so every member reads as its type's default: null for the strings and lists, false for
 * the flags, 0 for InstallCheckProductID, and the default value of each remaining type.
 */
using taldario.LicenseValidator.Interface.Data;
using taldario.PDFCreator.Setup.Shared;
using System;
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    /// <summary>
    /// Dummy implementation of the <see cref="IEditionProperties"/> interface for design time.
    /// </summary>
    public class DesignTimeEditionProperties : IEditionProperties
    {
        /// <summary>
        /// With no constructor or initializer, these values stay at their defaults for the lifetime
        /// of the object.
        /// </summary>
        public string ProductName { get; }
        public Edition PDFCreatorEdition { get; }
        public string EditionName { get; }
        public string InstallFolderName { get; }
        public string ApplicationFilename { get; }
        public int InstallCheckProductID { get; }
        public string PrioritySupportKey { get; }
        public PdfArchitectOfferOptions OfferPdfArchitect { get; }
        public bool OfferHotFolder { get; }
        public bool OfferImages2Pdf { get; }
        public bool WindowsExplorerIntegration { get; }
        public bool ShowProxyConfig { get; }
        public string UpdateInfoUrl { get; }
        public string UpdateInfoUrlSectionName { get; }
        public string ChangeLogUrl { get; }
        public bool InstallPrinter { get; }
        public bool AllowSilentInDomain { get; }
        public Product LicenseProduct { get; }
        public string RevokeProductName { get; }
        public string TrialExpireDate { get; }
        public string CustomText { get; }
        public string Campaign { get; }
        public string PdfArchitectAdditionalRegParams { get; }
        public bool WriteCampaignKeysToRegistry { get; }
        public string InnoSetupInstallGuid { get; }
        public Guid MsiUpgradeCodeGuid { get; }
        /// <summary>
        /// Both lists are null rather than empty, so enumerating them without a null check throws.
        /// </summary>
        public List<Guid> IncompatibleProductsMsi { get; }
        public List<string> IncompatibleProductsInnoSetup { get; }
        public string GetLicenseUrl { get; }
        public string RegistryEditionKey { get; }
        public bool UpdateOffer { get; }
        public bool IsServerEdition { get; }
    }
}
