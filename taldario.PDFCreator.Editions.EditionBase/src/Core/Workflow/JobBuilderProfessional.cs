namespace taldario.PDFCreator.Core.Workflow
{
    public class JobBuilderProfessional : IJobBuilder
    {
    }
}
