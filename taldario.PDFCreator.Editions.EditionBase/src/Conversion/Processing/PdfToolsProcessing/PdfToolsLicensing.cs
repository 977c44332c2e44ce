using System;
using NLog;

namespace taldario.PDFCreator.Conversion.Processing.PdfToolsProcessing
{
    public class PdfToolsLicensing : IPdfToolsLicensing
    {
        // The PDF library's licence key is kept encoded; its encoded form is not part of this code.
        private const string EncodedLicenseKey = "";

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly Func<string, string> _decrypt;

        public PdfToolsLicensing(Func<string, string> decrypt)
        {
            _decrypt = decrypt;
        }

        /// <summary>Decodes the PDF library's licence key; false when there is no key for the library.</summary>
        public bool Apply()
        {
            var licenseKey = _decrypt(EncodedLicenseKey);
            if (!string.IsNullOrEmpty(licenseKey))
                return true;

            Logger.Error("No licence key for the PDF library could be decoded.");
            return false;
        }
    }
}
