using Optional;
using taldario.LicenseValidator.Interface.Data;
using taldario.PDFCreator.Setup.Shared.Translations;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// An activation is valid for the edition's own licence product only; an activation that failed is invalid,
    /// with the reason in the user's language.
    /// </summary>
    public class LicenseStatusHelper : ILicenseStatusHelper
    {
        private readonly IEditionProperties _editionProperties;

        public LicenseStatusHelper(IEditionProperties editionProperties)
        {
            _editionProperties = editionProperties;
        }

        public LicenseStatus DetermineLicenseStatus(Option<Activation, LicenseError> activation, ActivationTranslation translation)
        {
            return activation.Match(
                a => a.Product?.Name == _editionProperties.LicenseProduct?.Name
                    ? new LicenseStatus(true, translation.LicenseIsValid, licenseKey: a.Key, campaign: a.Campaign)
                    : new LicenseStatus(false, translation.LicenseKeyForOtherProduct, licenseKey: a.Key),
                error => new LicenseStatus(false, GetErrorText(error, translation)));
        }

        private static string GetErrorText(LicenseError error, ActivationTranslation translation)
        {
            switch (error)
            {
                case LicenseError.NoActivation:
                    return translation.PleaseEnterLicenseKey;
                case LicenseError.InvalidLicenseKey:
                    return translation.InvalidLicenseKeySyntax;
                default:
                    return translation.LicenseKeyRefused;
            }
        }
    }
}
