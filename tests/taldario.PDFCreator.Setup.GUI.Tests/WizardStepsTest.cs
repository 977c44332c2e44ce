using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Moq;
using NUnit.Framework;
using ProjectConstants;
using SystemInterface;
using SystemWrapper.IO;
using SystemWrapper.Microsoft.Win32;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Banners;
using taldario.PDFCreator.Setup.GUI.Commands;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Helper.SetupDownloadHelper;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Translations;
using taldario.PDFCreator.Setup.Shared.Utilities.WindowsApi;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Tests
{
    // The wizard steps' rules. The user's messages are answered by the test instead of a window.
    [TestFixture]
    public class WizardStepsTest
    {
        private readonly ITranslationUpdater _translationUpdater = new TranslationUpdater(new TranslationFactory());
        private List<MessageInteraction> _messages;
        private SetupStatusProvider _status;
        private Mock<IProcessStarter> _processStarter;
        private IInteractionRequest _interactionRequest;

        [SetUp]
        public void SetUp()
        {
            _messages = new List<MessageInteraction>();
            _status = new SetupStatusProvider();
            _processStarter = new Mock<IProcessStarter>();
            var interactionRequest = new Mock<IInteractionRequest>();
            interactionRequest.Setup(r => r.RaiseAsync(It.IsAny<MessageInteraction>())).Callback<MessageInteraction>(_messages.Add).ReturnsAsync((MessageInteraction m) => m);
            interactionRequest.Setup(r => r.Raise(It.IsAny<MessageInteraction>())).Callback<MessageInteraction>(_messages.Add);
            _interactionRequest = interactionRequest.Object;
        }

        [TestCase(ExitStatus.Success, true)]
        [TestCase(ExitStatus.Failure, false)]
        [TestCase(ExitStatus.Cancel, false)]
        public void FinalStep_FollowsOnlyAnInstallThatWentThrough(ExitStatus exitStatus, bool required)
        {
            _status.Status.ExitStatus = exitStatus;
            var finalStep = new FinalViewModel(_translationUpdater, new UrlOpenCommand(_processStarter.Object), Mock.Of<ICurrentVersionHelper>(),
                new ProfessionalEditionProperties(), _status, _processStarter.Object);

            Assert.AreEqual(required, finalStep.IsStepRequired(new UserInput()));
        }

        [TestCase("", false, nameof(ActivationTranslation.PleaseEnterLicenseKey))]
        [TestCase("abcde-12345", false, nameof(ActivationTranslation.InvalidLicenseKeySyntax))]
        [TestCase(" abcde-12345-abcde-12345-abcde-12345", false, nameof(ActivationTranslation.LicenseKeyRefused))]
        [TestCase("", true, nameof(ActivationTranslation.PleaseEnterLicenseKey))]
        public async Task StartStep_ChecksTheLicenceKey_AndGoesOnOnlyWithAValidLicence(string licenseKey, bool freeEdition, string status)
        {
            IEditionProperties edition = freeEdition ? new FreeEditionProperties() : new ProfessionalEditionProperties();
            var licenseCheckerBuilder = freeEdition ? (ILicenseCheckerBuilder)new EmptyLicenseCheckerBuilder() : new LicenseCheckerBuilder(edition);
            var startStep = new StartViewModel(edition, _translationUpdater, new TranslationHelper(new AssemblyHelper()), licenseCheckerBuilder, _interactionRequest,
                Mock.Of<IInteractionInvoker>(), new PdfArchitectHelper(), new LicenseStatusHelper(edition), new UrlOpenCommand(_processStarter.Object),
                Mock.Of<IUpdateManager>(), Mock.Of<IEnvironment>(), _status, new InstallDirectoryHelper(new DirectoryWrap(), edition), Mock.Of<IBannerManagerFactory>(),
                new ShowLicenseCommand(_interactionRequest, Mock.Of<IRuntimeFileLocationProvider>()), new Kernel32Wrapper(),
                new PDFCreatorRegistryHelper(new RegistryWrap(), edition), Mock.Of<IRequestHelper>());
            var userInput = new UserInput { LicenseKey = licenseKey, InstallDirectory = Path.GetTempPath() };

            var step = startStep.ExecuteWorkflowStep(userInput);
            await startStep.InitCompleted;
            await startStep.StartInstallCommand.ExecuteAsync(null);

            Assert.AreEqual(licenseKey.Trim().ToUpper(), startStep.LicenseKey);
            Assert.AreEqual(typeof(ActivationTranslation).GetProperty(status).GetValue(startStep.Translation), startStep.LicenseStatus.StatusString);
            Assert.AreEqual(freeEdition, step.IsCompleted);
            Assert.AreEqual(freeEdition ? new string[0] : new[] { startStep.Translation.LicenseActivationFailed }, _messages.Select(m => m.Text));
        }

        [Test]
        public async Task OfflineActivation_ShowsTheActivationString_RefusesAnAnswerThatIsNotValid_AndCanGoBack()
        {
            var edition = new ProfessionalEditionProperties();
            var offlineStep = new OfflineActivationViewModel(_translationUpdater, new LicenseCheckerBuilder(edition), new LicenseStatusHelper(edition), _interactionRequest,
                new UrlOpenCommand(_processStarter.Object), new LicenseKeySyntaxChecker(), new PDFCreatorRegistryHelper(new RegistryWrap(), edition), _status);
            var userInput = new UserInput { LicenseKey = "abcde-12345-abcde-12345-abcde-12345", OfflineActivationIsEnabled = true };

            Assert.IsTrue(offlineStep.IsStepRequired(userInput));
            var step = offlineStep.ExecuteWorkflowStep(userInput);
            Assert.AreNotEqual(offlineStep.Translation.InvalidLicenseKeySyntax, offlineStep.OfflineActivationString);
            offlineStep.LicenseServerAnswer = "answer from the website";
            await offlineStep.ContinueButtonCommand.ExecuteAsync(null);

            Assert.IsFalse(offlineStep.LicenseStatus.LicenseIsValid);
            Assert.AreEqual(offlineStep.LicenseStatus.StatusString, _messages.Single().Text);
            Assert.IsTrue(userInput.UsesOfflineActivation);
            Assert.IsFalse(step.IsCompleted);
            offlineStep.BackToStartCommand.Execute(null);
            Assert.IsTrue(userInput.BackToStart && step.IsCompleted);
        }

        [TestCase("", 0, "Please select a user to run the service")]
        [TestCase(".\\Printing", 1326, "Incorrect username or password")]
        [TestCase(".\\Printing", 1385, "The user doesn't have the permission to run services")]
        public async Task ServiceAccount_ThatCannotLogOn_IsRefusedWithTheReason_TheSystemAccountIsNot(string user, int error, string message)
        {
            var logon = Mock.Of<IServiceLogonCheckHelper>(h => h.CanLogon(user, "secret") == false && h.GetLastWin32Error() == error);
            var serviceStep = new ServiceConfigViewModelServer(_translationUpdater, Mock.Of<IDirectoryObjectPicker>(), _interactionRequest, logon, _status);
            var userInput = new UserInput();
            var step = serviceStep.ExecuteWorkflowStep(userInput);
            serviceStep.Username = user;
            serviceStep.Password = "secret";

            await serviceStep.ApplyCommand.ExecuteAsync(null);
            Assert.AreEqual(message, _messages.Single().Text);
            Assert.IsFalse(step.IsCompleted);

            serviceStep.UseSystemAccount = true;
            await serviceStep.ApplyCommand.ExecuteAsync(null);
            Assert.IsTrue(step.IsCompleted);
            Assert.AreEqual("", userInput.ServiceUsername + userInput.ServicePassword);
        }

        [TestCase(@"Global\taldario.PDFCreator", "The application PDFCreator is running. Please close the application first.")]
        [TestCase(@"Global\_MSIExecute", "The MSI service is currently busy")]
        public async Task RunningPrograms_AreWaitedFor_ThenThePrograms_AreShutDown(string runningMutex, string warning)
        {
            var checksLeft = 2;
            var mutexHelper = new Mock<IMutexHelper>();
            mutexHelper.Setup(m => m.ExistsInOtherThread(runningMutex)).Returns(() => checksLeft-- > 0);
            var shutdownHelper = new Mock<IPDFCreatorShutdownHelper>();
            var checkStep = new CheckForRunningAppsViewModel(_translationUpdater, mutexHelper.Object, shutdownHelper.Object);

            Assert.IsTrue(checkStep.IsStepRequired(new UserInput()));
            await checkStep.ExecuteWorkflowStep(new UserInput());

            StringAssert.StartsWith(warning, checkStep.WarningMessage);
            mutexHelper.Verify(m => m.WaitForMutex(runningMutex, TimeSpan.FromSeconds(1)), Times.Once);
            foreach (var program in MutexNames.KnownProgramMutexWithoutMsi)
                shutdownHelper.Verify(s => s.Shutdown(program.Mutex, It.IsAny<TimeSpan>()));
        }

        // The wizard has one editor offer step, the one that fits the edition's option (SetupBootstrapper): the business
        // page for a licensed edition, the second chance for the free edition.
        [Test]
        public async Task EditorOffer_DeclinedOnTheBusinessPage_OrTakenOnTheSecondChance()
        {
            var showLicense = new ShowLicenseCommand(_interactionRequest, Mock.Of<IRuntimeFileLocationProvider>());
            var businessStep = new ArchitectBusinessViewModel(_translationUpdater, new PdfArchitectHelper(), new ProfessionalEditionProperties(), showLicense);
            var secondChanceStep = new ArchitectSecondChanceViewModel(_translationUpdater, new PdfArchitectHelper(), new FreeEditionProperties(), showLicense);
            var userInput = new UserInput();

            Assert.IsTrue(businessStep.IsStepRequired(userInput));
            var step = businessStep.ExecuteWorkflowStep(userInput);
            businessStep.ContinueWithoutArchitectCommand.Execute(null);
            await step;
            Assert.IsFalse(userInput.PdfArchitectIsSelected);
            Assert.IsFalse(businessStep.IsStepRequired(new UserInput { UserOpenedAdvancedSettings = true }));

            var notChosenOnTheStartPage = new UserInput { PdfArchitectIsSelected = false };
            Assert.IsTrue(secondChanceStep.IsStepRequired(notChosenOnTheStartPage));
            step = secondChanceStep.ExecuteWorkflowStep(notChosenOnTheStartPage);
            secondChanceStep.ContinueWithArchitectCommand.Execute(null);
            await step;

            Assert.IsTrue(notChosenOnTheStartPage.PdfArchitectIsSelected);
            Assert.AreEqual(PdfArchitectSecondChance.Yes, notChosenOnTheStartPage.PdfArchitectSecondChanceSelection);
        }

        [Test]
        public async Task BlockedInEnvironment_ADownloadOfTheFittingEditionThatTheUserCancels_IsToldAsCancelled()
        {
            var edition = new TerminalServerEditionProperties();
            var downloader = new Mock<IDownloader>();
            downloader.Setup(d => d.DownloadStringAsync(edition.UpdateInfoUrl))
                .ReturnsAsync($"[{edition.UpdateInfoUrlSectionName}]\nDownloadUrl=https://updates.example/setup.exe\nFileHash=0");
            BlockedInEnvironmentViewModel blockedStep = null;
            downloader.Setup(d => d.DownloadFileAsync("https://updates.example/setup.exe", It.IsAny<string>(), It.IsAny<CancellationToken>(), It.IsAny<Action<int>>()))
                .Callback(() => blockedStep.CancelDownloadCommand.Execute(null))
                .ThrowsAsync(new WebException("The request was aborted", WebExceptionStatus.RequestCanceled));
            blockedStep = new BlockedInEnvironmentViewModel(_translationUpdater, new TranslationHelper(new AssemblyHelper()),
                Mock.Of<IBlockedInEnvironmentHelper>(h => h.GetBlockedStatus(Edition.PDFCreator) == BlockedReason.FreeOnTerminalServer),
                new SetupDownloadHelper(downloader.Object, new HashHelper(), new PathWrap(), new FileWrap(), _processStarter.Object), Mock.Of<IRequestHelper>(),
                _interactionRequest, new UrlOpenCommand(_processStarter.Object), new ShowLicenseCommand(_interactionRequest, Mock.Of<IRuntimeFileLocationProvider>()),
                new FreeEditionProperties(), _status);

            Assert.IsTrue(blockedStep.IsStepRequired(new UserInput()));
            await blockedStep.DownloadCommand.ExecuteAsync(null);

            Assert.AreEqual(new[] { blockedStep.Translation.SetupDownloadCancelled }, _messages.Select(m => m.Text));
        }

        [TestCase("2020-01-31", true)]
        [TestCase("2999-01-31", false)]
        public void TrialExpired_StopsTheSetup_AndOffersAMailToTheLicenceTeam(string expireDate, bool expired)
        {
            var edition = Mock.Of<IEditionProperties>(e => e.TrialExpireDate == expireDate && e.InstallCheckProductID == 5 && e.ProductName == "PDFCreator Custom");
            var trialStep = new TrialExpiredViewModel(_translationUpdater, edition, new TrialExpirationHelper(), new EmailHelper(_processStarter.Object));
            var closed = false;
            trialStep.ClosingRequest += (s, e) => closed = true;

            Assert.AreEqual(expired, trialStep.IsStepRequired(new UserInput()));
            trialStep.ContactUsCommand.Execute(null);

            _processStarter.Verify(p => p.StartUnelevated(It.Is<string>(url => url.StartsWith("mailto:licensing@vendor.example?subject=%5BTrial%20Expired%5D")
                && Uri.UnescapeDataString(url).Contains("Product ID: 5") && Uri.UnescapeDataString(url).Contains("Expiration date: " + expireDate))));
            Assert.IsTrue(closed);
        }
    }
}
