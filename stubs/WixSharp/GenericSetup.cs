// Stand-in for WixSharp.UI.GenericSetup: runs an installer package and reports its actions and progress.
// The stand-in package is a text file of Name=Value lines: ProductName, ProductVersion, ProductCode, UpgradeCode,
// Files (names of the files it installs, separated by ";") and ScheduleReboot=1 for a package whose install needs a
// restart. Properties given to StartInstall (Name="Value", as on the msiexec command line) come on top. The install
// writes the files (empty) into INSTALLDIR, replaces older products of the same upgrade code and records the product
// in the stand-in product database (see ProductDatabase). MsiErrorCode is then set as msiexec sets it: 0, 3010 (a
// restart is needed; the setup suppresses restarts) or 1603 (an action failed, e.g. a file could not be written).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Deployment.WindowsInstaller;
using WixSharp.CommonTasks;

namespace WixSharp.UI
{
    public class GenericSetup
    {
        private static readonly string[] Actions = { "InstallValidate", "RemoveExistingProducts", "InstallFiles", "RegisterProduct", "InstallFinalize" };
        private readonly Dictionary<string, string> _package;

        public GenericSetup(string msiFile, bool enableLogging = true)
        {
            _package = File.ReadAllLines(msiFile)
                .Where(line => line.Contains("="))
                .Select(line => line.Split(new[] { '=' }, 2))
                .ToDictionary(p => p[0].Trim(), p => p[1].Trim());
            ProductName = Property(_package, "ProductName");
            ProductVersion = Property(_package, "ProductVersion");
            IsCurrentlyInstalled = AppSearch.GetProductName(Property(_package, "ProductCode")) != null;
            if (enableLogging)
                LogFile = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(msiFile) + ".log");
        }

        public event EventHandler ActionStarted;

        public event EventHandler ProgressChanged;

        public event Action SetupComplete;

        public bool IsCurrentlyInstalled { get; set; }

        public string CurrentActionName { get; private set; }

        public int ProgressCurrentPosition { get; private set; }

        public int ProgressTotal { get; private set; }

        public string ProductName { get; }

        public string ProductVersion { get; }

        public string LogFile { get; }

        public int MsiErrorCode { get; private set; }

        /// <summary>Starts the install in the background with a new log; SetupComplete tells when it has ended.</summary>
        public void StartInstall(string msiParams = null)
        {
            if (LogFile != null)
                File.Delete(LogFile);
            Task.Run(() =>
            {
                MsiErrorCode = Install(msiParams ?? "");
                Log("MainEngineThread is returning " + MsiErrorCode);
                SetupComplete?.Invoke();
            });
        }

        private int Install(string msiParams)
        {
            var properties = new Dictionary<string, string>(_package);
            foreach (Match match in Regex.Matches(msiParams, "(\\w+)=\"((?:[^\"]|\"\")*)\""))
                properties[match.Groups[1].Value] = match.Groups[2].Value.Replace("\"\"", "\"");

            var productName = Property(properties, "ProductName");
            var productCode = Property(properties, "ProductCode");
            var upgradeCode = Property(properties, "UpgradeCode");
            Log("Command line: " + msiParams);
            ProgressTotal = Actions.Length;
            try
            {
                for (var i = 0; i < Actions.Length; i++)
                {
                    CurrentActionName = Actions[i];
                    Log("Action start: " + CurrentActionName);
                    ActionStarted?.Invoke(this, EventArgs.Empty);

                    if (CurrentActionName == "RemoveExistingProducts")
                        foreach (var older in AppSearch.GetRelatedProducts(upgradeCode).Where(p => p != productCode))
                            ProductDatabase.RecordRemoved(older);
                    if (CurrentActionName == "InstallFiles")
                        InstallFiles(Property(properties, "INSTALLDIR"), Property(properties, "Files"));
                    if (CurrentActionName == "RegisterProduct")
                        ProductDatabase.RecordInstalled(productCode, productName, ProductVersion, upgradeCode);

                    ProgressCurrentPosition = i + 1;
                    ProgressChanged?.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                Log("Error in action " + CurrentActionName + ": " + ex.Message);
                Log("Product: " + productName + " -- Installation failed.");
                return 1603;
            }

            IsCurrentlyInstalled = true;
            Log("Product: " + productName + " -- Installation completed successfully.");
            return Property(properties, "ScheduleReboot") == "1" ? 3010 : 0;
        }

        private static void InstallFiles(string installDir, string files)
        {
            Directory.CreateDirectory(installDir);
            foreach (var file in files.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                File.WriteAllText(Path.Combine(installDir, file), "");
        }

        private static string Property(Dictionary<string, string> properties, string name)
        {
            return properties.TryGetValue(name, out var value) ? value : "";
        }

        private void Log(string line)
        {
            if (LogFile != null)
                File.AppendAllText(LogFile, line + Environment.NewLine);
        }
    }
}
