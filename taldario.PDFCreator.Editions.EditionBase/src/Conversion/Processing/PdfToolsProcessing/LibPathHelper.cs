namespace taldario.PDFCreator.Conversion.Processing.PdfToolsProcessing
{
    public class LibPathHelper : ILibPathHelper
    {
    }
}
