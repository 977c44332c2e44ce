using NUnit.Framework;
using taldario.PDFCreator.Setup.Shared.Helper;

namespace taldario.PDFCreator.Setup.Shared.Tests
{
    [TestFixture]
    public class TrialExpirationHelperTest
    {
        [TestCase("", false)]
        [TestCase("2999-12-31", false)]
        [TestCase("2000-01-01", true)]
        [TestCase("not a date", true)]
        public void Trial_ExpiresOnItsDate_AndAnUnreadableDateCountsAsExpired(string trialExpireDate, bool expired)
        {
            Assert.AreEqual(expired, new TrialExpirationHelper().HasTrialExpired(trialExpireDate));
        }
    }
}
