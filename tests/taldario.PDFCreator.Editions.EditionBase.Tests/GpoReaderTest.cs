using System;
using Microsoft.Win32;
using NUnit.Framework;
using taldario.PDFCreator.Core.SettingsManagement.GPO;

namespace taldario.PDFCreator.Editions.EditionBase.Tests
{
    [TestFixture]
    public class GpoReaderTest
    {
        private readonly string _policyPath = @"taldario\Tests\" + Guid.NewGuid();

        public class Policies
        {
            public string Language { get; set; }
            public bool DisableUpdates { get; set; }
            public int Copies { get; set; } = 1;
            public int NotSet { get; set; } = 7;
        }

        [TearDown]
        public void TearDown()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Policies\" + _policyPath, false);
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Policies\" + _policyPath, false);
        }

        [Test]
        public void ReadGpoSettings_SetsPropertiesFromPolicyValues_MachineWinsOverUser()
        {
            using (var user = Registry.CurrentUser.CreateSubKey(@"Software\Policies\" + _policyPath))
            {
                user.SetValue("Language", "de");
                user.SetValue("DisableUpdates", 1, RegistryValueKind.DWord);
                user.SetValue("Copies", "not a number");
            }
            using (var machine = Registry.LocalMachine.CreateSubKey(@"Software\Policies\" + _policyPath))
                machine.SetValue("Language", "fr");

            var policies = new GpoReader<Policies>(_policyPath).ReadGpoSettings(new Policies());

            Assert.That(policies.Language, Is.EqualTo("fr"));
            Assert.That(policies.DisableUpdates, Is.True);
            Assert.That(policies.Copies, Is.EqualTo(1));
            Assert.That(policies.NotSet, Is.EqualTo(7));
        }
    }
}
