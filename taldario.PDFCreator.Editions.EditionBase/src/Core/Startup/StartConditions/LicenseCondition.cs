using taldario.LicenseValidator.Interface;
using taldario.PDFCreator.UI.Interactions;

namespace taldario.PDFCreator.Core.Startup.StartConditions
{
    public class LicenseCondition : IStartupCondition
    {
        private readonly ILicenseChecker _licenseChecker;

        public LicenseCondition(ILicenseChecker licenseChecker)
        {
            _licenseChecker = licenseChecker;
        }

        public StartupConditionResult Check()
        {
            return _licenseChecker.GetSavedActivation().Match(
                activation => StartupConditionResult.BuildSuccess(),
                licenseError =>
                {
                    var message = "The licence is not valid: " + licenseError;
                    return StartupConditionResult.BuildFailure(message, new LicenseInvalidInteraction(message));
                });
        }
    }
}
