using taldario.LicenseValidator.Interface.Tools;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface ILicenseKeySyntaxChecker
    {
        string NormalizeLicenseKey(string licenseKey);

        ValidationResult ValidateLicenseKey(string licenseKey);
    }
}
