using Optional;
using taldario.LicenseValidator.Interface;
using taldario.LicenseValidator.Interface.Data;

namespace taldario.PDFCreator.Core.Services.Licensing
{
    public class TerminalServerLicenseChecker : ILicenseChecker
    {
        private readonly ILicenseChecker _licenseChecker;

        public TerminalServerLicenseChecker(ILicenseChecker licenseChecker)
        {
            _licenseChecker = licenseChecker;
        }

        public Option<Activation, LicenseError> GetSavedActivation()
        {
            return _licenseChecker.GetSavedActivation();
        }

        public Option<string> GetSavedLicenseKey() => _licenseChecker.GetSavedLicenseKey();

        public Option<Activation, LicenseError> ActivateWithKey(string licenseKey) => _licenseChecker.ActivateWithKey(licenseKey);

        public Option<Activation, LicenseError> ActivateWithoutSaving(string licenseKey) => _licenseChecker.ActivateWithoutSaving(licenseKey);

        public void SaveActivation(Activation activation) => _licenseChecker.SaveActivation(activation);
    }
}
