namespace taldario.PDFCreator.Conversion.Processing.PdfToolsProcessing
{
    public interface ILibPathHelper
    {
    }
}
