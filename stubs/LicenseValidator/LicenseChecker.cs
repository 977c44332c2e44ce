// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

using Microsoft.Win32;
using Optional;
using taldario.LicenseValidator.Data;
using taldario.LicenseValidator.Interface;
using taldario.LicenseValidator.Interface.Data;
using RegistryHive = taldario.LicenseValidator.Data.RegistryHive;

namespace taldario.LicenseValidator
{
    /// <summary>
    ///     Reads the licence key saved in the registry (value "License" under [installation path]\[product name], where the setup
    ///     saves it) and activates it at the licence server.
    ///     Saved activations are not signed here, so none is trusted: the saved key is checked again at every start.
    /// </summary>
    internal class LicenseChecker : ILicenseChecker
    {
        private const string LicenseKeyValueName = "License";
        private readonly LicenseCheckerConfiguration _configuration;
        private readonly LicenseServer _licenseServer;

        public LicenseChecker(LicenseCheckerConfiguration configuration, LicenseServer licenseServer)
        {
            _configuration = configuration;
            _licenseServer = licenseServer;
        }

        public Option<Activation, LicenseError> GetSavedActivation()
        {
            var licenseKey = ReadLicenseKey(_configuration.RegistryHive);
            if (string.IsNullOrEmpty(licenseKey) && _configuration.AllowLicenseForAllUsers)
                licenseKey = ReadLicenseKey(RegistryHive.LocalMachine);

            if (string.IsNullOrEmpty(licenseKey))
                return Option.None<Activation, LicenseError>(LicenseError.NoActivation);

            return _licenseServer.Activate(licenseKey, _configuration.Product);
        }

        private string ReadLicenseKey(RegistryHive hive)
        {
            var baseKey = hive == RegistryHive.LocalMachine ? Registry.LocalMachine : Registry.CurrentUser;
            using (var key = baseKey.OpenSubKey(_configuration.InstallationPathProvider.RegistryPath + @"\" + _configuration.Product.Name))
            {
                return key?.GetValue(LicenseKeyValueName) as string;
            }
        }
    }
}
