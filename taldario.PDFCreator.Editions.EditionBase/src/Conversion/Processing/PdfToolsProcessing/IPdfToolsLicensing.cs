namespace taldario.PDFCreator.Conversion.Processing.PdfToolsProcessing
{
    public interface IPdfToolsLicensing
    {
        bool Apply();
    }
}
