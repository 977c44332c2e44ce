using Moq;
using NUnit.Framework;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Interfaces;

namespace taldario.PDFCreator.Setup.Shared.Tests
{
    [TestFixture]
    public class BlockedInEnvironmentHelperTest
    {
        [TestCase(Edition.PDFCreator, true, false, false, BlockedReason.FreeOnTerminalServer)]
        [TestCase(Edition.PDFCreator, false, true, true, BlockedReason.FreeOnEms)]
        [TestCase(Edition.PDFCreator, false, false, true, BlockedReason.FreeInBusinessOnly)]
        [TestCase(Edition.Professional, false, true, true, BlockedReason.NoBlock)]
        [TestCase(Edition.TerminalServer, true, true, true, BlockedReason.NoBlock)]
        [TestCase(Edition.PDFCreator, false, false, false, BlockedReason.NoBlock)]
        public void BlockedReason_FollowsTheEditionAndTheMachine(Edition edition, bool terminalServer, bool multiSession, bool domain, BlockedReason expected)
        {
            var detection = Mock.Of<ITerminalServerDetection>(t => t.IsTerminalServer() == terminalServer && t.IsMultiSessionWindows() == multiSession);
            var helper = new BlockedInEnvironmentHelper(detection, Mock.Of<IDomainDetector>(d => d.IsDomainMember() == domain));

            Assert.AreEqual(expected, helper.GetBlockedStatus(edition));
        }
    }
}
