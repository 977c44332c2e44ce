using taldario.PDFCreator.Setup.Shared.Interfaces;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// The free edition is not for terminal servers, multi-session systems or business (domain) machines;
    /// the Professional edition (Edition.PDFCreatorAsService) is not for terminal servers either, which the Terminal
    /// Server edition is for. Other editions are never blocked.
    /// </summary>
    public class BlockedInEnvironmentHelper : IBlockedInEnvironmentHelper
    {
        private readonly ITerminalServerDetection _terminalServerDetection;
        private readonly IDomainDetector _domainDetector;

        public BlockedInEnvironmentHelper(ITerminalServerDetection terminalServerDetection, IDomainDetector domainDetector)
        {
            _terminalServerDetection = terminalServerDetection;
            _domainDetector = domainDetector;
        }

        public BlockedReason GetBlockedStatus(Edition edition)
        {
            if (edition != Edition.PDFCreator && edition != Edition.PDFCreatorAsService)
                return BlockedReason.NoBlock;

            if (_terminalServerDetection.IsTerminalServer())
                return BlockedReason.FreeOnTerminalServer;

            if (edition != Edition.PDFCreator)
                return BlockedReason.NoBlock;

            if (_terminalServerDetection.IsMultiSessionWindows())
                return BlockedReason.FreeOnEms;

            return _domainDetector.IsDomainMember() ? BlockedReason.FreeInBusinessOnly : BlockedReason.NoBlock;
        }
    }
}
