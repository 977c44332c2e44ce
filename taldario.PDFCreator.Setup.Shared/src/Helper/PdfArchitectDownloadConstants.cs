namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public static class PdfArchitectDownloadConstants
    {
        /// <summary>
        /// The download address of the PDF Architect 9 installer for a distribution (its product GUID); the download's
        /// further parameters ("name=value" joined by "&amp;") follow it directly.
        /// </summary>
        public static string GetPdfArchitect9BaseUrl(string productGuid)
        {
            return "https://download.vendor.example/PDFArchitect9/Setup?product=" + productGuid + "&";
        }
    }
}
