using System;
using System.Threading;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IDownloader
    {
        Task<string> DownloadStringAsync(string url);

        /// <summary>Downloads into the file, telling the progress in percent; a failed or cancelled download throws a WebException.</summary>
        Task DownloadFileAsync(string url, string targetFile, CancellationToken cancellationToken, Action<int> progressAction = null);

        /// <summary>Downloads into the directory under the file name the server gives, else under the fallback name; returns the file's path.</summary>
        Task<string> DownloadFileToDirectoryAsync(string url, string fallbackFileName, string directory, CancellationToken cancellationToken);
    }
}
