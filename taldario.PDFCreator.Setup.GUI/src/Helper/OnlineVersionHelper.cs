using NLog;
using taldario.DataStorage;
using taldario.DataStorage.Storage;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class OnlineVersionHelper : IOnlineVersionHelper
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly IEditionProperties _editionProperties;
        private readonly ICurrentVersionHelper _currentVersionHelper;
        private readonly IDownloader _downloader;
        private readonly IReleaseInfoParser _releaseInfoParser;

        public OnlineVersionHelper(IEditionProperties editionProperties, ICurrentVersionHelper currentVersionHelper,
            IDownloader downloader, IReleaseInfoParser releaseInfoParser)
        {
            _editionProperties = editionProperties;
            _currentVersionHelper = currentVersionHelper;
            _downloader = downloader;
            _releaseInfoParser = releaseInfoParser;
        }

        /// <summary>
        /// A count of 1 makes this a lock around creating the task only; callers await the task
        /// after releasing it, so waiting for the download never holds the lock.
        /// </summary>
        private readonly SemaphoreSlim _loadingOnlineVersionSemaphore = new SemaphoreSlim(1);
        private Task<IPdfCreatorOnlineVersion> _loadingOnlineVersionTask;

        public async Task<IPdfCreatorOnlineVersion> LoadOnlineVersionAsync()
        {
            await _loadingOnlineVersionSemaphore.WaitAsync();

            try
            {
                // Only the first caller starts the load; the finished task, whatever its outcome,
                // stays cached for the lifetime of this instance and is never restarted.
                if (_loadingOnlineVersionTask == null)
                {
                    _loadingOnlineVersionTask = LoadOnlineVersionAsyncInternal();
                }
            }
            finally
            {
                _loadingOnlineVersionSemaphore.Release();
            }

            return await _loadingOnlineVersionTask;
        }

        private async Task<IPdfCreatorOnlineVersion> LoadOnlineVersionAsyncInternal()
        {
            _logger.Debug("Get online Version");

            // Fallback value, returned unchanged if nothing below replaces it.
            var onlineVersion = new PdfCreatorOnlineVersion(new Version(0, 0, 0, 0), "", "", new List<ReleaseInfo>());

            string url = _editionProperties.UpdateInfoUrl;
            string sectionName = _editionProperties.UpdateInfoUrlSectionName;

            try
            {
                using (Stream stream = CreateStreamFromString(await RetrieveFileFromUrl(url)))
                {
                    _logger.Debug("Loading update-info.txt");
                    Data updateData = Data.CreateDataStorage();

                    var storage = new IniStorage("");
                    storage.ReadData(stream, updateData);

                    // Keys are addressed as section and key joined by a backslash, e.g. section
                    // "S" gives "S\Version". A missing or malformed value makes the Version
                    // constructor throw, which lands in the catch below.
                    string versionString = updateData.GetValue(sectionName + "\\Version");

                    var onlineVersionValue = new Version(versionString);

                    string downloadUrl = updateData.GetValue(sectionName + "\\DownloadUrl");
                    string fileHash = updateData.GetValue(sectionName + "\\FileHash");

                    _logger.Info("Online Version: " + onlineVersionValue);
                    var releaseInfos = new List<ReleaseInfo>();
                    var currentVersion = _currentVersionHelper.GetApplicationVersion();

                    if (currentVersion.CompareTo(onlineVersionValue) < 0)
                    {
                        var changeLogJson = await RetrieveFileFromUrl(_editionProperties.ChangeLogUrl);

                        // Keeps only releases strictly newer than the installed version.
                        releaseInfos = _releaseInfoParser.Parse(changeLogJson).
                            FindAll(release => release.Version > currentVersion);
                    }

                    onlineVersion = new PdfCreatorOnlineVersion(onlineVersionValue, downloadUrl, fileHash, releaseInfos);
                }
            }
            catch (Exception e)
            {
                _logger.Warn(e.Message);

                onlineVersion = new PdfCreatorOnlineVersion(new Version(0, 0, 0, 0), "", "", new List<ReleaseInfo>());
            }

            return onlineVersion;
        }

        /// <summary>
        /// The writer is flushed but not disposed, since disposing it would also close the memory
        /// stream; the position is reset so reading starts at the first byte.
        /// </summary>
        private Stream CreateStreamFromString(string s)
        {
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;

            return stream;
        }

        private async Task<string> RetrieveFileFromUrl(string url)
        {
            try
            {
                return await _downloader.DownloadStringAsync(url);
            }
            catch (Exception ex)
            {
                // The original exception is logged and kept as the inner exception, while the new
                // message adds the URL.
                var error = "Error while downloading change log from " + url;
                _logger.Info(ex, error);
                throw new Exception(error, ex);
            }
        }
    }
}
