using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using Moq;
using SystemInterface.Diagnostics;
using SystemWrapper.IO;
using SystemWrapper.Microsoft.Win32;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.LaunchConditions;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Interfaces;
using Translatable;
using WixSharp.UI;
using WixSharpHelpers;

namespace taldario.PDFCreator.Setup.GUI.Tests
{
    /// <summary>
    /// The setup as the program joins it, for one run. Faked are only the host's parts: the processes it starts
    /// (msiexec removes the product and its printers, PrinterHelper adds printers), the printers it finds, the service
    /// account logon and the install-check service. The installer package is the stand-in package in a temp folder.
    /// </summary>
    internal class SilentSetup
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "setup-test-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Started = new List<string>();
        public readonly List<string> Printers = new List<string>();
        public readonly List<InstallCheckMetric> Metrics = new List<InstallCheckMetric>();
        public readonly SetupStatusProvider Status = new SetupStatusProvider();
        public readonly IEditionProperties Edition;
        public bool CanLogon = true;
        public bool TerminalServer, MultiSession;
        public Architecture OsArchitecture = Architecture.X64;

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

        /// <summary>Runs the setup with the package (its usual lines plus the given ones) and the command line.</summary>
        public ExitReason Run(string packageLines, params string[] args)
        {
            var package = Path.Combine(Dir, "PDFCreator.msi");
            File.WriteAllText(package, $"ProductName={ProductName}\nProductVersion=5.3.0.100\nProductCode={ProductCode}\n" +
                                       $"UpgradeCode={UpgradeCode}\nFiles=PDFCreator.exe\n{packageLines}");
            var processes = new Mock<IProcessStarter>();
            processes.Setup(p => p.StartWithSameElevation(It.IsAny<ProcessStartInfo>())).Returns((ProcessStartInfo psi) => Start(psi));
            var printers = new Mock<IPrinterHelper>();
            printers.Setup(h => h.GetPdfCreatorPrinters()).Returns(() => Printers.ToList());
            var printerHelper = printers.Object;
            var files = Mock.Of<IRuntimeFileLocationProvider>(f => f.MsiFilePath == package && f.PrinterHelperPath == Path.Combine(Dir, "PrinterHelper.exe"));
            var registry = new RegistryWrap();
            var translationFactory = new TranslationFactory();
            var userInputHelper = new UserInputHelper(Edition, new PdfArchitectHelper(), new DefaultInstallPathProvider(Edition), registry);

            var setupRunner = new SetupRunner(new SetupParamsHelper(), new InnoSetupHelper(), printerHelper,
                new PrinterInstaller(files, Edition, processes.Object, printerHelper, new FileWrap(), new PathWrap()), new SettingsBackup(),
                Mock.Of<IPdfArchitectInstallerHelper>(), Edition, userInputHelper, translationFactory, new MsiHelper(new AppSearchWrapper()),
                new GenericSetupWrapper(new Lazy<GenericSetup>(() => new GenericSetup(package))), processes.Object, registry, new InstallProperties());
            var registryHelper = new PDFCreatorRegistryHelper(registry, Edition);
            var licenseCheckerBuilder = Edition.LicenseProduct == null ? (ILicenseCheckerBuilder)new EmptyLicenseCheckerBuilder() : new LicenseCheckerBuilder(Edition);
            var terminalServerDetection = Mock.Of<ITerminalServerDetection>(t => t.IsTerminalServer() == TerminalServer && t.IsMultiSessionWindows() == MultiSession);
            var launchConditions = new ILaunchCondition[]
            {
                new HigherVersionInstalledCondition(new MsiHelper(new AppSearchWrapper()), Edition, new CurrentVersionHelper(setupRunner), translationFactory),
                new IncompatibleProgramsInstalledCondition(new InstalledProgramsHelper(), Edition, translationFactory),
                new Machine(translationFactory, OsArchitecture),
                new CustomEditionOnTerminalServerCondition(Edition, terminalServerDetection, new UrlOpenCommand(processes.Object), translationFactory)
            };
            var verySilentInstaller = new VerySilentInstaller(licenseCheckerBuilder, new LicenseStatusHelper(Edition), setupRunner,
                new InstallDirectoryHelper(new DirectoryWrap(), Edition), Mock.Of<IServiceLogonCheckHelper>(h => h.CanLogon(It.IsAny<string>(), It.IsAny<string>()) == CanLogon),
                registryHelper, new LicenseKeySyntaxChecker(), Status);

            var sender = new Mock<IInstallCheckSender>();
            sender.Setup(s => s.Send(It.IsAny<InstallCheckMetric>(), It.IsAny<ProxySettings>())).Callback((InstallCheckMetric m, ProxySettings p) => Metrics.Add(m)).Returns(true);
            var metricBuilder = new GuiInstallCheckMetricBuilder(new MachineInfoHelper(), new DomainDetector(), terminalServerDetection, new ArchitectureHelper(),
                new InstallIdGenerator(), new CurrentVersionHelper(setupRunner), new BlockedInEnvironmentHelper(terminalServerDetection, new DomainDetector()));
            var installCheckRunner = new GuiInstallCheckRunner(Status, Edition, registryHelper, new PdfArchitectHelper(), metricBuilder, sender.Object,
                Mock.Of<IBeaconInstallCheckSender>());

            return new SetupWorkflow(launchConditions, setupRunner, userInputHelper, installCheckRunner, new CommandLineHelper(), Mock.Of<IMainWindowLauncher>(),
                verySilentInstaller, new LoggingHelper(new FileWrap()), registryHelper).Run(args);
        }

        /// <summary>The machine's processor architecture as the test sets it.</summary>
        private class Machine : ArchitectureCondition
        {
            public Machine(ITranslationFactory translationFactory, Architecture architecture) : base(translationFactory)
            {
                OsArchitecture = architecture;
            }

            protected override Architecture OsArchitecture { get; }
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
