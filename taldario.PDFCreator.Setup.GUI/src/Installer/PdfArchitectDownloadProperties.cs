/*
 * Holds a base address and a set of query parameters for a download link, and joins them into one
 * URL. Uid, Wid and Partner are views onto fixed keys of the Parameters dictionary, so reading one
 * before it is set throws KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Linq;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class PdfArchitectDownloadProperties
    {
        public string BaseUrl { get; set; }

        public string Uid
        {
            get => Parameters["uid"];
            set => Parameters["uid"] = value;
        }

        public string Wid
        {
            get => Parameters["wid"];
            set => Parameters["wid"] = value;
        }

        public string Partner
        {
            get => Parameters["partner"];
            set => Parameters["partner"] = value;
        }

        public IDictionary<string, string> Parameters { get; } = new Dictionary<string, string>();

        public PdfArchitectDownloadProperties(string baseUrl)
        {
            BaseUrl = baseUrl;
        }

        /// <summary>
        /// Union removes a pair only when both key and value match, so a key present in both sets
        /// with different values appears twice. The pairs are appended directly to BaseUrl with no
        /// separator, e.g. uid=1 and lang=en give BaseUrl + "uid=1&amp;lang=en".
        /// </summary>
        public string BuildUrl(IReadOnlyDictionary<string, string> additionalParameters)
        {
            var propertyList = Parameters.Union(additionalParameters);
            var propertyString = string.Join("&", propertyList.Select(kv => kv.Key + "=" + kv.Value).ToArray());

            return BaseUrl + propertyString;
        }
    }
}
