/*
 * Resolves installer files from a source checkout for debug runs. It goes six folder levels up
 * from the assembly directory, takes the MSI for the current bitness from build\tmp\bootstrapper
 * and takes PrinterHelper from the packages folder. All paths are fixed once in the constructor,
 * and no x86 MSI is rebuilt from a delta.
 */
using System;
using System.IO;
using System.Linq;
using taldario.PDFCreator.Setup.Shared.Helper;
using SystemInterface.IO;
using MessageBox = System.Windows.MessageBox;

namespace taldario.PDFCreator.Setup.GUI
{
    public class DebugRuntimeFileLocationProvider : IRuntimeFileLocationProvider
    {
        public DebugRuntimeFileLocationProvider(IAssemblyHelper assemblyHelper)
        {
            var debugRunPath = assemblyHelper.GetAssemblyDirectory();
            var sourcePath =
                Path.GetFullPath(PathSafe.Combine(debugRunPath, "..\\..\\..\\..\\..\\.."));

            var debugMsiPath = PathSafe.Combine(sourcePath, "build\\tmp\\bootstrapper");
            var msiFilter = Environment.Is64BitOperatingSystem ? "*_x64.msi" : "*_x86.msi";

            try
            {
                // Single fails on zero or several matching MSI files in that folder alone; either
                // case shows a message box and ends the process with exit code 1.
                MsiFilePath = Directory.EnumerateFiles(debugMsiPath, msiFilter, SearchOption.TopDirectoryOnly).Single();
            }
            catch
            {
                MessageBox.Show("Could not find MSI file in build dir: " + debugMsiPath +
                                "\nPlease run the build script first!");
                Environment.Exit(1);
            }

            var debugPackagesPath = PathSafe.Combine(sourcePath, "packages");

            PrinterHelperPath = PathSafe.Combine(debugPackagesPath, @"PrinterHelper\lib\PrinterHelper.exe");
            // The license markdown is read from the MSI build folder, not from the packages
            // folder.
            LicenseMarkdownFile = PathSafe.Combine(debugMsiPath, "license.md");
        }

        public string MsiFilePath { get; }

        public string LicenseMarkdownFile { get; }

        public string PrinterHelperPath { get; }
    }
}
