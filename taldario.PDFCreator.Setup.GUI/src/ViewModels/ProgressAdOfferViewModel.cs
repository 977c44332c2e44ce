/*
 * Shows an advertisement while the installation runs and makes the screen's minimum display time
 * depend on it. ExecuteWorkflowStep starts the base installation at once, waits up to three
 * seconds for a random banner, and shows it either as an external overlay process or as an inline
 * element. It then completes the task exposed as MinimumDisplayTimeTask, and only after that
 * awaits the installation itself.
 */
using taldario.Banners;
using taldario.Banners.Helper;
using taldario.PDFCreator.Setup.GUI.Banners;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Translations;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class ProgressAdOfferViewModel : ProgressViewModel
    {
        private readonly IBannerManagerFactory _bannerManagerFactory;
        private readonly IProcessStarter _processStarter;
        private readonly IWindowHandleProvider _windowHandleProvider;
        private UIElement _adBanner;
        private Task<IBanner> _bannerTask;
        private bool _showAdPanel;
        /// <summary>
        /// Completed when the ad phase ends, whether the banner was shown, missing, late or
        /// failing; its task is MinimumDisplayTimeTask.
        /// </summary>
        private TaskCompletionSource<bool> _adTaskCompletionSource;

        /// <summary>
        /// Upper bound for waiting on an overlay process; MinimumBannerDisplayTime is how long an
        /// inline banner is held on screen.
        /// </summary>
        public TimeSpan MaximumOverlayDisplayTime { get; set; } = TimeSpan.FromSeconds(60);
        public TimeSpan MinimumBannerDisplayTime { get; set; } = TimeSpan.FromSeconds(20);

        public ProgressAdOfferViewModel(IBannerManagerFactory bannerManagerFactory, ITranslationUpdater translationUpdater, ISetupRunner setupRunner, ISetupStatusProvider setupStatusProvider, IProcessStarter processStarter, IWindowHandleProvider windowHandleProvider)
            : base(translationUpdater, setupRunner, setupStatusProvider)
        {
            _bannerManagerFactory = bannerManagerFactory;
            _processStarter = processStarter;
            _windowHandleProvider = windowHandleProvider;
            _adTaskCompletionSource = new TaskCompletionSource<bool>();

            MinimumDisplayTimeTask = _adTaskCompletionSource.Task;
        }

        public override Task MinimumDisplayTimeTask { get; }

        /// <summary>
        /// Setting a banner also opens the ad panel.
        /// </summary>
        public UIElement AdBanner
        {
            get { return _adBanner; }
            set
            {
                SetProperty(ref _adBanner, value, nameof(AdBanner));
                ShowAdPanel = true;
            }
        }

        public override bool ShowAdPanel
        {
            get { return _showAdPanel; }
            set { SetProperty(ref _showAdPanel, value, nameof(ShowAdPanel)); }
        }

        public override async Task ExecuteWorkflowStep(UserInput userInput)
        {
            var bannerManager = _bannerManagerFactory.BuildBannerManager(userInput.LanguageIso2LetterCode);
            _bannerTask = bannerManager.GetRandomBanner("setup_progress");
            var taskWaitTime = TimeSpan.FromSeconds(3);
            // Started before the banner wait, so the installation runs while the ad is fetched and
            // shown.
            var installTask = base.ExecuteWorkflowStep(userInput);

            // Example: a banner that arrives after 5 seconds is ignored, because the 3-second
            // delay finishes first and IsCompleted is then false.
            await Task.WhenAny(_bannerTask, Task.Delay(taskWaitTime));

            try
            {
                if (_bannerTask.IsCompleted)
                {
                    var banner = await _bannerTask;
                    if (banner is OverlayBanner overlayBanner)
                        await ShowOverlayBanner(overlayBanner);
                    else if (banner is InlineBanner inlineBanner)
                    {
                        AdBanner = inlineBanner.UiElement.Value;
                        await Task.Delay(MinimumBannerDisplayTime);
                    }
                }

                _adTaskCompletionSource.TrySetResult(true);
            }
            catch (Exception)
            {
                _adTaskCompletionSource.TrySetResult(true);
            }

            await installTask;
        }

        /// <summary>
        /// Runs the overlay program on a worker thread, waits for it to exit and then unhides the
        /// main window. Example: with the 60-second default, a longer-running overlay stops being
        /// waited on after 60 seconds, but its task keeps running and unhides the window when the
        /// program exits. A fault in the overlay task is rethrown into the caller's catch.
        /// </summary>
        private async Task ShowOverlayBanner(OverlayBanner overlayBanner)
        {
            var overlayTask = Task.Run(() =>
            {
                _processStarter.StartWithSameElevation(overlayBanner.ExePath, overlayBanner.Arguments)
                    .WaitForExit();

                _windowHandleProvider.UnHideMainWindow();
            });

            var finishedTask = await Task.WhenAny(Task.Delay(MaximumOverlayDisplayTime), overlayTask);
            if (finishedTask.IsFaulted)
                await finishedTask;
        }
    }
}
