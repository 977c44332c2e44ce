/*
 * Hosts the setup window and drives the setup workflow. Run walks the injected steps in order and
 * skips each step that reports it is not required. For each required step it publishes the step's
 * content and close-button mode, forwards its closing requests, and awaits it before moving on. A
 * step can send the walk back to the first step through UserInput.BackToStart. Any exception from
 * a step swaps in the error step and shows the error, while the close command reads the current
 * close-button mode to decide whether to ask before closing.
 */
using NLog;
using taldario.Obsidian;
using taldario.Obsidian.Trigger;
using taldario.PDFCreator.Setup.GUI.Interactions;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Translations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using taldario.PDFCreator.Setup.GUI.Translations;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class MainWindowViewModel : TranslatableViewModelBase<MainWindowTranslation>
    {
        private readonly ICurrentVersionHelper _versionHelper;
        private readonly ISetupStatusProvider _setupStatusProvider;
        private readonly IErrorStep _errorStep;
        private readonly IList<IWorkflowStep> _steps;
        private UserControl _windowContent;
        private CloseButtonBehavior _closeButtonBehavior;

        public IInteractionRequest InteractionRequest { get; }
        public IEditionProperties EditionProperties { get; }

        /// <summary>
        /// Joins the product name, the edition name and the three-digit version format into one
        /// display string.
        /// </summary>
        public string SetupVersion => $"PDFCreator {EditionProperties.EditionName} " +
                                      _versionHelper.FormatWithThreeDigits();

        public ICommand UrlOpenCommand { get; }

        /// <summary>
        /// Read live from the shared setup status, so it reflects whatever the steps last wrote
        /// there.
        /// </summary>
        public ExitReason ExitReason => _setupStatusProvider.Status.ExitReason;

        public UserControl WindowContent
        {
            get { return _windowContent; }
            set
            {
                _windowContent = value;
                RaisePropertyChanged(nameof(WindowContent));
            }
        }

        public event EventHandler ClosingRequest;

        public AsyncCommand CloseWindowCommand { get; }

        public bool ShowCloseButton => CloseButtonBehavior != CloseButtonBehavior.Hidden;

        /// <summary>
        /// ShowCloseButton and the close command's availability both derive from this value, so the
        /// setter notifies both.
        /// </summary>
        private CloseButtonBehavior CloseButtonBehavior
        {
            get => _closeButtonBehavior;

            set
            {
                _closeButtonBehavior = value;
                RaisePropertyChanged(nameof(ShowCloseButton));
                CloseWindowCommand.RaiseCanExecuteChanged();
            }
        }

        private async Task CloseWindowExecute(object o)
        {
            // Only CloseWithWarning asks first, and a No answer leaves the window open with the
            // exit status untouched. Every other mode closes at once.
            if (CloseButtonBehavior == CloseButtonBehavior.CloseWithWarning)
            {
                var interaction = new MessageInteraction(Translation.CloseAndCancel,
                    MessageOptions.YesNo,
                    MessageIcon.Question);

                interaction = await InteractionRequest.RaiseAsync(interaction);
                if (interaction.Response == MessageResponse.Yes)
                {
                    Logger.Info("Setup window was closed after user query");
                    // Marks the setup as cancelled before the window is asked to close.
                    _setupStatusProvider.Status.ExitStatus = ExitStatus.Cancel;
                    ClosingRequest.Invoke(o, EventArgs.Empty);
                }
            }
            else
            {
                Logger.Info("Setup window was closed");
                ClosingRequest.Invoke(o, EventArgs.Empty);
            }
        }

        public MainWindowViewModel(ITranslationUpdater translationUpdater,
            ICurrentVersionHelper versionHelper, IEnumerable<IWorkflowStep> workflowSteps,
            IInteractionRequest interactionRequest, ISetupStatusProvider setupStatusProvider,
            IErrorStep errorStep, IEditionProperties editionProperties,
            Commands.IUrlOpenCommand urlOpenCommand) : base(translationUpdater)
        {
            _versionHelper = versionHelper;
            _setupStatusProvider = setupStatusProvider;
            _errorStep = errorStep;

            // Materialized once so the steps keep a fixed order and can be addressed by index,
            // including the jump back to index 0.
            _steps = workflowSteps.ToList();
            InteractionRequest = interactionRequest;

            EditionProperties = editionProperties;
            UrlOpenCommand = urlOpenCommand;
            CloseWindowCommand = new AsyncCommand(CloseWindowExecute);
        }

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public async Task Run(UserInput userInput)
        {
            try
            {
                Logger.Info("Starting PDFCreator " + _versionHelper.FormatWithThreeDigits() + " setup");
                var stepIndex = 0;
                // The index advances only after a step is skipped or finishes. A step that throws
                // leaves the loop through the catch below.
                while (stepIndex < _steps.Count)
                {
                    if (userInput.BackToStart)
                    {
                        // The flag is cleared first; otherwise every pass would restart at step 0
                        // again.
                        userInput.BackToStart = false;
                        stepIndex = 0;
                        Logger.Info("Restarting setup from beginning");
                        continue;
                    }

                    var currentStep = _steps[stepIndex];

                    // Skipped steps are never shown, and their closing requests are never
                    // forwarded.
                    if (!currentStep.IsStepRequired(userInput))
                    {
                        stepIndex++;
                    }
                    else
                    {
                        try
                        {
                            _setupStatusProvider.Status.CurrentStep = currentStep.StepId;
                            // Inside the class, ClosingRequest is the delegate currently attached
                            // to this view model, so the handlers subscribed at this moment are
                            // forwarded to the step.
                            currentStep.ClosingRequest += ClosingRequest;
                            WindowContent = currentStep.WindowContent;
                            CloseButtonBehavior = currentStep.CloseButtonBehavior;

                            Logger.Info("Executing step: " + currentStep.StepId);
                            await currentStep.ExecuteStep(userInput);
                            stepIndex++;
                        }
                        finally
                        {
                            // Detached in finally so that a finished or failing step can no longer
                            // close the window through this view model's handlers.
                            currentStep.ClosingRequest -= ClosingRequest;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error step's content and close mode replace those of the step that failed.
                WindowContent = _errorStep.WindowContent;
                CloseButtonBehavior = _errorStep.CloseButtonBehavior;

                Logger.Error("There was an exception while trying to execute the setup:" + Environment.NewLine +
                             ex.Message);
                await _errorStep.ShowError(ex);
            }
        }
    }
}
