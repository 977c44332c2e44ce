// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

using Microsoft.Win32;
using taldario.LicenseValidator.Data;
using RegistryHive = taldario.LicenseValidator.Data.RegistryHive;

namespace taldario.LicenseValidator
{
    /// <summary>
    /// The saved licence key: value "License" under the installation path in the configured hive
    /// (and, when the configuration allows a licence for all users, in the local machine's).
    /// </summary>
    internal static class LicenseStore
    {
        private const string LicenseKeyValueName = "License";

        public static string ReadLicenseKey(LicenseCheckerConfiguration configuration)
        {
            var licenseKey = ReadLicenseKey(configuration, configuration.RegistryHive);
            if (string.IsNullOrEmpty(licenseKey) && configuration.AllowLicenseForAllUsers)
                licenseKey = ReadLicenseKey(configuration, RegistryHive.LocalMachine);
            return licenseKey;
        }

        public static void WriteLicenseKey(LicenseCheckerConfiguration configuration, string licenseKey)
        {
            using (var key = BaseKey(configuration.RegistryHive).CreateSubKey(configuration.InstallationPathProvider.RegistryPath))
            {
                key.SetValue(LicenseKeyValueName, licenseKey);
            }
        }

        private static string ReadLicenseKey(LicenseCheckerConfiguration configuration, RegistryHive hive)
        {
            using (var key = BaseKey(hive).OpenSubKey(configuration.InstallationPathProvider.RegistryPath))
            {
                return key?.GetValue(LicenseKeyValueName) as string;
            }
        }

        private static RegistryKey BaseKey(RegistryHive hive)
        {
            return hive == RegistryHive.LocalMachine ? Registry.LocalMachine : Registry.CurrentUser;
        }
    }
}
