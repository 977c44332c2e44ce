/*
 * Overlay view model that offers a newer setup, downloads it to a temporary file and checks it
 * before handing it back through the UpdateDownloadInteraction. A new interaction rebuilds the
 * question text and copies the release notes. The download command fetches the interaction's URL
 * with progress reporting and compares the file's MD5 hash with the expected one. On a match it
 * stores the temp path and marks success. A hash mismatch or a WebException deletes the file and
 * turns the overlay into a retry prompt. The cancel command cancels the current download token and
 * finishes the interaction as unsuccessful.
 */
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Translations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using taldario.Obsidian;
using NLog;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.Translations;
using SystemInterface.IO;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class UpdateDownloadViewModel : OverlayViewModelBase<UpdateDownloadInteraction, UpdateDownloadTranslation>
    {
        private readonly IFile _file;
        private readonly IDownloader _downloader;
        private readonly IPath _path;
        private readonly IHashHelper _hashHelper;
        private int _progress;
        private string _cancelButtonText;
        private string _updateMessage;
        public ExclusiveAsyncCommand DownloadCommand { get; }
        public ICommand CancelCommand { get; }
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// A fresh source is made at each download start, so a cancel from an earlier attempt does
        /// not hit a retry. CancelExecute always cancels whichever source is current.
        /// </summary>
        private CancellationTokenSource _downloadCancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// The download command is built with this lock.
        /// </summary>
        private readonly Lock _commandLock = new Lock();

        public UpdateDownloadViewModel(ITranslationUpdater translationUpdater, IFile file, IDownloader downloader, IPath path,
            IHashHelper hashHelper) : base(translationUpdater)
        {
            _file = file;
            _downloader = downloader;
            _path = path;
            _hashHelper = hashHelper;

            // Before any download the button reads No, to decline the offer. It reads Cancel
            // during a download and No again after a failure.
            CancelButtonText = Translation.No;

            CancelCommand = new DelegateCommand(CancelExecute);
            DownloadCommand = new ExclusiveAsyncCommand(DownloadExecute, _commandLock);
        }

        protected override void HandleInteractionObjectChanged()
        {
            // With the extended hint the message is the hint, two newlines, then the question.
            // Otherwise it is only the question.
            UpdateMessage = Interaction.ShowExtendedUpdateHint
                ? Translation.UpdateHintLatestWindows + Environment.NewLine + Environment.NewLine
                : "";
            UpdateMessage += Translation.WouldYouLikeToInstallOrDownload;
            RaisePropertyChanged(nameof(UpdateMessage));

            // ToList makes a separate list for binding. ReleaseInfos is an auto-property, so the
            // change is announced by hand.
            ReleaseInfos = Interaction.ReleaseInfos.ToList();
            RaisePropertyChanged(nameof(ReleaseInfos));
        }

        public int Progress
        {
            get { return _progress; }
            set
            {
                _progress = value;
                RaisePropertyChanged(nameof(Progress));
            }
        }

        public string CancelButtonText
        {
            get { return _cancelButtonText; }
            set
            {
                _cancelButtonText = value;
                RaisePropertyChanged(nameof(CancelButtonText));
            }
        }

        public string UpdateHeader { get; private set; }

        public string UpdateMessage
        {
            get { return _updateMessage; }
            set
            {
                _updateMessage = value;
                RaisePropertyChanged(nameof(UpdateMessage));
            }
        }

        public List<ReleaseInfo> ReleaseInfos { get; set; }

        private void CancelExecute(object obj)
        {
            _logger.Info("Cancelling download");
            // Cancelling the current token lets the catch in DownloadExecute tell a cancel from a
            // network failure. The interaction is then finished as unsuccessful, even when no
            // download is running.
            _downloadCancellationTokenSource.Cancel();
            Interaction.Success = false;
            FinishInteraction();
        }

        private async Task DownloadExecute(object o)
        {
            _logger.Info("Starting download");

            CancelButtonText = Translation.Cancel;
            _downloadCancellationTokenSource = new CancellationTokenSource();

            // The name is taken before the try so that the catch block can delete the file.
            string tempSetupFilename = _path.GetTempFileName();
            _logger.Info("Download filename is {0}", tempSetupFilename);

            try
            {
                // Each progress value goes through the Progress setter, which raises
                // PropertyChanged so the bound view updates.
                await _downloader.DownloadFileAsync(Interaction.Url, tempSetupFilename, _downloadCancellationTokenSource.Token, progress =>
                {
                    Progress = progress;
                });

                _logger.Info("Download completed");

                // The comparison ignores case, so hex digits match in either case: "AB12" equals
                // "ab12". A mismatch is treated like a failed download.
                if (string.Compare(_hashHelper.GetMd5FileHash(tempSetupFilename), Interaction.Md5Hash, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    _logger.Warn("The MD5 hashes do not match!");
                    ShowDownloadFailed();
                    TryDeleteTempFile(tempSetupFilename);
                    return;
                }

                // Success and the path are set only after the hash matches, and in that case the
                // file is kept.
                Interaction.Success = true;
                Interaction.TempSetupPath = tempSetupFilename;
                FinishInteraction();
            }
            catch (WebException webException)
            {
                _logger.Warn(webException, "Error while downloading file");

                TryDeleteTempFile(tempSetupFilename);

                // After a cancel the interaction has already been finished by CancelExecute, so
                // the retry prompt is not shown.
                if (!_downloadCancellationTokenSource.IsCancellationRequested)
                    ShowDownloadFailed();
            }
        }

        /// <summary>
        /// Turns the overlay into a retry prompt: the failure text replaces the question, the
        /// button reads No again and the progress goes back to zero. The download command can then
        /// be run again.
        /// </summary>
        private void ShowDownloadFailed()
        {
            UpdateMessage = Translation.DownloadFailed;
            CancelButtonText = Translation.No;
            Progress = 0;
        }

        /// <summary>
        /// Any exception from deleting is caught and only logged, so cleanup does not hide the
        /// failure that led here.
        /// </summary>
        private void TryDeleteTempFile(string path)
        {
            try
            {
                _logger.Warn("Deleting temporary file {0}", path);
                _file.Delete(path);
            }
            catch
            {
                _logger.Warn("Could not delete temporary file {0}", path);
            }
        }

        /// <summary>
        /// Empty, so this overlay shows no window title.
        /// </summary>
        public override string Title => "";
    }
}
