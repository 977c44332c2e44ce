/*
 * Supplies an ArchitectBusinessViewModel with no constructor arguments for design-time use. It is
 * built from design-time translation and PDF Architect helpers and from free-edition properties
 * customized for the Business offer.
 */
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    public class DesignTimeArchitectBusinessViewModel : ArchitectBusinessViewModel
    {
        public DesignTimeArchitectBusinessViewModel() : base(new DesignTimeTranslationUpdater(),
            new DesignTimePdfArchitectHelper(),
            new FreeEditionProperties(new FreeEditionProperties.Customizations(PdfArchitectOfferOptions.Business, "", "", true)),
            null)
        {
        }
    }
}
