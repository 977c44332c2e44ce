namespace taldario.PDFCreator.Conversion.Processing.PdfToolsProcessing.PdfParser
{
    public interface IPdfParserFactory
    {
    }
}
