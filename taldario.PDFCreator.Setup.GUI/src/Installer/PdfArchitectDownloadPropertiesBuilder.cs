/*
 * Creates download properties for two variants whose base URLs come from GetPdfArchitect9BaseUrl,
 * each with its own fixed identifier. Both variants carry identical uid, wid and partner values.
 */
using static taldario.PDFCreator.Setup.Shared.Helper.PdfArchitectDownloadConstants;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class PdfArchitectDownloadPropertiesBuilder
    {
        public PdfArchitectDownloadProperties GetPdfArchitectDownloadPropertiesB2C()
        {
            // Each call builds a new instance, so a caller can add to its Parameters without
            // affecting other callers.
            var url = GetPdfArchitect9BaseUrl("0DAFAB52-DE71-481B-BBCE-6DC3289A88FE");
            return new PdfArchitectDownloadProperties(url)
            {
                Uid = "1006694",
                Wid = "6800",
                Partner = "Architect_Creator_SEO"
            };
        }

        public PdfArchitectDownloadProperties GetPdfArchitectDownloadPropertiesB2B()
        {
            var url = GetPdfArchitect9BaseUrl("E9695986-CD33-4ADF-B2A5-56047E6486FA");
            return new PdfArchitectDownloadProperties(url)
            {
                Uid = "1006694",
                Wid = "6800",
                Partner = "Architect_Creator_SEO"
            };
        }
    }
}
