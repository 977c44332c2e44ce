using taldario.LicenseValidator.Interface.Data;
using System;

namespace taldario.PDFCreator.Setup.Shared
{
    public class CustomEditionProperties : EditionPropertiesBase
    {
        internal static readonly Guid UpgradeCode = new Guid("9CBF49A5-AF44-4226-9CBE-21DB9AAFAFE6");
        internal const string InnoSetupAppId = "{E2828FD8-83CD-4EDA-BE2A-49C453E429F8}";

        public CustomEditionProperties()
            : base(Edition.Custom, "Custom", Products.PdfCreatorCustom, 5, UpgradeCode, InnoSetupAppId)
        {
            // A custom edition is made for one customer: it is not sold in the shop and gets no update offers.
            UpdateInfoUrl = "";
            UpdateInfoUrlSectionName = "";
            ChangeLogUrl = "";
            UpdateOffer = false;
            GetLicenseUrl = "";
        }
    }
}
