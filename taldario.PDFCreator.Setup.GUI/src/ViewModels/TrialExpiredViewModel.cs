/*
 * A workflow step that holds the setup once the edition's trial date has passed. IsStepRequired
 * asks ITrialExpirationHelper whether TrialExpireDate is over. If it is, ExecuteWorkflowStep fills
 * the expiry line and returns a task that no member here completes, so the step stays pending
 * while the view is shown. The way out is ClosingRequest, raised by the close command or after the
 * contact command has handed a prefilled email to IEmailHelper.
 */
using NLog;
using taldario.Obsidian;
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Translations;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Translations;
using System;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class TrialExpiredViewModel : TranslatableViewModelBase<TrialExpiredViewTranslation>, IWorkflowViewModel
    {
        public event EventHandler ClosingRequest;

        private readonly TaskCompletionSource<Object> _taskCompletionSource = new TaskCompletionSource<object>();
        private readonly IEditionProperties _editionProperties;
        private readonly ITrialExpirationHelper _trialExpirationHelper;
        private readonly IEmailHelper _mailHelper;
        private Logger Logger => LogManager.GetCurrentClassLogger();

        public TrialExpiredViewModel(ITranslationUpdater translationUpdater, IEditionProperties editionProperties,
                ITrialExpirationHelper trialExpirationHelper, IEmailHelper mailHelper)
            : base(translationUpdater)
        {
            _editionProperties = editionProperties;
            _trialExpirationHelper = trialExpirationHelper;
            _mailHelper = mailHelper;
            // The close command only raises ClosingRequest, so it does nothing while no handler is
            // attached.
            CloseCommand = new DelegateCommand(o => ClosingRequest?.Invoke(this, EventArgs.Empty));
            ContactUsCommand = new DelegateCommand(ContactUsExecute);
        }

        private void ContactUsExecute(object obj)
        {
            const string emailRecipient = "licensing@vendor.example";

            // The prefix is fixed and the rest comes from the translation, so the English subject
            // is "[Trial Expired] Custom setup trial expired".
            string emailSubject = $"[Trial Expired] {Translation.CustomerSetupTrialExpired}";

            // The body has the greeting line, then four blank lines, then a line with product
            // name, edition name and custom text, then the product ID and expiration date lines,
            // and it ends with one more blank line. The first AppendLine only ends the greeting.
            var sb = new StringBuilder(Translation.HelloTaldario);
            sb.AppendLine()
                .AppendLine()
                .AppendLine()
                .AppendLine()
                .AppendLine()
                .AppendLine($"{_editionProperties.ProductName} {_editionProperties.EditionName} {_editionProperties.CustomText}")
                .AppendLine($"{Translation.ProductIdLabel} {_editionProperties.InstallCheckProductID}")
                .AppendLine($"{Translation.ExpirationDateLabel} {_editionProperties.TrialExpireDate}")
                .AppendLine();
            string emailBody = sb.ToString();

            // The mail is handed off first and the screen closes afterwards. If SendMail throws,
            // ClosingRequest is not raised.
            _mailHelper.SendMail(emailRecipient, emailSubject, emailBody);
            ClosingRequest?.Invoke(this, EventArgs.Empty);
        }

        public ICommand CloseCommand { get; private set; }

        public ICommand ContactUsCommand { get; private set; }

        /// <summary>
        /// userInput is not read, and the decision rests only on TrialExpireDate.
        /// </summary>
        public bool IsStepRequired(UserInput userInput)
        {
            return _trialExpirationHelper.HasTrialExpired(_editionProperties.TrialExpireDate);
        }

        public string TrialExpiredOn { get; private set; }

        public Task ExecuteWorkflowStep(UserInput userInput)
        {
            // The date is put in by string interpolation, so its text follows the current
            // culture's formatting of TrialExpireDate.
            TrialExpiredOn = $"{Translation.YourTrialExpiredOn} {_editionProperties.TrialExpireDate}";
            // TrialExpiredOn is a plain auto-property, so the change has to be announced here for
            // the bound view to show it.
            RaisePropertyChanged(nameof(TrialExpiredOn));

            return _taskCompletionSource.Task;
        }

        /// <summary>
        /// Closing the window on this step skips the close warning.
        /// </summary>
        public CloseButtonBehavior GetCloseButtonBehavior()
        {
            return CloseButtonBehavior.CloseWithoutWarning;
        }
    }
}
