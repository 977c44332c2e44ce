using System;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    /// <summary>
    /// The view model of one wizard step.
    /// </summary>
    public interface IWorkflowViewModel
    {
        /// <summary>
        /// Raised when the step wants the wizard to close.
        /// </summary>
        event EventHandler ClosingRequest;

        bool IsStepRequired(UserInput userInput);

        /// <summary>
        /// Runs the step; the task completes when the step is done.
        /// </summary>
        Task ExecuteWorkflowStep(UserInput userInput);

        CloseButtonBehavior GetCloseButtonBehavior();
    }
}
