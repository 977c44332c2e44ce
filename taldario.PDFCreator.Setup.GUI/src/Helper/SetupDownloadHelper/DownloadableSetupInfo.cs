/*
 * Holds a setup download location and the hash of its file.
 */
namespace taldario.PDFCreator.Setup.GUI.Helper.SetupDownloadHelper
{
    public class DownloadableSetupInfo
    {
        public string DownloadUrl { get; set; }

        public string FileHash { get; set; }
    }
}
