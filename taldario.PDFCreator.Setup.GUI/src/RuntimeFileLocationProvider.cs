/*
 * Finds installer files in the folder of the running assembly. The MSI is chosen by operating
 * system bitness. On a 32-bit system with no x86 MSI present, that MSI is rebuilt by applying a
 * .delta patch to the x64 MSI with Octodiff.exe from the same folder. The lookup and any rebuild
 * run again on every read of MsiFilePath.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using taldario.PDFCreator.Setup.Shared.Helper;
using SystemInterface.IO;

namespace taldario.PDFCreator.Setup.GUI
{
    public class RuntimeFileLocationProvider : IRuntimeFileLocationProvider
    {
        public RuntimeFileLocationProvider(IAssemblyHelper assemblyHelper)
        {
            RuntimePath = assemblyHelper.GetAssemblyDirectory();
        }

        private string RuntimePath { get; }
        public string PrinterHelperPath => PathSafe.Combine(RuntimePath, "PrinterHelper.exe");
        public string LicenseMarkdownFile => PathSafe.Combine(RuntimePath, "license.md");

        public string MsiFilePath
        {
            get
            {
                // Single throws unless exactly one x64 MSI exists anywhere under the folder tree;
                // it is required even on 32-bit systems because it is the source of the patch.
                var msix64 = Directory.EnumerateFiles(RuntimePath, "*_x64.msi", SearchOption.AllDirectories).Single();

                var x86MsiPath = Directory.EnumerateFiles(RuntimePath, "*_x86.msi", SearchOption.AllDirectories)
                    .FirstOrDefault();

                // When no x86 MSI exists, its name is derived from the x64 name, for example
                // Setup_x64.msi becomes Setup_x86.msi; this is also the patch target, and the
                // delta file is that path plus ".delta".
                x86MsiPath ??= msix64.Replace("_x64.msi", "_x86.msi");

                var msiPath = Environment.Is64BitOperatingSystem ? msix64 : x86MsiPath;

                //Do not unpack delta file if the x86 msi is not needed or already exists
                if (Environment.Is64BitOperatingSystem || File.Exists(msiPath))
                    return msiPath;

                // Extract required x86 file from delta file
                var msiDeltaPath = x86MsiPath + ".delta";
                UnpackDelta(msiDeltaPath, msix64, x86MsiPath);

                return x86MsiPath;
            }
        }

        private void UnpackDelta(string deltaFile, string sourceFile, string targetFile)
        {
            using var process = new Process();
            process.StartInfo.FileName = PathSafe.Combine(RuntimePath, "Octodiff.exe");
            process.StartInfo.Arguments = $"patch \"{sourceFile}\" \"{deltaFile}\" \"{targetFile}\"";
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

            process.Start();
            // Blocks until the tool exits; a nonzero exit code throws, so no path to a missing or
            // partial MSI is returned.
            process.WaitForExit();

            if (process.ExitCode != 0)
                throw new Exception("Could not extract the x86 MSI file!");
        }
    }
}
