/*
 * Checks online for a newer setup and starts it if the user agrees. CheckAndMaybeInstallUpdate
 * first checks the edition's update settings and then compares the running version with the online
 * one. Next it raises a download interaction carrying the release notes and a hint for untested
 * Windows versions. Finally it launches the downloaded setup at the same elevation, with the
 * running process's command line. It returns true only when that launch succeeded.
 */
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class UpdateManager : IUpdateManager
    {
        private readonly IEditionProperties _editionProperties;
        private readonly ICurrentVersionHelper _currentVersionHelper;
        private readonly IInteractionRequest _interactionRequest;
        private readonly IProcessStarter _processStarter;
        private readonly SystemInterface.IEnvironment _environment;
        private readonly IOnlineVersionHelper _onlineVersionHelper;

        public UpdateManager(IEditionProperties editionProperties, ICurrentVersionHelper currentVersionHelper,
            IInteractionRequest interactionRequest, IProcessStarter processStarter,
            SystemInterface.IEnvironment environment, IOnlineVersionHelper onlineVersionHelper)
        {
            _editionProperties = editionProperties;
            _currentVersionHelper = currentVersionHelper;
            _interactionRequest = interactionRequest;
            _processStarter = processStarter;
            _environment = environment;
            _onlineVersionHelper = onlineVersionHelper;
        }

        public async Task<bool> CheckAndMaybeInstallUpdate(CancellationToken cancellationToken)
        {
            // Editions without an update URL or without update offers skip the check entirely,
            // before any online request.
            if (string.IsNullOrEmpty(_editionProperties.UpdateInfoUrl))
                return false;

            if (!_editionProperties.UpdateOffer)
                return false;

            var currentVersion = _currentVersionHelper.GetApplicationVersion();
            var onlineVersion = await _onlineVersionHelper.LoadOnlineVersionAsync();

            // An equal or newer local version means there is nothing to do; for example, local
            // 5.1.0 compared with online 5.0.9 is above zero and returns false.
            if (currentVersion.CompareTo(onlineVersion.Version) >= 0) return false;

            var updateInteraction = new UpdateDownloadInteraction
            {
                Url = onlineVersion.DownloadUrl,
                Md5Hash = onlineVersion.FileHash,
                OnlineVersion = onlineVersion.Version.ToString(),
                ReleaseInfos = onlineVersion.ReleaseInfos,
                ShowExtendedUpdateHint = IsNotTestedOnCurrentWindows()
            };

            // Cancellation is checked only here, after the online version has loaded and before
            // the interaction is shown; the online request itself does not receive the token.
            if (cancellationToken.IsCancellationRequested)
                return false;

            await _interactionRequest.RaiseAsync(updateInteraction);
            // Success and TempSetupPath are set by whatever handles the interaction, and they are
            // read only after RaiseAsync completes.
            if (!updateInteraction.Success) return false;

            if (!StartSetup(updateInteraction.TempSetupPath, _environment.CommandLine))
                return false;

            return true;
        }

        private bool IsNotTestedOnCurrentWindows()
        {
            var current = _environment.OSVersion.Version;
            // True only when the OS version is strictly newer than the latest tested one; an equal
            // version shows no extended hint.
            return current.CompareTo(ProjectConstants.WindowsInformation.LatestTestedWindowsVersion) > 0;
        }

        private bool StartSetup(string pdfcreatorSetupFilename, string args)
        {
            try
            {
                // With UseShellExecute false, the file is started directly as an executable rather
                // than through a shell file association.
                ProcessStartInfo processStartInfo = new ProcessStartInfo
                {
                    CreateNoWindow = false,
                    UseShellExecute = false,
                    FileName = pdfcreatorSetupFilename,
                    Arguments = args
                };
                _processStarter.StartWithSameElevation(processStartInfo);
            }
            catch
            {
                // Any failure to start is reported as false, so CheckAndMaybeInstallUpdate returns
                // false instead of throwing.
                return false;
            }

            return true;
        }
    }
}
