using System.Collections.Generic;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface IPdfArchitectInstallerHelper
    {
        /// <summary>
        /// Downloads the editor's installer into the temp folder and returns its path.
        /// </summary>
        Task<string> Download(IReadOnlyDictionary<string, string> additionalParameters);

        bool DownloadedFileIsValid(string fileName);

        void CopyAndInstallInBackground(string installDirectory, string tempInstallerFilePath);

        string CopyInstallerToInstallDir(string installDirectory, string tempInstallerFilePath);
    }
}
