/*
 * Connects a view model to its user control by setting the control's DataContext. It then forwards
 * the step-required check, close button behavior and step execution to the view model. StepId and
 * WindowContent are fixed at construction.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Controls;
using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    public abstract class WorkflowStepBase<TViewModel, TView> : IWorkflowStep where TViewModel : IWorkflowViewModel
        where TView : UserControl
    {
        private readonly IWorkflowViewModel _viewModel;

        public event EventHandler ClosingRequest;

        protected WorkflowStepBase(TViewModel viewModel, TView userControl, WorkflowStep stepId)
        {
            _viewModel = viewModel;
            WindowContent = userControl;
            // Set once here, so bindings in the view resolve against this view model for the
            // step's whole life.
            WindowContent.DataContext = _viewModel;

            StepId = stepId;
        }

        public WorkflowStep StepId { get; }

        public UserControl WindowContent { get; }

        public bool IsStepRequired(UserInput userInput)
        {
            return _viewModel.IsStepRequired(userInput);
        }

        public CloseButtonBehavior CloseButtonBehavior => _viewModel.GetCloseButtonBehavior();

        public Task ExecuteStep(UserInput userInput)
        {
            // Adds the handlers attached to ClosingRequest at this moment, not the event itself;
            // handlers attached to the step after ExecuteStep are not forwarded, so subscribe
            // before calling it.
            _viewModel.ClosingRequest += ClosingRequest;
            return _viewModel.ExecuteWorkflowStep(userInput);
        }
    }
}
