using System;
using Microsoft.Win32;
using NUnit.Framework;
using Optional.Unsafe;
using taldario.PDFCreator.Setup.Shared.Helper;

namespace taldario.PDFCreator.Setup.Shared.Tests
{
    [TestFixture]
    public class ProxyConfigHelperTest
    {
        private readonly string _editionKey = @"Software\taldario\Tests\" + Guid.NewGuid();

        [TearDown]
        public void TearDown()
        {
            Registry.CurrentUser.DeleteSubKeyTree(_editionKey, false);
        }

        [TestCase("http://127.0.0.1:3128", "user", true)]
        [TestCase("http://127.0.0.1:3128", "", false)]
        public void ProgramsProxy_IsOffered_WithCredentialsOnlyWhenAUserIsSet(string url, string username, bool hasCredentials)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(_editionKey + @"\Proxy"))
            {
                key.SetValue("Url", url);
                key.SetValue("Username", username);
                key.SetValue("Password", "secret");
            }

            var config = ProxyConfigHelper.GetProxyConfig(_editionKey).ValueOrFailure();

            Assert.AreEqual(url, config.Url);
            Assert.AreEqual(hasCredentials, config.Credentials.Exists(c => c.Username == username && c.Password == "secret"));
        }

        [Test]
        public void NoProxySet_GivesNone()
        {
            Assert.IsFalse(ProxyConfigHelper.GetProxyConfig(_editionKey).HasValue);
        }
    }
}
