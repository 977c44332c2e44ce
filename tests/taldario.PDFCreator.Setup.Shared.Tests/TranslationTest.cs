using System;
using System.IO;
using System.Linq;
using Moq;
using NUnit.Framework;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Translations;
using Translatable;

namespace taldario.PDFCreator.Setup.Shared.Tests
{
    [TestFixture]
    public class TranslationTest
    {
        public class TestTranslation : ActivationTranslation
        {
            [Context("ButtonText")]
            public string Install { get; private set; } = "_Install";

            public string Untranslated { get; private set; } = "Untranslated";
        }

        private class TestViewModel : ITranslatableViewModel<TestTranslation>
        {
            public TestTranslation Translation { get; set; }
        }

        private string _setupDirectory;
        private TranslationHelper _translationHelper;

        [SetUp]
        public void SetUp()
        {
            _setupDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(_setupDirectory, "Languages"));
            File.WriteAllLines(Path.Combine(_setupDirectory, "Languages", "de.po"), new[]
            {
                "msgid \"\"", "msgstr \"Content-Type: text/plain; charset=UTF-8\\n\"", "",
                "msgid \"Please enter your license key.\"", "msgstr \"Bitte geben Sie Ihren \"", "\"Lizenzschlüssel ein.\"", "",
                "msgid \"_Install\"", "msgstr \"Nicht dieser\"", "",
                "msgctxt \"ButtonText\"", "msgid \"_Install\"", "msgstr \"_Installieren\""
            });
            _translationHelper = new TranslationHelper(Mock.Of<IAssemblyHelper>(a => a.GetAssemblyDirectory() == _setupDirectory));
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(_setupDirectory, true);
        }

        [TestCase("de", "de")]
        [TestCase("DE", "de")]
        [TestCase("fr", "en")]
        [TestCase("", "en")]
        public void BestLanguage_IsTheOneAskedFor_WhenTheSetupHasIt_ElseEnglish(string iso2, string expected)
        {
            Assert.AreEqual(expected, _translationHelper.FindBestLanguage(iso2).Iso2);
            CollectionAssert.AreEqual(new[] { "en", "de" }, _translationHelper.GetAvailableLanguages().Select(l => l.Iso2));
        }

        [Test]
        public void ChangingTheLanguage_TranslatesEveryRegisteredViewModel_AndBackToEnglish()
        {
            var updater = new TranslationUpdater(new TranslationFactory());
            var viewModel = new TestViewModel();
            var changes = 0;
            updater.TranslationChanged += (sender, args) => changes++;
            updater.RegisterAndSetTranslation(viewModel);
            Assert.AreEqual("_Install", viewModel.Translation.Install);

            updater.UpdateTranslationSource(_translationHelper.BuildTranslationSource(_translationHelper.FindBestLanguage("de")));

            Assert.AreEqual("Bitte geben Sie Ihren Lizenzschlüssel ein.", viewModel.Translation.PleaseEnterLicenseKey);
            Assert.AreEqual("_Installieren", viewModel.Translation.Install);
            Assert.AreEqual("Untranslated", viewModel.Translation.Untranslated);

            updater.UpdateTranslationSource(_translationHelper.BuildTranslationSource(_translationHelper.FindBestLanguage("en")));

            Assert.AreEqual("Please enter your license key.", viewModel.Translation.PleaseEnterLicenseKey);
            Assert.AreEqual("_Install", viewModel.Translation.Install);
            Assert.AreEqual(2, changes);
        }
    }
}
