using taldario.LicenseValidator.Interface.Data;
using System;

namespace taldario.PDFCreator.Setup.Shared
{
    public class TerminalServerEditionProperties : EditionPropertiesBase
    {
        internal static readonly Guid UpgradeCode = new Guid("31F5A236-E6C9-46B2-A985-9B0F9B83F850");
        internal const string InnoSetupAppId = "{C30CCAF3-1E50-46A5-ADAD-178F98AA9EAF}";

        public TerminalServerEditionProperties()
            : base(Edition.TerminalServer, "Terminal Server", Products.PdfCreatorTerminalServer, 3, UpgradeCode, InnoSetupAppId)
        {
        }
    }
}
