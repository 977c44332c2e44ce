/*
 * Fetches the setup of another edition. Where to download it and its MD5 hash are taken from that edition's update
 * information (the INI text that the update check reads too); a download whose hash differs is deleted again, and a
 * cancelled download gives false.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using NLog;
using SystemInterface.IO;
using taldario.DataStorage;
using taldario.DataStorage.Storage;
using taldario.PDFCreator.Setup.GUI.Interfaces;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;

namespace taldario.PDFCreator.Setup.GUI.Helper.SetupDownloadHelper
{
    public class SetupDownloadHelper : ISetupDownloadHelper
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly IDownloader _downloader;
        private readonly IHashHelper _hashHelper;
        private readonly IPath _path;
        private readonly IFile _file;
        private readonly IProcessStarter _processStarter;
        private string _downloadedSetup;

        public SetupDownloadHelper(IDownloader downloader, IHashHelper hashHelper, IPath path, IFile file, IProcessStarter processStarter)
        {
            _downloader = downloader;
            _hashHelper = hashHelper;
            _path = path;
            _file = file;
            _processStarter = processStarter;
        }

        public async Task<bool> DownloadSetup(IEditionProperties editionProperties, CancellationToken cancellationToken, Action<int> progress)
        {
            var setupInfo = await GetSetupInfo(editionProperties);
            if (string.IsNullOrEmpty(setupInfo.DownloadUrl))
            {
                _logger.Error("No download address for " + editionProperties.ProductName);
                return false;
            }

            var fileName = PathSafe.GetFileName(new Uri(setupInfo.DownloadUrl).LocalPath);
            var targetFile = PathSafe.Combine(_path.GetTempPath(), fileName);
            _logger.Info("Downloading " + setupInfo.DownloadUrl + " to " + targetFile);
            try
            {
                await _downloader.DownloadFileAsync(setupInfo.DownloadUrl, targetFile, cancellationToken, progress);
            }
            catch (WebException e) when (e.Status == WebExceptionStatus.RequestCanceled)
            {
                _logger.Info("The download of " + editionProperties.ProductName + " was cancelled");
                return false;
            }

            if (!string.Equals(_hashHelper.GetMd5FileHash(targetFile), setupInfo.FileHash, StringComparison.InvariantCultureIgnoreCase))
            {
                _logger.Warn("The MD5 hash of the downloaded setup does not match");
                _file.Delete(targetFile);
                return false;
            }

            _downloadedSetup = targetFile;
            return true;
        }

        public Task<bool> StartDownloadedSetup()
        {
            if (_downloadedSetup == null)
                return Task.FromResult(false);

            try
            {
                _processStarter.StartWithSameElevation(new ProcessStartInfo(_downloadedSetup));
                return Task.FromResult(true);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Could not start " + _downloadedSetup);
                return Task.FromResult(false);
            }
        }

        private async Task<DownloadableSetupInfo> GetSetupInfo(IEditionProperties editionProperties)
        {
            var updateInfo = await _downloader.DownloadStringAsync(editionProperties.UpdateInfoUrl);
            var data = Data.CreateDataStorage();
            using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(updateInfo)))
                new IniStorage("").ReadData(stream, data);

            var section = editionProperties.UpdateInfoUrlSectionName;
            return new DownloadableSetupInfo
            {
                DownloadUrl = data.GetValue(section + "\\DownloadUrl"),
                FileHash = data.GetValue(section + "\\FileHash")
            };
        }
    }
}
