namespace taldario.PDFCreator.Core.Startup.StartConditions
{
    public interface IStartupCondition
    {
        StartupConditionResult Check();
    }
}
