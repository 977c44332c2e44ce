namespace taldario.PDFCreator.Setup.GUI
{
    /// <summary>
    /// Where the files that the setup brings along are found at run time.
    /// </summary>
    public interface IRuntimeFileLocationProvider
    {
        string MsiFilePath { get; }

        string LicenseMarkdownFile { get; }

        string PrinterHelperPath { get; }
    }
}
