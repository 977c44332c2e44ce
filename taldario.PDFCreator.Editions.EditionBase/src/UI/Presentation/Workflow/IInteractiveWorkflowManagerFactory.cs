namespace taldario.PDFCreator.UI.Presentation.Workflow
{
    public interface IInteractiveWorkflowManagerFactory
    {
    }
}
