/*
 * Exposes file location properties that nothing assigns, so every path it reports is null.
 */
namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeRuntimeFileLocationProvider : IRuntimeFileLocationProvider
    {
        public string ArchitectInstallerPath { get; }
        public string PrinterHelperPath { get; }
        public string MsiFilePath { get; }
        public string LicenseMarkdownFile { get; }
    }
}
