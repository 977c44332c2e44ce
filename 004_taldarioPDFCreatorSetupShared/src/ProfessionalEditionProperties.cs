using taldario.LicenseValidator.Interface.Data;
using System;
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.Shared
{
    public class ProfessionalEditionProperties : EditionPropertiesBase
    {
        internal static readonly Guid UpgradeCode = new Guid("CEA79F5C-EF6D-4A24-8E90-A6F6C463B196");
        internal const string InnoSetupAppId = "{3A869F08-F93B-4ADF-81A6-1149C1865E2E}";

        public ProfessionalEditionProperties()
        {
            ProductName = "PDFCreator Professional";
            PDFCreatorEdition = Edition.Professional;
            EditionName = "Professional";
            InstallCheckProductID = 2;
            PrioritySupportKey = "pdfcreator_professional";
            OfferHotFolder = true;
            OfferImages2Pdf = true;
            ShowProxyConfig = true;
            UpdateInfoUrl = "https://updates.example/pdfcreator-professional/update-info.txt";
            UpdateInfoUrlSectionname = "PDFCreatorProfessional";
            ChangeLogUrl = "https://updates.example/pdfcreator-professional/changelog.json";
            LicenseProduct = new Product(ProductName);
            RevokeProductName = ProductName;
            InnoSetupInstallGuid = InnoSetupAppId;
            MsiUpgradeCodeGuid = UpgradeCode;
            InCompatibleProductsMsi = new List<Guid> { ServerEditionProperties.UpgradeCode };
            InCompatibleProductsInnoSetup = new List<string> { ServerEditionProperties.InnoSetupAppId };
            GetLicenseUrl = "https://go.vendor.example/PDFCreator/Setup/Shop/PDFCreatorProfessional";
            RegistryEditionKey = "PDFCreatorProfessional";
        }
    }
}
