using taldario.LicenseValidator.Interface.Data;
using System;
using System.Collections.Generic;

namespace taldario.PDFCreator.Setup.Shared
{
    public class CustomEditionProperties : EditionPropertiesBase
    {
        internal static readonly Guid UpgradeCode = new Guid("9CBF49A5-AF44-4226-9CBE-21DB9AAFAFE6");
        internal const string InnoSetupAppId = "{E2828FD8-83CD-4EDA-BE2A-49C453E429F8}";

        public CustomEditionProperties()
        {
            ProductName = "PDFCreator Custom";
            PDFCreatorEdition = Edition.Custom;
            EditionName = "Custom";
            InstallCheckProductID = 5;
            PrioritySupportKey = "pdfcreator_custom";
            OfferHotFolder = true;
            OfferImages2Pdf = true;
            ShowProxyConfig = true;
            UpdateOffer = false;
            LicenseProduct = new Product(ProductName);
            RevokeProductName = ProductName;
            InnoSetupInstallGuid = InnoSetupAppId;
            MsiUpgradeCodeGuid = UpgradeCode;
            InCompatibleProductsMsi = new List<Guid> { ServerEditionProperties.UpgradeCode };
            InCompatibleProductsInnoSetup = new List<string> { ServerEditionProperties.InnoSetupAppId };
            RegistryEditionKey = "PDFCreatorCustom";
        }
    }
}
