using NUnit.Framework;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Translations;

namespace taldario.PDFCreator.Setup.Shared.Tests
{
    [TestFixture]
    public class LicenseStatusTest
    {
        // The silent install's licence check: activate the key for the edition, then judge the outcome.
        [TestCase("", nameof(ActivationTranslation.PleaseEnterLicenseKey))]
        [TestCase("ABCDE-12345", nameof(ActivationTranslation.InvalidLicenseKeySyntax))]
        [TestCase("ABCDE-12345-ABCDE-12345-ABCDE-1234$", nameof(ActivationTranslation.InvalidLicenseKeySyntax))]
        [TestCase(" abcde-12345-abcde-12345-abcde-12345 ", nameof(ActivationTranslation.LicenseKeyRefused))]
        public void LicenceCheck_WithoutAGrantedActivation_IsInvalid_AndSaysWhy(string licenseKey, string expectedText)
        {
            var edition = new ProfessionalEditionProperties();
            var translation = new ActivationTranslation();
            var checker = new LicenseCheckerBuilder(edition).GetLicenseChecker(new ProxySettings(), "");

            var status = new LicenseStatusHelper(edition).DetermineLicenseStatus(checker.ActivateWithoutSaving(licenseKey), translation);

            Assert.IsFalse(status.LicenseIsValid);
            Assert.AreEqual(typeof(ActivationTranslation).GetProperty(expectedText).GetValue(translation), status.StatusString);
        }

    }
}
