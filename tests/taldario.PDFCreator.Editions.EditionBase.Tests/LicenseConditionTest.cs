using System;
using Microsoft.Win32;
using NUnit.Framework;
using taldario.LicenseValidator.Bootstrapping;
using taldario.LicenseValidator.Data;
using taldario.LicenseValidator.Interface.Data;
using taldario.PDFCreator.Core.Services.Licensing;
using taldario.PDFCreator.Core.Startup.StartConditions;
using taldario.PDFCreator.UI.Interactions;

namespace taldario.PDFCreator.Editions.EditionBase.Tests
{
    [TestFixture]
    public class LicenseConditionTest
    {
        private readonly string _registryPath = @"Software\taldario\Tests\" + Guid.NewGuid();

        [TearDown]
        public void TearDown()
        {
            Registry.CurrentUser.DeleteSubKeyTree(_registryPath, false);
        }

        // The licence checker as the Terminal Server bootstrapper builds it, on a registry key of its own.
        private LicenseCondition BuildLicenseCondition()
        {
            var configuration = new LicenseConfigurationBuilder().BuildLicenseCheckerConfiguration(Products.PdfCreatorTerminalServer,
                taldario.LicenseValidator.Data.RegistryHive.CurrentUser, new InstallationPathProvider(_registryPath), true);
            return new LicenseCondition(new TerminalServerLicenseChecker(LicenseCheckerFactory.BuildLicenseChecker(configuration)));
        }

        [TestCase(null, LicenseError.NoActivation)]
        [TestCase("SAVED-LICENSE-KEY", LicenseError.ActivationRefused)]
        public void Check_WithoutValidLicence_FailsWithLicenseInvalidInteraction(string savedLicenseKey, LicenseError expectedError)
        {
            if (savedLicenseKey != null)
                Registry.CurrentUser.CreateSubKey(_registryPath).SetValue("License", savedLicenseKey);

            var result = BuildLicenseCondition().Check();

            Assert.That(result.IsSuccessful, Is.False);
            Assert.That(result.Interaction, Is.TypeOf<LicenseInvalidInteraction>());
            Assert.That(((LicenseInvalidInteraction)result.Interaction).Message, Does.EndWith(expectedError.ToString()));
        }
    }
}
