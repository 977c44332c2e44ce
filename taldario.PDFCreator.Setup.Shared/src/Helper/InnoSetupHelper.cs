using Microsoft.Win32;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// Finds programs installed by an Inno Setup installer through their uninstall key
    /// ...\Uninstall\&lt;AppId&gt;_is1, in the 64-bit and in the 32-bit registry.
    /// </summary>
    public class InnoSetupHelper : IInnoSetupHelper
    {
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        public bool IsProductInstalled(string innoSetupAppId)
        {
            using (var key = OpenUninstallKey(innoSetupAppId))
            {
                return key != null;
            }
        }

        public string GetInstalledProductName(string innoSetupAppId)
        {
            using (var key = OpenUninstallKey(innoSetupAppId))
            {
                return key?.GetValue("DisplayName") as string ?? "";
            }
        }

        private RegistryKey OpenUninstallKey(string innoSetupAppId)
        {
            foreach (var view in new[] { RegistryView.Registry64, RegistryView.Registry32 })
            {
                using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
                {
                    var key = baseKey.OpenSubKey(UninstallKey + innoSetupAppId + "_is1");
                    if (key != null)
                        return key;
                }
            }

            return null;
        }
    }
}
