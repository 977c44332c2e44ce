using Moq;
using NUnit.Framework;
using SystemInterface.Microsoft.Win32;
using taldario.PDFCreator.Setup.Shared.Helper;

namespace taldario.PDFCreator.Setup.Shared.Tests
{
    [TestFixture]
    public class PDFCreatorRegistryHelperTest
    {
        private const string ProgramKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\taldario\PDFCreator";
        private const string EditionKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\taldario\PDFCreatorProfessional";

        private Mock<IRegistry> _registry;

        private PDFCreatorRegistryHelper Helper => new PDFCreatorRegistryHelper(_registry.Object, new ProfessionalEditionProperties());

        [SetUp]
        public void SetUp()
        {
            _registry = new Mock<IRegistry>();
        }

        [TestCase("spring", 1)]
        [TestCase("", 0)]
        public void Campaign_IsWrittenUnderTheEditionsKey_OnlyWhenThereIsOne(string campaign, int writes)
        {
            Helper.WriteCampaignIfNotEmpty(campaign);

            _registry.Verify(r => r.SetValue(EditionKey, "Campaign", campaign), Times.Exactly(writes));
            _registry.Verify(r => r.SetValue(It.IsAny<string>(), It.IsAny<string>(), It.IsAny<object>()), Times.Exactly(writes));
        }

        [TestCase("https://ils.example", "https://ils.example")]
        [TestCase(null, "")]
        public void InternalLicenseServer_IsEmptyWhenNoneIsSet(object stored, string expected)
        {
            _registry.Setup(r => r.GetValue(ProgramKey, "InternalLicenseServerUrl", "")).Returns(stored);

            Assert.AreEqual(expected, Helper.GetInternalLicenseServerUrl());
        }
    }
}
