/*
 * Runs the installation while showing the current action and a percentage. ExecuteWorkflowStep
 * wires the runner's action and progress events to the bound properties, starts the install, and
 * finishes only when both the install and MinimumDisplayTimeTask have completed.
 * MinimumDisplayTimeTask is already complete here, but it is virtual so that a subclass can keep
 * the page up longer. The install result is copied into the shared setup status.
 */
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.Translations;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Translations;
using System;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class ProgressViewModel : TranslatableViewModelBase<ProgressViewTranslation>, IWorkflowViewModel
    {
        private UserInput _userInput;
        private readonly ISetupRunner _setupRunner;
        private readonly ISetupStatusProvider _setupStatusProvider;
        public virtual bool ShowAdPanel { get; set; }
        private readonly TaskCompletionSource<object> _taskCompletionSource = new TaskCompletionSource<object>();

        public virtual Task MinimumDisplayTimeTask { get; } = Task.CompletedTask;

        public bool IsRunning { get; private set; } = true;

        private string _currentActionName = "";

        public ProgressViewModel(ITranslationUpdater translationUpdater,
            ISetupRunner setupRunner, ISetupStatusProvider setupStatusProvider)
            : base(translationUpdater)
        {
            _setupRunner = setupRunner;
            _setupStatusProvider = setupStatusProvider;
        }

        public string CurrentActionName
        {
            get => _currentActionName;
            set => SetProperty(ref _currentActionName, value);
        }

        private int _progress;

        public int Progress
        {
            get { return _progress; }
            private set { SetProperty(ref _progress, value); }
        }

        public event EventHandler ClosingRequest;

        public bool IsStepRequired(UserInput userInput)
        {
            return true;
        }

        public virtual async Task ExecuteWorkflowStep(UserInput userInput)
        {
            _userInput = userInput;

            _setupRunner.CurrentActionChanged += (sender, action) => { CurrentActionName = action; };

            _setupRunner.ProgressPercentageChanged += (sender, progress) =>
            {
                // A zero total is skipped to avoid dividing by zero.
                if(progress.Total == 0)
                    return;
                // Integer percentage; for example, 3 of 8 gives 300 / 8 = 37.
                var percent = progress.Current * 100 / progress.Total;
                // Only increases are applied, so the bar never moves backwards when a later report
                // gives a lower count.
                if (percent > Progress)
                    Progress = percent;
            };

            var runInstallTask = RunInstall();
            await Task.WhenAll(runInstallTask, MinimumDisplayTimeTask);
        }

        public CloseButtonBehavior GetCloseButtonBehavior()
        {
            // Hidden makes the main window hide its close button while the install runs.
            return CloseButtonBehavior.Hidden;
        }

        private async Task RunInstall()
        {
            var status = _setupStatusProvider.Status;
            // Preset so that the status keeps this reason if the runner throws before a result is
            // copied.
            status.ExitReason = ExitReason.MoreSecureProcessingCanceled;
            var result = await _setupRunner.RunInstall(_userInput);
            status.MsiExitCode = result.ExitCode;
            status.ExitReason = result.ExitReason;
            status.ExitStatus = result.ExitStatus;
            status.IsCompleted = true;

            // Forced to 100 regardless of the last reported percentage, and the action text
            // switches to a wait message.
            Progress = 100;
            CurrentActionName = Translation.PleaseWait;
            _taskCompletionSource.SetResult(null);
        }
    }
}
