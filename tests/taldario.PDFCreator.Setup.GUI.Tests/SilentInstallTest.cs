using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using NUnit.Framework;
using taldario.PDFCreator.Setup.Shared;
using WixSharp.CommonTasks;

namespace taldario.PDFCreator.Setup.GUI.Tests
{
    [TestFixture]
    public class SilentInstallTest
    {
        private const string ProgramKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\taldario\PDFCreator";
        private SilentSetup _setup;

        [SetUp]
        public void SetUp()
        {
            _setup = new SilentSetup();
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(_setup.Dir, true);
        }

        private ExitReason Run(string packageLines, params string[] args)
        {
            return _setup.Run(packageLines, new[] { "/VerySilent", "/Dir=" + _setup.InstallDir }.Concat(args).ToArray());
        }

        // The package runs; its exit code decides; the setup's log with the package's log goes to the
        // install folder (or the temp folder on failure) and the install check reports the outcome.
        [TestCase("", false, ExitReason.None, 0, "Installation completed successfully")]
        [TestCase("ScheduleReboot=1", false, ExitReason.None, 3010, "Installation completed successfully")]
        [TestCase("", true, ExitReason.ExecuteMsi, 1603, "Installation failed")]
        public void VerySilentInstall_EndsWithThePackagesOutcome_AndKeepsTheLog(string packageLines, bool fileBlocked, ExitReason expected, int exitCode, string logLine)
        {
            if (fileBlocked)
                Directory.CreateDirectory(Path.Combine(_setup.InstallDir, "PDFCreator.exe"));

            var exitReason = Run(packageLines, "/DeferLicenseCheck");

            Assert.AreEqual(expected, exitReason);
            Assert.AreEqual(exitCode, _setup.Status.Status.MsiExitCode);
            Assert.AreEqual(!fileBlocked, AppSearch.GetProductName(SilentSetup.ProductCode) != null);
            var log = Path.Combine(fileBlocked ? Path.GetTempPath() : _setup.InstallDir, "PDFCreator-Setup.log");
            StringAssert.Contains(logLine, File.ReadAllText(log));
            Assert.AreEqual(expected, _setup.Metrics.Single().ExitReason);
            Assert.IsFalse(_setup.Metrics.Single().IsUpdate);
        }

        [TestCase("/LicenseKey=ABCDE-12345-ABCDE-12345-ABCDE-12345", "", ExitReason.FailedLicenseCheck)]
        [TestCase("/DeferLicenseCheck", "/LicenseKey=ABCDE-12345", ExitReason.FailedLicenseCheck)]
        [TestCase("/DeferLicenseCheck", "/Dir={file}/Sub", ExitReason.BlockedInstallationDirectoryAccess)]
        [TestCase("/DeferLicenseCheck", "/ServiceUsername=.\\Printing", ExitReason.FailedServiceLogonCheck)]
        public void VerySilentInstall_StopsBeforeThePackage_WhenACheckFails(string firstSwitch, string secondSwitch, ExitReason expected)
        {
            _setup.CanLogon = false;

            var exitReason = Run("", firstSwitch, secondSwitch.Replace("{file}", Path.Combine(_setup.Dir, "PrinterHelper.exe")));

            Assert.AreEqual(expected, exitReason);
            Assert.AreEqual(expected, _setup.Status.Status.ExitReason);
            Assert.IsNull(AppSearch.GetProductName(SilentSetup.ProductCode));
            Assert.IsNull(Registry.GetValue(ProgramKey, "License", null));
        }

        // The setup stops at the first launch condition that fails, before the licence check and the package.
        [TestCase("6.0.0.0", false, ExitReason.HigherVersionInstalled)]
        [TestCase("5.3.0.100", true, ExitReason.IncompatibleProgramInstalled)]
        [TestCase("6.0.0.0", true, ExitReason.HigherVersionInstalled)]
        public void LaunchConditions_StopTheSetupAtTheFirstThatFails(string installedVersion, bool serverInstalled, ExitReason expected)
        {
            ProductDatabase.RecordInstalled("{99999999-2222-3333-4444-555555555555}", _setup.ProductName, installedVersion, _setup.UpgradeCode);
            if (serverInstalled)
                ProductDatabase.RecordInstalled("{88888888-2222-3333-4444-555555555555}", "PDFCreator Server", "5.0.0.0", SilentSetup.ServerUpgradeCode);

            Assert.AreEqual(expected, Run("", "/DeferLicenseCheck"));
            Assert.IsNull(AppSearch.GetProductName(SilentSetup.ProductCode));
            Assert.AreEqual(expected, _setup.Metrics.Single().ExitReason);
        }

