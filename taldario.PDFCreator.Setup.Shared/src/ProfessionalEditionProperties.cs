using taldario.LicenseValidator.Interface.Data;
using System;

namespace taldario.PDFCreator.Setup.Shared
{
    public class ProfessionalEditionProperties : EditionPropertiesBase
    {
        internal static readonly Guid UpgradeCode = new Guid("CEA79F5C-EF6D-4A24-8E90-A6F6C463B196");
        internal const string InnoSetupAppId = "{3A869F08-F93B-4ADF-81A6-1149C1865E2E}";

        public ProfessionalEditionProperties()
            : base(Edition.Professional, "Professional", Products.PdfCreatorProfessional, 2, UpgradeCode, InnoSetupAppId)
        {
        }
    }
}
