namespace taldario.PDFCreator.Conversion.Processing.PdfToolsProcessing
{
    public class CertificateManager : ICertificateManager
    {
    }
}
