/*
 * Downloads the PDF Architect installer and launches it silently. Download builds the URL from the
 * download properties plus extra parameters, saves the file as PdfArchitectInstaller.exe in the
 * temp folder and returns its path. That path can be checked with DownloadedFileIsValid and passed
 * to InstallInBackground. It can also go to CopyAndInstallInBackground, which first copies the
 * installer into a "PDF Architect" subfolder of the install directory and runs that copy. Both
 * install methods start the process with the same elevation as setup, do not wait for it, and
 * swallow any exception.
 */
using NLog;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SystemInterface.IO;
using PathSafe = SystemInterface.IO.PathSafe;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class PdfArchitectInstallerHelper : IPdfArchitectInstallerHelper
    {
        /// <summary>
        /// Names the subfolder of the install directory that receives the copied installer.
        /// </summary>
        public const string PdfArchitectName = "PDF Architect";

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly IProcessStarter _processStarter;
        private readonly IPath _path;
        private readonly IFile _file;
        private readonly PdfArchitectDownloadProperties _pdfArchitectDownloadProperties;
        private readonly IDownloader _downloader;

        public PdfArchitectInstallerHelper(IProcessStarter processStarter, IPath path, IFile file,
            PdfArchitectDownloadProperties pdfArchitectDownloadProperties, IDownloader downloader)
        {
            _pdfArchitectDownloadProperties = pdfArchitectDownloadProperties;
            _downloader = downloader;
            _file = file;
            _path = path;
            _processStarter = processStarter;
        }

        public bool DownloadedFileIsValid(string fileName)
        {
            var pdfArchitectInstallerFile = new FileInfo(fileName);
            // A file counts as valid only if it is larger than 100000 bytes; its content is not
            // checked. A missing file makes FileInfo.Length throw FileNotFoundException.
            return (pdfArchitectInstallerFile.Length > 100000);
        }

        public async Task<string> Download(IReadOnlyDictionary<string, string> additionalParameters)
        {
            _logger.Info("Starting download");
            // Starts empty so the catch block has a value to pass on even when the failure happens
            // before the downloader returns a path.
            string tempSetupFilePath = "";
            try
            {
                // The token source is local and never cancelled, so the download runs until it
                // completes or fails.
                var cancellationTokenSource = new CancellationTokenSource();

                var downloadUrl = _pdfArchitectDownloadProperties.BuildUrl(additionalParameters);

                tempSetupFilePath = await _downloader.DownloadFileToDirectoryAsync(downloadUrl, 
                    "PdfArchitectInstaller.exe",
                    _path.GetTempPath(), cancellationTokenSource.Token);

                _logger.Info("Download completed");
                _logger.Info("Download filepath is {0}", tempSetupFilePath);
            }
            catch (Exception ex)
            {
                _logger.Error("Error while downloading file.");
                _logger.Error(ex, ex.Message);
                // Removes any partial file first, then rethrows so the caller still receives the
                // original exception.
                TryDeleteTempFile(tempSetupFilePath);
                throw;
            }

            return tempSetupFilePath;
        }

        public void InstallInBackground(string tempInstallerFilePath)
        {
            try
            {
                // This argument list is identical to the one built in CopyAndInstallInBackground.
                // The last switch has no trailing space because nothing follows it.
                var argsBuilder = new StringBuilder();
                argsBuilder.Append("/quiet ");
                argsBuilder.Append("/run_application=0 ");
                argsBuilder.Append("/default_application=0 ");
                argsBuilder.Append("/desktop_shortcut=1 ");
                argsBuilder.Append("/enable_automatic_updates=yes ");
                argsBuilder.Append("/win_explorer_integration");

                string args = argsBuilder.ToString();

                _logger.Info("Installing PDF Architect: " + tempInstallerFilePath + " " + args);

                // Any exception, such as one for a missing installer file, is swallowed, so the
                // caller never learns whether the installer started.
                _processStarter.StartWithSameElevation(new ProcessStartInfo(tempInstallerFilePath, args));
            }
            catch
            {
                // ignored
            }
        }

        public void CopyAndInstallInBackground(string installDirectory, string tempInstallerFilePath)
        {
            try
            {
                var argsBuilder = new StringBuilder();
                argsBuilder.Append("/quiet ");
                argsBuilder.Append("/run_application=0 ");
                argsBuilder.Append("/default_application=0 ");
                argsBuilder.Append("/desktop_shortcut=1 ");
                argsBuilder.Append("/enable_automatic_updates=yes ");
                argsBuilder.Append("/win_explorer_integration");

                string args = argsBuilder.ToString();

                // The copy is made before launching, so the installer runs from the install
                // directory rather than from temp. If the copy fails, the method ends silently
                // without starting anything.
                string dest = CopyInstallerToInstallDir(installDirectory, tempInstallerFilePath);

                _logger.Info("Installing PDF Architect: " + dest + " " + args);

                _processStarter.StartWithSameElevation(new ProcessStartInfo(dest, args));
            }
            catch
            {
                // ignored
            }
        }

        public string CopyInstallerToInstallDir(string installDirectory, string tempInstallerFilePath)
        {
            var dest = PathSafe.Combine(installDirectory, PdfArchitectName);
            // CreateDirectory does nothing when the folder already exists, so repeated calls do
            // not fail here.
            Directory.CreateDirectory(dest);

            var installerFilename = PathSafe.GetFileName(tempInstallerFilePath);
            var installerDestFullpath = PathSafe.Combine(dest, installerFilename);

            _logger.Info("Copying PDF Architect installer to " + installerDestFullpath);

            // Overwrite is enabled, so an installer file with the same name already in the folder
            // is replaced.
            File.Copy(tempInstallerFilePath, installerDestFullpath, true);

            return installerDestFullpath;
        }

        private void TryDeleteTempFile(string path)
        {
            try
            {
                _logger.Warn("Deleting temporary file {0}", path);
                // Failures are only logged as warnings, so cleanup never replaces the download
                // exception that is rethrown afterwards.
                _file.Delete(path);
            }
            catch
            {
                _logger.Warn("Could not delete temporary file {0}", path);
            }
        }
    }
}
