using System;
using System.IO;
using System.Net;
using System.Net.Mime;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public class Downloader : IDownloader
    {
        public async Task<string> DownloadStringAsync(string url)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                return await client.DownloadStringTaskAsync(url);
            }
        }

        public async Task DownloadFileAsync(string url, string targetFile, CancellationToken cancellationToken, Action<int> progressAction = null)
        {
            using (var client = new WebClient())
            using (cancellationToken.Register(client.CancelAsync))
            {
                if (progressAction != null)
                    client.DownloadProgressChanged += (sender, args) => progressAction(args.ProgressPercentage);

                await client.DownloadFileTaskAsync(url, targetFile);
            }
        }

        public async Task<string> DownloadFileToDirectoryAsync(string url, string fallbackFileName, string directory, CancellationToken cancellationToken)
        {
            var request = WebRequest.CreateHttp(url);
            using (cancellationToken.Register(request.Abort))
            using (var response = await request.GetResponseAsync())
            {
                var filePath = Path.Combine(directory, GetServerFileName(response) ?? fallbackFileName);
                using (var source = response.GetResponseStream())
                using (var target = File.Create(filePath))
                {
                    await source.CopyToAsync(target, 81920, cancellationToken);
                }

                return filePath;
            }
        }

        /// <summary>The file name of the response's Content-Disposition header, without any folder, or null.</summary>
        private static string GetServerFileName(WebResponse response)
        {
            var header = response.Headers["Content-Disposition"];
            if (string.IsNullOrEmpty(header))
                return null;

            try
            {
                var fileName = Path.GetFileName(new ContentDisposition(header).FileName ?? "");
                return fileName == "" ? null : fileName;
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException)
            {
                return null;
            }
        }
    }
}
