using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Utilities.WindowsApi;
using SystemInterface.Microsoft.Win32;
using SystemWrapper.Microsoft.Win32;

namespace WixSharpHelpers.WindowsInstallerSession
{
    public class WixInstallCheckRunner : InstallCheckRunnerBase, IWixInstallCheckRunner
    {
        private readonly IRegistry _registry;
        private readonly IWixInstallCheckMetricBuilder _wixInstallCheckMetricBuilder;

        public WixInstallCheckRunner() : this(
            new RegistryWrap(),
            new WixInstallCheckMetricBuilder(new MachineInfoHelper(), new DomainDetector(), new TerminalServerDetection(new Kernel32Wrapper()), new ArchitectureHelper(), new InstallIdGenerator(), new BlockedInEnvironmentHelper(new TerminalServerDetection(new Kernel32Wrapper()), new DomainDetector())),
            new AvqInstallCheckSender(),
            new BeaconInstallCheckSender(new BeaconWebRequestSender(new SecurityProtocolHelper())))
        {
        }

        public WixInstallCheckRunner(
            IRegistry registry,
            IWixInstallCheckMetricBuilder wixInstallCheckMetricBuilder,
            IInstallCheckSender installCheckSender,
            IBeaconInstallCheckSender beaconInstallCheckSender)
            : base(installCheckSender, beaconInstallCheckSender)
        {
            _registry = registry;
            _wixInstallCheckMetricBuilder = wixInstallCheckMetricBuilder;
        }

        public bool Run(ISessionWrapper sessionWrapper, ExitStatus exitStatus = ExitStatus.Success,
            ExitReason exitReason = ExitReason.Invalid)
        {
            var session = new SessionPropertiesWrapper(sessionWrapper);
            var editionProperties = EditionHelper.GetEditionProperties(session.ProductName);
            var pdfCreatorRegistryHelper = new PDFCreatorRegistryHelper(_registry, editionProperties);
            var proxySettings = session.ProxySettings;

            var logger = SessionLoggingHelper.ConfigureLogger(sessionWrapper.Session, "Run");
            return DoRunInstallCheck(pdfCreatorRegistryHelper, campaign => _wixInstallCheckMetricBuilder.Build(sessionWrapper, editionProperties, campaign, exitStatus, exitReason), proxySettings, editionProperties, logger);
        }
    }
}