        [TestCase(true, false, Architecture.X64, true, ExitReason.CustomNotAllowedOnTerminalServer)]
        [TestCase(false, true, Architecture.X64, true, ExitReason.CustomNotAllowedOnEms)]
        [TestCase(true, true, Architecture.X64, false, ExitReason.None)]
        [TestCase(false, false, Architecture.Arm64, false, ExitReason.ArchitectureNotSupported)]
        public void LaunchConditions_CheckTheMachine(bool terminalServer, bool multiSession, Architecture architecture, bool custom, ExitReason expected)
        {
            Directory.Delete(_setup.Dir, true);
            _setup = new SilentSetup(custom ? new CustomEditionProperties() : null)
                { TerminalServer = terminalServer, MultiSession = multiSession, OsArchitecture = architecture };

            Assert.AreEqual(expected, Run("", "/DeferLicenseCheck"));
        }

        [Test]
        public void DeferredLicenseCheck_WithAGoodKey_SavesKeyAndTime_AndInstalls_InTheGivenLanguage()
        {
            var exitReason = Run("", "/DeferLicenseCheck", "/LicenseKey=ABCDE-12345-ABCDE-12345-ABCDE-12345", "/Lang=de");

            Assert.AreEqual(ExitReason.None, exitReason);
            Assert.AreEqual("ABCDE12345ABCDE12345ABCDE12345", Registry.GetValue(ProgramKey, "License", null));
            Assert.IsNotNull(Registry.GetValue(ProgramKey, "LicenseCheckDeferredAt", null));
            Assert.AreEqual("de", Registry.GetValue(ProgramKey, "SetupLanguage", null));
        }

        // The same edition in this version is removed keeping its licence; another edition under this upgrade code, of
        // an older version, is removed too.
        [TestCase(null, "5.3.0.100", "msiexec.exe DONTREVOKELICENSE=1 /qn /x")]
        [TestCase("PDFCreator", "5.0.0.0", "msiexec.exe /qn /x")]
        public void Install_RemovesTheInstalledVersionFirst_AndAddsTheLostPrintersAgain(string installedName, string installedVersion, string uninstall)
        {
            const string oldProduct = "{99999999-2222-3333-4444-555555555555}";
            ProductDatabase.RecordInstalled(oldProduct, installedName ?? _setup.ProductName, installedVersion, _setup.UpgradeCode);
            _setup.Printers.AddRange(new[] { "PDFCreator", "Invoices" });

            var exitReason = Run("", "/DeferLicenseCheck");

            Assert.AreEqual(ExitReason.None, exitReason);
            Assert.IsNull(AppSearch.GetProductName(oldProduct));
            Assert.IsNotNull(AppSearch.GetProductName(SilentSetup.ProductCode));
            Assert.That(_setup.Started, Has.Some.StartsWith(uninstall + oldProduct));
            Assert.That(_setup.Printers, Is.EquivalentTo(new[] { "PDFCreator", "Invoices" }));
            Assert.IsTrue(_setup.Metrics.Single().IsUpdate);
        }

        // A licensed edition offers the editor: it is fetched from the business download address and installed, or only
        // copied into the install folder when /Components= leaves it out.
        [TestCase("", true)]
        [TestCase("/Components=HOTFOLDER", false)]
        public void Install_OfALicensedEdition_GetsTheEditorFromTheBusinessAddress(string components, bool installed)
        {
            Assert.AreEqual(ExitReason.None, Run("", "/DeferLicenseCheck", components));

            StringAssert.Contains("E9695986-CD33-4ADF-B2A5-56047E6486FA", _setup.Downloads.Single());
            Assert.AreEqual(installed, _setup.Started.Any(s => s.StartsWith("PdfArchitectInstaller.exe /quiet")));
            Assert.IsTrue(File.Exists(Path.Combine(_setup.InstallDir, "PDF Architect", "PdfArchitectInstaller.exe")));
            Assert.AreEqual(!installed, _setup.Metrics.Single().PdfArchitectUnselected);
        }
    }
}
