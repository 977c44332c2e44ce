/*
 * Picks the default install folder for the edition. It uses the ApplicationPath value under the
 * edition's HKLM key if that value is set, and otherwise the edition folder under the PROGRAMFILES
 * directory.
 */
using Microsoft.Win32;
using taldario.PDFCreator.Setup.Shared;
using System;
using SystemInterface.IO;

namespace taldario.PDFCreator.Setup.GUI
{
    public class DefaultInstallPathProvider : IDefaultInstallPathProvider
    {
        private readonly IEditionProperties _editionProperties;

        public DefaultInstallPathProvider(IEditionProperties editionProperties)
        {
            _editionProperties = editionProperties;
        }

        public string GetPath()
        {
            try
            {
                using var subKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\taldario\\" + _editionProperties.InstallFolderName + "\\Program");
                var value = subKey?.GetValue("ApplicationPath")?.ToString();
                return !string.IsNullOrEmpty(value)
                    ? value
                    : PathSafe.Combine(Environment.GetEnvironmentVariable("PROGRAMFILES"), _editionProperties.InstallFolderName);
            }
            catch (Exception)
            {
                // Any exception on the registry or path route lands here and returns a fixed
                // C:\Program Files path with the edition folder appended.
                return @"C:\Program Files\" + _editionProperties.InstallFolderName;
            }
        }
    }
}
