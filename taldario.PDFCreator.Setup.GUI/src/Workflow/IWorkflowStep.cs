using System;
using System.Threading.Tasks;
using System.Windows.Controls;
using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    /// <summary>
    /// One step of the wizard: its id, its page and the view model that runs it.
    /// </summary>
    public interface IWorkflowStep
    {
        event EventHandler ClosingRequest;

        WorkflowStep StepId { get; }

        UserControl WindowContent { get; }

        CloseButtonBehavior CloseButtonBehavior { get; }

        bool IsStepRequired(UserInput userInput);

        Task ExecuteStep(UserInput userInput);
    }
}
