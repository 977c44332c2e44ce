using System;
using System.Net;
using System.Threading.Tasks;
using NLog;
using taldario.PDFCreator.Setup.Shared.Translations;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// Posts the trial request as a form: the address, the edition, whether the setup updates an installation, whether
    /// the mail should hold a download link of the edition's setup (not needed when its setup already runs), the screen
    /// it was asked on, and a checksum (SHA-256 of address and edition) by which the service tells a request of the setup.
    /// </summary>
    public class RequestHelper : IRequestHelper
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly IHashHelper _hashHelper;

        public RequestHelper(IHashHelper hashHelper)
        {
            _hashHelper = hashHelper;
        }

        public async Task<(bool success, string message)> RequestTrial(RequestHelperTranslation translation, string email, string editionKey, bool isUpdate,
            string requestUrl, bool includeDownloadLink = true, bool requestedFromStartView = false)
        {
            var form = "email=" + Uri.EscapeDataString(email)
                       + "&edition=" + Uri.EscapeDataString(editionKey)
                       + "&update=" + isUpdate.ToString().ToLowerInvariant()
                       + "&downloadLink=" + includeDownloadLink.ToString().ToLowerInvariant()
                       + "&source=" + (requestedFromStartView ? "start" : "blocked")
                       + "&checksum=" + _hashHelper.GetSha256Hash(email + editionKey);
            try
            {
                using (var client = new WebClient())
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    await client.UploadStringTaskAsync(requestUrl, form);
                }

                return (true, translation.TrialRequestSent);
            }
            catch (WebException e)
            {
                Logger.Warn(e, "The trial request failed");
                return (false, translation.TrialRequestFailed);
            }
        }
    }
}
