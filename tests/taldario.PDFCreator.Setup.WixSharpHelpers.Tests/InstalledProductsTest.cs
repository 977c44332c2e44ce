using System;
using System.Linq;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Win32;
using NUnit.Framework;
using taldario.PDFCreator.Setup.Shared.Helper;

namespace WixSharpHelpers.Tests
{
    [TestFixture]
    public class InstalledProductsTest
    {
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";
        private readonly Guid _upgradeCode = Guid.NewGuid();
        private readonly string _productCode = Guid.NewGuid().ToString("B").ToUpper();
        private readonly string _innoAppId = Guid.NewGuid().ToString("B");

        [SetUp]
        public void SetUp()
        {
            ProductDatabase.RecordInstalled(_productCode, "Some Product", "1.2.3.4", _upgradeCode.ToString("B").ToUpper());
            using (var key = Registry.LocalMachine.CreateSubKey(UninstallKey + _innoAppId + "_is1"))
                key.SetValue("DisplayName", "Old Program 2.0");
        }

        [TearDown]
        public void TearDown()
        {
            ProductDatabase.RecordRemoved(_productCode);
            Registry.LocalMachine.DeleteSubKeyTree(UninstallKey + _innoAppId + "_is1", false);
        }

        [Test]
        public void MsiHelper_FindsProductByUpgradeCode()
        {
            var msiHelper = new MsiHelper(new AppSearchWrapper());

            Assert.AreEqual(new Version(1, 2, 3, 4), msiHelper.GetInstalledVersion(_upgradeCode));
            Assert.AreEqual(_productCode, msiHelper.GetProductCodeFromUpgradeCode(_upgradeCode));
            Assert.AreEqual("Some Product 1.2.3.4", msiHelper.GetInstalledProductName(_productCode, true));
            Assert.IsTrue(msiHelper.IsVersionInstalled(_upgradeCode, new Version(1, 2, 3, 4)));
            Assert.IsFalse(msiHelper.IsVersionInstalled(_upgradeCode, new Version(1, 2, 3, 5)));
            Assert.IsTrue(msiHelper.IsProductInstalled(_upgradeCode));
        }

        [Test]
        public void MsiHelper_ProductNotInstalled()
        {
            var msiHelper = new MsiHelper(new AppSearchWrapper());

            Assert.AreEqual("", msiHelper.GetProductCodeFromUpgradeCode(Guid.NewGuid()));
            Assert.IsFalse(msiHelper.IsProductInstalled(Guid.NewGuid()));
            Assert.IsFalse(msiHelper.IsVersionInstalled(Guid.NewGuid(), new Version(1, 2, 3, 4)));
        }

        [Test]
        public void InstalledProgramsHelper_ListsOnlyInstalledPrograms()
        {
            var helper = new InstalledProgramsHelper();

            CollectionAssert.AreEqual(new[] { "Some Product" }, helper.GetInstalledMsiPrograms(new[] { Guid.NewGuid(), _upgradeCode }, false));
            CollectionAssert.AreEqual(new[] { "Old Program 2.0" }, helper.GetInstalledInnoSetupPrograms(new[] { Guid.NewGuid().ToString("B"), _innoAppId }));
            Assert.IsFalse(new InnoSetupHelper().IsProductInstalled(Guid.NewGuid().ToString("B")));
        }
    }
}
