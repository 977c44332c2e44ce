// Stand-in for taldario.LicenseValidator (the licence library): the licence server always refuses, so no licence is ever valid here.

namespace taldario.LicenseValidator.Data
{
    /// <summary>The registry key (relative to a hive) under which the installed program keeps its licence.</summary>
    public class InstallationPathProvider
    {
        public InstallationPathProvider(string registryPath)
        {
            RegistryPath = registryPath;
        }

        public string RegistryPath { get; }
    }
}
