// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

using taldario.LicenseValidator.Data;
using taldario.LicenseValidator.Interface.Data;

namespace taldario.LicenseValidator.Bootstrapping
{
    public class LicenseConfigurationBuilder
    {
        public LicenseCheckerConfiguration BuildLicenseCheckerConfiguration(Product product, RegistryHive registryHive, InstallationPathProvider installationPathProvider, bool allowLicenseForAllUsers)
        {
            return new LicenseCheckerConfiguration(product, registryHive, installationPathProvider, allowLicenseForAllUsers);
        }
    }
}
