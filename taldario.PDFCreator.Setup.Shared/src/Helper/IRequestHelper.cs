using System.Threading.Tasks;
using taldario.PDFCreator.Setup.Shared.Translations;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IRequestHelper
    {
        /// <summary>
        /// Asks the vendor's trial service at requestUrl to mail a trial key of the edition (editionKey) to the address;
        /// gives whether it was sent and the text to show the user.
        /// </summary>
        Task<(bool success, string message)> RequestTrial(RequestHelperTranslation translation, string email, string editionKey, bool isUpdate,
            string requestUrl, bool includeDownloadLink = true, bool requestedFromStartView = false);
    }
}
