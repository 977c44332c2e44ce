using taldario.LicenseValidator.Interface.Tools;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// The licensing library's key syntax: a normalized key has no blanks and capital letters; a valid one has
    /// 30 letters and digits, dashes aside.
    /// </summary>
    public class LicenseKeySyntaxChecker : ILicenseKeySyntaxChecker
    {
        public string NormalizeLicenseKey(string licenseKey)
        {
            return LicenseKeySyntax.Normalize(licenseKey);
        }

        public ValidationResult ValidateLicenseKey(string licenseKey)
        {
            return LicenseKeySyntax.Validate(licenseKey);
        }
    }
}
