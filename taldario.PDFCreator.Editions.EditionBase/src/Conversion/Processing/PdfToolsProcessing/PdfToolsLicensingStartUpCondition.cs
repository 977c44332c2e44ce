using taldario.PDFCreator.Core.Startup.StartConditions;

namespace taldario.PDFCreator.Conversion.Processing.PdfToolsProcessing
{
    public class PdfToolsLicensingStartUpCondition : IStartupCondition
    {
        private readonly IPdfToolsLicensing _pdfToolsLicensing;

        public PdfToolsLicensingStartUpCondition(IPdfToolsLicensing pdfToolsLicensing)
        {
            _pdfToolsLicensing = pdfToolsLicensing;
        }

        public StartupConditionResult Check()
        {
            return _pdfToolsLicensing.Apply()
                ? StartupConditionResult.BuildSuccess()
                : StartupConditionResult.BuildFailure("The licence of the PDF library could not be applied.");
        }
    }
}
