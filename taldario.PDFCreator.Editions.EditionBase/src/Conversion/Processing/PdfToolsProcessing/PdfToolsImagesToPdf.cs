using taldario.PDFCreator.Conversion.Processing.PdfProcessingInterface.ImagesToPdf;

namespace taldario.PDFCreator.Conversion.Processing.PdfToolsProcessing
{
    public class PdfToolsImagesToPdf : IImagesToPdf
    {
    }
}
