using System;
using Microsoft.Win32;
using taldario.PDFCreator.Setup.Shared.Interfaces;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// Finds the installed PDF Architect (the PDF editor) through its uninstall entries, whose display name starts
    /// with "PDF Architect", in the 64-bit and in the 32-bit registry. Version 9 and later count as the latest.
    /// </summary>
    public class PdfArchitectHelper : IPdfArchitectHelper
    {
        public const int LatestMajorVersion = 9;
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        public bool IsLatestVersionInstalled()
        {
            return GetInstalledPdfArchitectVersion().Major >= LatestMajorVersion;
        }

        public Version GetInstalledPdfArchitectVersion()
        {
            var installed = new Version(0, 0);
            foreach (var view in new[] { RegistryView.Registry64, RegistryView.Registry32 })
            {
                using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, view))
                using (var uninstallKey = baseKey.OpenSubKey(UninstallKey))
                {
                    foreach (var name in uninstallKey?.GetSubKeyNames() ?? new string[0])
                    {
                        using (var entry = uninstallKey.OpenSubKey(name))
                        {
                            if ((entry?.GetValue("DisplayName") as string ?? "").StartsWith("PDF Architect", StringComparison.OrdinalIgnoreCase)
                                && Version.TryParse(entry.GetValue("DisplayVersion") as string, out var version) && version > installed)
                                installed = version;
                        }
                    }
                }
            }

            return installed;
        }
    }
}
