using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using Moq;
using SimpleInjector;
using SystemInterface.Diagnostics;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Interfaces;
using WixSharpHelpers;

namespace taldario.PDFCreator.Setup.GUI.Tests
{
    /// <summary>
    /// The setup as the program joins it (its container, verified), for one run. Faked are only the host's parts: the
    /// processes it starts (msiexec removes the product and its printers, PrinterHelper adds printers), the printers it
    /// finds, the service account logon, the install-check service, the terminal server, the processor, the wizard and
    /// the editor's download (a file large enough to pass for its installer, in the test's folder).
    /// The installer package is the stand-in package in a temp folder and names the edition.
    /// </summary>
    internal class SilentSetup
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "setup-test-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Started = new List<string>();
        public readonly List<string> Printers = new List<string>();
        public readonly List<InstallCheckMetric> Metrics = new List<InstallCheckMetric>();
        public readonly List<string> Downloads = new List<string>();
        public readonly IEditionProperties Edition;
        public bool CanLogon = true;
        public bool TerminalServer, MultiSession;
        public Architecture OsArchitecture = Architecture.X64;
        private Container _container;

        public SilentSetup(IEditionProperties edition = null)
        {
            Edition = edition ?? new ProfessionalEditionProperties();
            Directory.CreateDirectory(Dir);
            File.WriteAllText(Path.Combine(Dir, "PrinterHelper.exe"), "");
            foreach (var upgradeCode in new[] { UpgradeCode, ServerUpgradeCode })
            foreach (var product in WixSharp.CommonTasks.AppSearch.GetRelatedProducts(upgradeCode))
                ProductDatabase.RecordRemoved(product);
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\taldario\PDFCreator", false);
        }

        public string InstallDir => Path.Combine(Dir, "PDFCreator");

        public string UpgradeCode => Edition.MsiUpgradeCodeGuid.ToString("B");

        public static string ServerUpgradeCode => new ServerEditionProperties().MsiUpgradeCodeGuid.ToString("B");

        public const string ProductCode = "{11111111-2222-3333-4444-555555555555}";

        public string ProductName => PDFCreatorEdition.GetFullEditionName(Edition.PDFCreatorEdition);

        public ISetupStatusProvider Status => _container.GetInstance<ISetupStatusProvider>();

        /// <summary>Runs the setup with the package (its usual lines plus the given ones) and the command line.</summary>
        public ExitReason Run(string packageLines, params string[] args)
        {
            var package = Path.Combine(Dir, "PDFCreator.msi");
            File.WriteAllText(package, $"ProductName={ProductName}\nProductVersion=5.3.0.100\nProductCode={ProductCode}\n" +
                                       $"UpgradeCode={UpgradeCode}\nFiles=PDFCreator.exe\n{packageLines}");
            _container = new Container();
            SetupBootstrapper.RegisterSetup(_container, Mock.Of<IRuntimeFileLocationProvider>(f => f.MsiFilePath == package && f.PrinterHelperPath == Path.Combine(Dir, "PrinterHelper.exe")));
            _container.Options.AllowOverridingRegistrations = true;
            var processes = new Mock<IProcessStarter>();
            processes.Setup(p => p.StartWithSameElevation(It.IsAny<ProcessStartInfo>())).Returns((ProcessStartInfo psi) => Start(psi));
            _container.RegisterInstance(processes.Object);
            var printers = new Mock<IPrinterHelper>();
            printers.Setup(h => h.GetPdfCreatorPrinters()).Returns(() => Printers.ToList());
            _container.RegisterInstance(printers.Object);
            _container.RegisterInstance(Mock.Of<IServiceLogonCheckHelper>(h => h.CanLogon(It.IsAny<string>(), It.IsAny<string>()) == CanLogon));
            _container.RegisterInstance(Mock.Of<ITerminalServerDetection>(t => t.IsTerminalServer() == TerminalServer && t.IsMultiSessionWindows() == MultiSession));
            var sender = new Mock<IInstallCheckSender>();
            sender.Setup(s => s.Send(It.IsAny<InstallCheckMetric>(), It.IsAny<ProxySettings>())).Callback((InstallCheckMetric m, ProxySettings p) => Metrics.Add(m)).Returns(true);
            _container.RegisterInstance(sender.Object);
            _container.RegisterInstance(Mock.Of<IBeaconInstallCheckSender>());
            _container.RegisterInstance(Mock.Of<IMainWindowLauncher>());
            var downloader = new Mock<IDownloader>();
            downloader.Setup(d => d.DownloadFileToDirectoryAsync(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<string>(), It.IsAny<CancellationToken>()))
                .Returns((string url, string fileName, string directory, CancellationToken token) => Task.FromResult(Download(url, fileName)));
            _container.RegisterInstance(downloader.Object);
            _container.RegisterInstance<Func<Architecture>>(() => OsArchitecture);
            _container.Verify();
            return _container.GetInstance<SetupWorkflow>().Run(args);
        }

        private string Download(string url, string fileName)
        {
            Downloads.Add(url);
            var file = Path.Combine(Dir, fileName);
            File.WriteAllBytes(file, new byte[200000]);
            return file;
        }

        private IProcess Start(ProcessStartInfo psi)
        {
            Started.Add(Path.GetFileName(psi.FileName) + " " + psi.Arguments);
            var productCode = Regex.Match(psi.Arguments, "/x(\\{.*\\})");
            if (productCode.Success)
            {
                ProductDatabase.RecordRemoved(productCode.Groups[1].Value);
                Printers.Clear();
            }

            var printer = Regex.Match(psi.Arguments, "^(addprinter|installprinter) -name=(\\w+)");
            if (printer.Success && !Printers.Contains(printer.Groups[2].Value))
                Printers.Add(printer.Groups[2].Value);
            return Mock.Of<IProcess>(p => p.ExitCode == 0);
        }
    }
}
