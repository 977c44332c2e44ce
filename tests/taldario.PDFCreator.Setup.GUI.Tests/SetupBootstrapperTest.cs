using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Moq;
using NUnit.Framework;
using SimpleInjector;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using WixSharp.CommonTasks;

namespace taldario.PDFCreator.Setup.GUI.Tests
{
    [TestFixture]
    public class SetupBootstrapperTest
    {
        // J8 with the parts Main's container joins (all but the wizard's windows, which need WPF): SimpleInjector's
        // diagnostics find every part the run uses, the package beside the setup names the edition, and that licensed
        // edition's licence check stays in force. Faked are only the wizard and the install-check service.
        [TestCase("/DeferLicenseCheck", ExitReason.None)]
        [TestCase("/LicenseKey=ABCDE-12345-ABCDE-12345-ABCDE-12345", ExitReason.FailedLicenseCheck)]
        public void SilentInstall_RunsWithTheContainersParts(string licenseArgument, ExitReason expected)
        {
            var setup = new SilentSetup();
            var package = Path.Combine(setup.Dir, "PDFCreator_x64.msi");
            File.WriteAllText(package, $"ProductName={setup.ProductName}\nProductVersion=5.3.0.100\nProductCode={SilentSetup.ProductCode}\n" +
                                       $"UpgradeCode={setup.UpgradeCode}\nFiles=PDFCreator.exe");
            var metrics = new List<InstallCheckMetric>();
            var sender = new Mock<IInstallCheckSender>();
            sender.Setup(s => s.Send(It.IsAny<InstallCheckMetric>(), It.IsAny<ProxySettings>())).Callback((InstallCheckMetric m, ProxySettings p) => metrics.Add(m));

            var container = new Container();
            var printerHelper = Path.Combine(TestContext.CurrentContext.TestDirectory, "PrinterHelper.exe");
            Environment.SetEnvironmentVariable("PRINTER_STORE", Path.Combine(setup.Dir, "printers.txt"));
            SetupBootstrapper.RegisterSetup(container, Mock.Of<IRuntimeFileLocationProvider>(f => f.MsiFilePath == package && f.PrinterHelperPath == printerHelper));
            container.Options.AllowOverridingRegistrations = true;
            container.RegisterInstance(Mock.Of<IMainWindowLauncher>());
            container.RegisterInstance(sender.Object);
            container.RegisterInstance(Mock.Of<IBeaconInstallCheckSender>());
            container.Verify();

            var exitReason = container.GetInstance<SetupWorkflow>().Run(new[] { "/VerySilent", "/Dir=" + setup.InstallDir, licenseArgument });

            Assert.AreEqual(expected, exitReason);
            Assert.AreEqual(expected == ExitReason.None, AppSearch.GetProductName(SilentSetup.ProductCode) != null);
            Assert.AreEqual(expected, metrics.Single().ExitReason);
            Environment.SetEnvironmentVariable("PRINTER_STORE", null);
            Directory.Delete(setup.Dir, true);
        }
    }
}
