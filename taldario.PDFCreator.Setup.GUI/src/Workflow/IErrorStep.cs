using System;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Workflow
{
    /// <summary>
    /// The step that the wizard shows when a step fails with an exception.
    /// </summary>
    public interface IErrorStep : IWorkflowStep
    {
        Task ShowError(Exception exception);
    }
}
