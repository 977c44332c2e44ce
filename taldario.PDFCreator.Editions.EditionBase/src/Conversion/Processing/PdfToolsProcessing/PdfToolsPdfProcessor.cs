using taldario.PDFCreator.Conversion.Processing.PdfProcessingInterface;

namespace taldario.PDFCreator.Conversion.Processing.PdfToolsProcessing
{
    public class PdfToolsPdfProcessor : IPdfProcessor
    {
    }
}
