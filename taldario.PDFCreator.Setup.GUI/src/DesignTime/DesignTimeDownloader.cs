/*
 * Implements the downloader with already-completed tasks and no network or file activity: string
 * results are empty, no target file is written, the progress callback is never invoked and the
 * cancellation token is ignored.
 */
using taldario.PDFCreator.Setup.Shared.Helper;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeDownloader : IDownloader
    {
        public Task<string> DownloadStringAsync(string url)
        {
            return Task.FromResult("");
        }

        public Task DownloadFileAsync(string url, string targetFile, CancellationToken cancellationToken, Action<int> progressAction = null)
        {
            return Task.CompletedTask;
        }

        public Task HttpClientDownloadFileAsync(string url, string targetFile, CancellationToken cancellationToken, Action<int> progressAction = null)
        {
            return Task.CompletedTask;
        }

        public Task<string> DownloadFileToDirectoryAsync(string url, string fallbackFileName, string directory, CancellationToken cancellationToken)
        {
            // Returns an empty path instead of the location of a saved file.
            return Task.FromResult("");
        }
    }
}
