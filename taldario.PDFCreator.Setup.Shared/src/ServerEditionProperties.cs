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
            : base(Edition.Server, "Server", Products.PdfCreatorServer, 4, UpgradeCode, InnoSetupAppId)
        {
            InstallFolderName = "PDFCreator Server";
            ApplicationFilename = "PDFCreatorServer.exe";
            WindowsExplorerIntegration = false;
            IncompatibleProductsMsi = new List<Guid> { FreeEditionProperties.UpgradeCode, ProfessionalEditionProperties.UpgradeCode, TerminalServerEditionProperties.UpgradeCode, CustomEditionProperties.UpgradeCode };
            IncompatibleProductsInnoSetup = new List<string> { FreeEditionProperties.InnoSetupAppId, ProfessionalEditionProperties.InnoSetupAppId, TerminalServerEditionProperties.InnoSetupAppId, CustomEditionProperties.InnoSetupAppId };
            IsServerEdition = true;
        }
    }
}
