using Microsoft.Win32;
using NUnit.Framework;
using SystemWrapper.Microsoft.Win32;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;

namespace taldario.PDFCreator.Setup.GUI.Tests
{
    [TestFixture]
    public class ArgumentRulesTest
    {
        private const string ArchitectKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\PDF Architect Test";

        [TestCase(new[] { "/Silent", "/PDFCreatorLicenseKey=A", "/LicenseKey=B", "/Components=hotfolder", "/NoIcons" }, SetupMode.Silent, "B", true, false)]
        [TestCase(new[] { "/VerySilent", "/LicenseKey=", "/PDFCreatorServerLicenseKey=C" }, SetupMode.VerySilent, "C", true, true)]
        [TestCase(new string[0], SetupMode.NotSilent, "", true, true)]
        public void CommandLine_GivesTheUsersChoices(string[] args, SetupMode mode, string licenseKey, bool hotFolder, bool imagesAndIcons)
        {
            var userInput = new UserInput();

            new CommandLineHelper().Evaluate(userInput, args);

            Assert.AreEqual(mode, userInput.SetupMode);
            Assert.AreEqual(licenseKey, userInput.LicenseKey);
            Assert.AreEqual(hotFolder, userInput.HotFolderIsSelected);
            Assert.AreEqual(imagesAndIcons, userInput.Images2PdfIsSelected);
            Assert.AreEqual(imagesAndIcons, userInput.PdfArchitectIsSelected);
            Assert.AreEqual(imagesAndIcons, userInput.DesktopShortcutIsSelected);
        }

        [Test]
        public void PackageParameters_HoldOnlyWhatGoesTogether_Quoted()
        {
            var userInput = new UserInput { Images2PdfIsSelected = false, InstallDirectory = "C:\\My \"Apps\"", ServicePassword = "secret", DeferLicenseCheck = true };
            userInput.ProxySettings.ProxyUsername = "user";

            Assert.AreEqual("ADDLOCAL=\"MAINPROGRAM,HOTFOLDER,DESKTOP_SHORTCUT,HOTFOLDER_DESKTOP_SHORTCUT\" NOINSTALLCHECK=\"1\" Reboot=\"ReallySuppress\" " +
                            "INSTALLDIR=\"C:\\My \"\"Apps\"\"\" DEFER_LICENSE_CHECK=\"1\"", new SetupParamsHelper().GetSetupArgs(userInput));

            userInput = new UserInput { ServiceUsername = "svc", ServicePassword = "pw", UsesOfflineActivation = true, SetupMode = SetupMode.Repair, DeferLicenseCheck = true };
            userInput.ProxySettings = new ProxySettings("proxy:8080", "user", "pass");

            StringAssert.EndsWith("SERVICEUSERNAME=\"svc\" SERVICEPASSWORD=\"pw\" PROXYNAME=\"proxy:8080\" PROXYUSERNAME=\"user\" PROXYPASSWORD=\"pass\" " +
                                  "DISABLE_LICENSING_SERVICE=\"1\"", new SetupParamsHelper().GetSetupArgs(userInput));
        }

        // The editor is kept only where the edition offers it and its latest version is not installed yet; the
        // setup applies this again before the install, so the wizard's and the silent install's choice must survive it.
        [TestCase(PdfArchitectOfferOptions.Offer, false, true)]
        [TestCase(PdfArchitectOfferOptions.OfferWithEula, false, true)]
        [TestCase(PdfArchitectOfferOptions.Offer, true, false)]
        [TestCase(PdfArchitectOfferOptions.Disabled, false, false)]
        public void Restrictions_KeepOnlyWhatTheEditionOffers(PdfArchitectOfferOptions offer, bool latestArchitectInstalled, bool architectKept)
        {
            Registry.LocalMachine.DeleteSubKeyTree(ArchitectKey, false);
            if (latestArchitectInstalled)
                using (var key = Registry.LocalMachine.CreateSubKey(ArchitectKey))
                {
                    key.SetValue("DisplayName", "PDF Architect 9");
                    key.SetValue("DisplayVersion", "9.1.0");
                }

            var edition = new FreeEditionProperties(new FreeEditionProperties.Customizations(offer, "", "", false));
            var helper = new UserInputHelper(edition, new PdfArchitectHelper(), new DefaultInstallPathProvider(edition), new RegistryWrap());
            var userInput = helper.GenerateDefaultUserInput();
            helper.ApplyRestrictions(userInput);
            Registry.LocalMachine.DeleteSubKeyTree(ArchitectKey, false);

            Assert.AreEqual(architectKept, userInput.PdfArchitectIsSelected);
            Assert.IsFalse(userInput.HotFolderIsSelected);
        }
    }
}
