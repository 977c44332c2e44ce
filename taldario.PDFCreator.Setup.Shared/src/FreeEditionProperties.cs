using System;

namespace taldario.PDFCreator.Setup.Shared
{
    public class FreeEditionProperties : EditionPropertiesBase
    {
        internal static readonly Guid UpgradeCode = new Guid("B452433B-9603-479B-8486-3A5240BB5B70");
        internal const string InnoSetupAppId = "{E6DFD782-AB66-40F8-A061-0EB01A1AD085}";

        public FreeEditionProperties(Customizations customizations = null)
        {
            customizations = customizations ?? new Customizations(PdfArchitectOfferOptions.Offer, "", "", false);

            ProductName = "PDFCreator";
            PDFCreatorEdition = Edition.PDFCreator;
            EditionName = "Free";
            InstallCheckProductID = 1;
            OfferPdfArchitect = customizations.OfferPdfArchitect;
            UpdateInfoUrl = "https://updates.example/pdfcreator/update-info.txt";
            UpdateInfoUrlSectionName = "PDFCreator";
            ChangeLogUrl = "https://updates.example/pdfcreator/changelog.json";
            AllowSilentInDomain = false;
            Campaign = customizations.Campaign;
            PdfArchitectAdditionalRegParams = customizations.PdfArchitectAdditionalRegParams;
            WriteCampaignKeysToRegistry = customizations.WriteCampaignKeysToRegistry;
            InnoSetupInstallGuid = InnoSetupAppId;
            MsiUpgradeCodeGuid = UpgradeCode;
            RegistryEditionKey = "PDFCreator";
        }

        /// <summary>
        /// What a distribution of the free edition may set apart: the editor offer and the campaign it is counted for.
        /// </summary>
        public class Customizations
        {
            public Customizations(PdfArchitectOfferOptions offerPdfArchitect, string campaign, string pdfArchitectAdditionalRegParams, bool writeCampaignKeysToRegistry)
            {
                OfferPdfArchitect = offerPdfArchitect;
                Campaign = campaign;
                PdfArchitectAdditionalRegParams = pdfArchitectAdditionalRegParams;
                WriteCampaignKeysToRegistry = writeCampaignKeysToRegistry;
            }

            public PdfArchitectOfferOptions OfferPdfArchitect { get; }
            public string Campaign { get; }
            public string PdfArchitectAdditionalRegParams { get; }
            public bool WriteCampaignKeysToRegistry { get; }
        }
    }
}
