using NUnit.Framework;

namespace taldario.PDFCreator.Setup.Shared.Tests
{
    [TestFixture]
    public class CommandLineParserTest
    {
        [TestCase("/Dir=C:\\Program Files", "dir", true, "C:\\Program Files")]
        [TestCase("/VerySilent", "VERYSILENT", false, "")]
        [TestCase("/LicenseKey=", "LicenseKey", false, "")]
        public void GivenArgument_IsFoundIgnoringCase(string arg, string name, bool hasValue, string value)
        {
            var parser = new CommandLineParser(new[] { "setup.exe", arg });

            Assert.IsTrue(parser.HasArgument(name));
            Assert.AreEqual(hasValue, parser.HasArgumentWithValue(name));
            Assert.AreEqual(value, parser.GetArgument(name));
        }

        [TestCase("Silent")]
        [TestCase("/Silents")]
        public void ArgumentNotInSwitchForm_IsNotFound(string arg)
        {
            var parser = new CommandLineParser(new[] { arg });

            Assert.IsFalse(parser.HasArgument("Silent"));
            Assert.AreEqual("", parser.GetArgument("Silent"));
        }

        [Test]
        public void ArgumentGivenTwice_LaterCounts()
        {
            Assert.AreEqual("fr", new CommandLineParser(new[] { "/Lang=de", "/LANG=fr" }).GetArgument("Lang"));
        }
    }
}
