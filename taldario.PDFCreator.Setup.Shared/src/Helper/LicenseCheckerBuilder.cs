using taldario.LicenseValidator.Bootstrapping;
using taldario.LicenseValidator.Data;
using taldario.LicenseValidator.Interface;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// Checks licences for the edition's licence product. The setup installs for all users, so it keeps the
    /// licence for the local machine.
    /// </summary>
    public class LicenseCheckerBuilder : ILicenseCheckerBuilder
    {
        private readonly IEditionProperties _editionProperties;

        public LicenseCheckerBuilder(IEditionProperties editionProperties)
        {
            _editionProperties = editionProperties;
        }

        /// <summary>A checker that activates at the internal licence server if one is given, through the proxy if one is set.</summary>
        public ILicenseChecker GetLicenseChecker(ProxySettings proxySettings, string internalLicenseServerUrl)
        {
            var configuration = BuildConfiguration();
            configuration.InternalLicenseServerUrl = internalLicenseServerUrl ?? "";
            configuration.Proxy = proxySettings.ToWebProxy();
            return LicenseCheckerFactory.BuildLicenseChecker(configuration);
        }

        public IOfflineActivator GetOfflineActivator()
        {
            return LicenseCheckerFactory.BuildOfflineActivator(BuildConfiguration());
        }

        private LicenseCheckerConfiguration BuildConfiguration()
        {
            return new LicenseConfigurationBuilder().BuildLicenseCheckerConfiguration(_editionProperties.LicenseProduct,
                RegistryHive.LocalMachine, InstallationPathProviders.PDFCreatorProvider, false);
        }
    }
}
