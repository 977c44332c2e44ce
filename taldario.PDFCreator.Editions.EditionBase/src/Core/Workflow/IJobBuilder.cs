namespace taldario.PDFCreator.Core.Workflow
{
    public interface IJobBuilder
    {
    }
}
