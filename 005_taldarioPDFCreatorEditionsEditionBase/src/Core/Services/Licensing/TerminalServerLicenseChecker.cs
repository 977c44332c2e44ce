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
    }
}
