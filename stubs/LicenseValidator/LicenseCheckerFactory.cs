// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

using taldario.LicenseValidator.Data;
using taldario.LicenseValidator.Interface;
using taldario.LicenseValidator.Interface.ContinuousValidation;

namespace taldario.LicenseValidator.Bootstrapping
{
    public static class LicenseCheckerFactory
    {
        public static ILicenseChecker BuildLicenseChecker(LicenseCheckerConfiguration configuration)
        {
            return new LicenseChecker(configuration, new LicenseServer());
        }

        public static IOfflineActivator BuildOfflineActivator(LicenseCheckerConfiguration configuration)
        {
            return new OfflineActivator(configuration);
        }

        public static IOnlineValidator BuildOnlineValidator(LicenseCheckerConfiguration configuration)
        {
            return new OnlineValidator();
        }
    }
}
