using taldario.PDFCreator.Setup.Shared.Interfaces;
using NLog;
using System.Linq;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// What every install-check metric holds whatever setup builds it: the machine it runs on, the product
    /// and whether the environment blocks the edition.
    /// </summary>
    public abstract class InstallCheckMetricBuilderBase
    {
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private readonly IMachineInfoHelper _machineInfoHelper;
        private readonly IDomainDetector _domainDetector;
        private readonly ITerminalServerDetection _terminalServerDetection;
        private readonly IArchitectureHelper _architectureHelper;
        private readonly IInstallIdGenerator _installIdGenerator;
        private readonly IBlockedInEnvironmentHelper _blockedInEnvironmentHelper;

        protected InstallCheckMetricBuilderBase(IMachineInfoHelper machineInfoHelper, IDomainDetector domainDetector,
            ITerminalServerDetection terminalServerDetection, IArchitectureHelper architectureHelper,
            IInstallIdGenerator installIdGenerator, IBlockedInEnvironmentHelper blockedInEnvironmentHelper)
        {
            _machineInfoHelper = machineInfoHelper;
            _domainDetector = domainDetector;
            _terminalServerDetection = terminalServerDetection;
            _architectureHelper = architectureHelper;
            _installIdGenerator = installIdGenerator;
            _blockedInEnvironmentHelper = blockedInEnvironmentHelper;
        }

        protected InstallCheckMetric BuildInstallCheckMetricBase()
        {
            return new InstallCheckMetric
            {
                InstallId = _installIdGenerator.GenerateInstallId(),
                OperatingSystem = _machineInfoHelper.GetOperatingSystem(),
                Architecture = _architectureHelper.GetArchitecture(),
                IsDomainMember = _domainDetector.IsDomainMember(),
                IsTerminalServer = _terminalServerDetection.IsTerminalServer()
            };
        }

        /// <summary>
        /// The product name of the edition with this install-check product id, or "Unknown".
        /// </summary>
        protected string BaseGetProductString(int installCheckProductId)
        {
            return PDFCreatorEdition.KnownEditions.FirstOrDefault(e => e.InstallCheckProductID == installCheckProductId)?.ProductName ?? "Unknown";
        }

        protected void ConsiderBlockedEnvironmentConditions(Edition edition, InstallCheckMetric installCheckMetric)
        {
            installCheckMetric.BlockedReason = _blockedInEnvironmentHelper.GetBlockedStatus(edition);
        }

        protected void LogInstallCheckMetric(InstallCheckMetric installCheckMetric)
        {
            Logger.Info("InstallCheckMetric: " + installCheckMetric.ToJson());
        }
    }
}
