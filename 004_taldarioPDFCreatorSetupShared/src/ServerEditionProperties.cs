using taldario.LicenseValidator.Interface.Data;
using System;
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.Shared
{
    public class ServerEditionProperties : EditionPropertiesBase
    {
        internal static readonly Guid UpgradeCode = new Guid("3245C44D-2411-429D-9F8C-E3182AFC7AF4");
        internal const string InnoSetupAppId = "{1A244DC5-A637-4C63-B581-B095A50A3D60}";

        public ServerEditionProperties()
        {
            ProductName = "PDFCreator Server";
            PDFCreatorEdition = Edition.Server;
            EditionName = "Server";
            InstallCheckProductID = 4;
            PrioritySupportKey = "pdfcreator_server";
            InstallFolderName = "PDFCreator Server";
            ApplicationFilename = "PDFCreatorServer.exe";
            WindowsExplorerIntegration = false;
            ShowProxyConfig = true;
            UpdateInfoUrl = "https://updates.example/pdfcreator-server/update-info.txt";
            UpdateInfoUrlSectionname = "PDFCreatorServer";
            ChangeLogUrl = "https://updates.example/pdfcreator-server/changelog.json";
            LicenseProduct = new Product(ProductName);
            RevokeProductName = ProductName;
            InnoSetupInstallGuid = InnoSetupAppId;
            MsiUpgradeCodeGuid = UpgradeCode;
            InCompatibleProductsMsi = new List<Guid> { FreeEditionProperties.UpgradeCode, ProfessionalEditionProperties.UpgradeCode, TerminalServerEditionProperties.UpgradeCode, CustomEditionProperties.UpgradeCode };
            InCompatibleProductsInnoSetup = new List<string> { FreeEditionProperties.InnoSetupAppId, ProfessionalEditionProperties.InnoSetupAppId, TerminalServerEditionProperties.InnoSetupAppId, CustomEditionProperties.InnoSetupAppId };
            GetLicenseUrl = "https://go.vendor.example/PDFCreator/Setup/Shop/PDFCreatorServer";
            RegistryEditionKey = "PDFCreatorServer";
            IsServerEdition = true;
        }
    }
}
