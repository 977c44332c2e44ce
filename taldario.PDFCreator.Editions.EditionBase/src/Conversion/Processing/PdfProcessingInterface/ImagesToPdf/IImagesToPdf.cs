namespace taldario.PDFCreator.Conversion.Processing.PdfProcessingInterface.ImagesToPdf
{
    public interface IImagesToPdf
    {
    }
}
