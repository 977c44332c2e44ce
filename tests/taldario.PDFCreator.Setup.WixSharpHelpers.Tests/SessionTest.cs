using System;
using System.Collections.Generic;
using Microsoft.Deployment.WindowsInstaller;
using NUnit.Framework;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using WixSharpHelpers.WindowsInstallerSession;

namespace WixSharpHelpers.Tests
{
    [TestFixture]
    public class SessionTest
    {
        private static SessionWrapper MakeSession(Dictionary<string, string> properties, params FeatureInfo[] features)
        {
            return new SessionWrapper(new Session(properties, features));
        }

        [Test]
        public void SessionPropertiesWrapper_ReadsSession()
        {
            var session = MakeSession(new Dictionary<string, string>
            {
                ["ProductName"] = "PDFCreator Professional", ["PDFCREATORPRODUCTVERSION"] = "5.2.0.1234",
                ["REG_PROXYNAME"] = "proxy:3128", ["REG_PROXYUSERNAME"] = "user", ["DEFER_LICENSE_CHECK"] = "1",
                ["REG_INTERNALLICENSESERVERURL"] = "http://ils", ["WIX_UPGRADE_DETECTED"] = "{1}"
            }, new FeatureInfo("HOTFOLDER", InstallState.Local), new FeatureInfo("IMAGES2PDF", InstallState.Absent));

            var properties = new SessionPropertiesWrapper(session);

            Assert.AreEqual("PDFCreator Professional", properties.ProductName);
            Assert.IsTrue(properties.DeferLicenseCheck);
            Assert.IsFalse(properties.DeferLicensingServiceStart);
            Assert.IsTrue(properties.Update);
            CollectionAssert.AreEqual(new[] { "HOTFOLDER" }, properties.Components);
            Assert.AreEqual("proxy:3128", properties.ProxySettings.ProxyAddress);
            Assert.AreEqual("user", properties.ProxySettings.ProxyUsername);
            Assert.AreEqual("http://ils", properties.InternalLicenseServerUrl);
            Assert.AreEqual("5.2.0", new CurrentVersionHelperMsi(session).FormatWithThreeDigits());
        }

        [Test]
        public void SessionSettingsOverRegistrySettings()
        {
            var properties = new SessionPropertiesWrapper(MakeSession(new Dictionary<string, string>
            {
                ["PROXYNAME"] = "a:1", ["REG_PROXYNAME"] = "b:2", ["INTERNALLICENSESERVERURL"] = "http://a", ["REG_INTERNALLICENSESERVERURL"] = "http://b"
            }));

            Assert.AreEqual("a:1", properties.ProxySettings.ProxyAddress);
            Assert.AreEqual("http://a", properties.InternalLicenseServerUrl);
        }

        [TestCase("5.2.0.7", "v5.2.0 Build 7")]
        [TestCase("5.2.0.0", "v5.2.0 (Developer Preview)")]
        public void FormatWithBuildNumber(string version, string expected)
        {
            var session = MakeSession(new Dictionary<string, string> { ["PDFCREATORPRODUCTVERSION"] = version });

            Assert.AreEqual(expected, new CurrentVersionHelperMsi(session).FormatWithBuildNumber());
        }

        [TestCase("PDFCreator", Edition.PDFCreator)]
        [TestCase("PDFCreator Professional", Edition.Professional)]
        [TestCase("pdfcreator terminal server", Edition.TerminalServer)]
        [TestCase("PDFCreator Server", Edition.Server)]
        [TestCase("PDFCreator Custom", Edition.Custom)]
        public void EditionHelper_MapsProductName(string productName, Edition edition)
        {
            var editionProperties = EditionHelper.GetEditionProperties(productName);

            Assert.AreEqual(edition, editionProperties.PDFCreatorEdition);
            Assert.AreEqual(productName.ToLower(), editionProperties.ProductName.ToLower());
        }

        [Test]
        public void EditionHelper_UnknownProduct_Throws()
        {
            Assert.Throws<ArgumentException>(() => EditionHelper.GetEditionProperties("PDFCreator Deluxe"));
        }
    }
}
