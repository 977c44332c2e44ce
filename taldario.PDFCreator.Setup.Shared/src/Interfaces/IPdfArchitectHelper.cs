using System;

namespace taldario.PDFCreator.Setup.Shared.Interfaces
{
    public interface IPdfArchitectHelper
    {
        bool IsLatestVersionInstalled();

        /// <summary>The installed version, 0.0 when the editor is not installed.</summary>
        Version GetInstalledPdfArchitectVersion();
    }
}
