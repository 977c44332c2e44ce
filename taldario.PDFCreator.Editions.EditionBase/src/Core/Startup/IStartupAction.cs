namespace taldario.PDFCreator.Core.Startup
{
    /// <summary>Runs at the start once all startup conditions are met.</summary>
    public interface IStartupAction
    {
        void Execute();
    }
}
