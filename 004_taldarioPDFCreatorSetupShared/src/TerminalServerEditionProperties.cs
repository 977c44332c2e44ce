using taldario.LicenseValidator.Interface.Data;
using System;
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.Shared
{
    public class TerminalServerEditionProperties : EditionPropertiesBase
    {
        internal static readonly Guid UpgradeCode = new Guid("31F5A236-E6C9-46B2-A985-9B0F9B83F850");
        internal const string InnoSetupAppId = "{C30CCAF3-1E50-46A5-ADAD-178F98AA9EAF}";

        public TerminalServerEditionProperties()
        {
            ProductName = "PDFCreator Terminal Server";
            PDFCreatorEdition = Edition.TerminalServer;
            EditionName = "Terminal Server";
            InstallCheckProductID = 3;
            PrioritySupportKey = "pdfcreator_terminal_server";
            OfferHotFolder = true;
            OfferImages2Pdf = true;
            ShowProxyConfig = true;
            UpdateInfoUrl = "https://updates.example/pdfcreator-terminal-server/update-info.txt";
            UpdateInfoUrlSectionname = "PDFCreatorTerminalServer";
            ChangeLogUrl = "https://updates.example/pdfcreator-terminal-server/changelog.json";
            LicenseProduct = new Product(ProductName);
            RevokeProductName = ProductName;
            InnoSetupInstallGuid = InnoSetupAppId;
            MsiUpgradeCodeGuid = UpgradeCode;
            InCompatibleProductsMsi = new List<Guid> { ServerEditionProperties.UpgradeCode };
            InCompatibleProductsInnoSetup = new List<string> { ServerEditionProperties.InnoSetupAppId };
            GetLicenseUrl = "https://go.vendor.example/PDFCreator/Setup/Shop/PDFCreatorTerminalServer";
            RegistryEditionKey = "PDFCreatorTerminalServer";
        }
    }
}
