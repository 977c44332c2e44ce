namespace taldario.PDFCreator.Setup.Shared.Translations
{
    /// <summary>
    /// The texts of a licence check.
    /// </summary>
    public class ActivationTranslation : RequestHelperTranslation
    {
        public string PleaseEnterLicenseKey { get; private set; } = "Please enter your license key.";

        public string GeneralLicenseKeyHyperLinkText { get; private set; } = "Get a license key";

        public string InvalidLicenseKeySyntax { get; private set; } = "The license key is not valid. Please check that you entered it correctly.";

        public string CheckingLicenseKey { get; private set; } = "Checking the license key...";

        public string LicenseIsValid { get; private set; } = "The license is valid.";

        public string LicenseKeyForOtherProduct { get; private set; } = "The license key is for another product.";

        public string LicenseKeyRefused { get; private set; } = "The license server did not accept the license key.";

        public string RetrySavingActivation { get; private set; } = "The activation could not be saved. Please try again.";
    }
}
