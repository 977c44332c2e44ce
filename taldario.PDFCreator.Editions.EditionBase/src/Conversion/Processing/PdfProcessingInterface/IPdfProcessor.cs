namespace taldario.PDFCreator.Conversion.Processing.PdfProcessingInterface
{
    public interface IPdfProcessor
    {
    }
}
