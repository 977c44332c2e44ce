using NUnit.Framework;
using taldario.PDFCreator.Setup.Shared.Helper;

namespace taldario.PDFCreator.Setup.Shared.Tests
{
    [TestFixture]
    public class TrialExpirationHelperTest
    {
        [TestCase("", false)]
        [TestCase("not a date", true)]
        public void Trial_WithoutADate_NeverExpires_AndAnUnreadableDateCountsAsExpired(string trialExpireDate, bool expired)
        {
            Assert.AreEqual(expired, new TrialExpirationHelper().HasTrialExpired(trialExpireDate));
        }
    }
}
