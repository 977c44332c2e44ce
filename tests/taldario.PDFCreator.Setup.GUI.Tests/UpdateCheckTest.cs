using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Moq;
using NUnit.Framework;
using SystemInterface;
using SystemWrapper.IO;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Translations;
using Translatable;

namespace taldario.PDFCreator.Setup.GUI.Tests
{
    // The setup looks for a newer setup of its edition online, offers it with the changes since its own
    // version, downloads it, checks its hash and starts it.
    [TestFixture]
    public class UpdateCheckTest
    {
        private const string NewSetup = "the new setup";

        [TestCase("6.0.0.0", NewSetup, true)]
        [TestCase("5.3.0.100", NewSetup, false)]
        [TestCase("no version", NewSetup, false)]
        [TestCase("6.0.0.0", "another file", false)]
        public async Task UpdateCheck_StartsTheNewerSetup_OnlyWhenItsHashMatches(string onlineVersion, string downloaded, bool started)
        {
            var edition = new ProfessionalEditionProperties();
            var md5 = string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(NewSetup)).Select(b => b.ToString("x2")));
            var downloadedFile = "";
            var downloader = new Mock<IDownloader>();
            downloader.Setup(d => d.DownloadStringAsync(edition.UpdateInfoUrl))
                .ReturnsAsync($"[{edition.UpdateInfoUrlSectionName}]\nVersion={onlineVersion}\nDownloadUrl=https://updates.example/setup.exe\nFileHash={md5}");
            downloader.Setup(d => d.DownloadStringAsync(edition.ChangeLogUrl))
                .ReturnsAsync("[{\"Version\":\"5.3.0.100\"},{\"Version\":\"6.0.0.0\",\"Changes\":[{\"Type\":\"Feature\",\"Text\":\"New\"}]}]");
            downloader.Setup(d => d.DownloadFileAsync("https://updates.example/setup.exe", It.IsAny<string>(), It.IsAny<CancellationToken>(), It.IsAny<Action<int>>()))
                .Returns((string url, string file, CancellationToken token, Action<int> progress) => Task.Run(() => File.WriteAllText(downloadedFile = file, downloaded)));

            UpdateDownloadViewModel viewModel = null;
            var interactionRequest = new Mock<IInteractionRequest>();
            interactionRequest.Setup(r => r.RaiseAsync(It.IsAny<UpdateDownloadInteraction>())).Returns(async (UpdateDownloadInteraction interaction) =>
            {
                viewModel = new UpdateDownloadViewModel(new TranslationUpdater(new TranslationFactory()), new FileWrap(), downloader.Object, new PathWrap(), new HashHelper());
                viewModel.SetInteraction(interaction, () => { });
                await viewModel.DownloadCommand.ExecuteAsync(null);
                return interaction;
            });
            var processStarter = new Mock<IProcessStarter>();
            var environment = Mock.Of<IEnvironment>(e => e.CommandLine == "/VerySilent" && e.OSVersion == new OperatingSystem(PlatformID.Win32NT, new Version(10, 0, 19045)));
            var versionHelper = new CurrentVersionHelper(Mock.Of<ISetupRunner>(r => r.VersionString == "5.3.0.100"));
            var updateManager = new UpdateManager(edition, versionHelper, interactionRequest.Object, processStarter.Object, environment,
                new OnlineVersionHelper(edition, versionHelper, downloader.Object, new ReleaseInfoParser()));

            Assert.AreEqual(started, await updateManager.CheckAndMaybeInstallUpdate(CancellationToken.None));

            processStarter.Verify(p => p.StartWithSameElevation(It.Is<System.Diagnostics.ProcessStartInfo>(psi => psi.FileName == downloadedFile && psi.Arguments == "/VerySilent")),
                Times.Exactly(started ? 1 : 0));
            Assert.AreEqual(onlineVersion == "6.0.0.0", viewModel != null);
            if (viewModel != null)
            {
                Assert.AreEqual(new Version(6, 0, 0, 0), viewModel.ReleaseInfos.Single().Version);
                Assert.AreEqual(started, File.Exists(downloadedFile));
                Assert.AreEqual(started, viewModel.UpdateMessage != viewModel.Translation.DownloadFailed);
            }
            if (downloadedFile != "")
                File.Delete(downloadedFile);
        }
    }
}
