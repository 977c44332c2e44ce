namespace taldario.PDFCreator.Conversion.Processing.PdfToolsProcessing.PdfParser
{
    public class PdfParserFactory : IPdfParserFactory
    {
    }
}
