namespace taldario.PDFCreator.UI.Presentation.Workflow
{
    public class InteractiveWorkflowManagerFactory : IInteractiveWorkflowManagerFactory
    {
    }
}
