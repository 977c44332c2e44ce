// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

using System.Net;
using taldario.LicenseValidator.Interface.Data;

namespace taldario.LicenseValidator.Data
{
    public class LicenseCheckerConfiguration
    {
        public LicenseCheckerConfiguration(Product product, RegistryHive registryHive, InstallationPathProvider installationPathProvider, bool allowLicenseForAllUsers)
        {
            Product = product;
            RegistryHive = registryHive;
            InstallationPathProvider = installationPathProvider;
            AllowLicenseForAllUsers = allowLicenseForAllUsers;
        }

        public Product Product { get; }
        public RegistryHive RegistryHive { get; }
        public InstallationPathProvider InstallationPathProvider { get; }

        /// <summary>Also take the licence saved for all users (local machine) when the configured hive has none.</summary>
        public bool AllowLicenseForAllUsers { get; }

        /// <summary>The customer's internal licence server to activate at instead of the vendor's ("" for none).</summary>
        public string InternalLicenseServerUrl { get; set; } = "";

        /// <summary>The proxy to reach the licence server through (null: the system's).</summary>
        public IWebProxy Proxy { get; set; }
    }
}
