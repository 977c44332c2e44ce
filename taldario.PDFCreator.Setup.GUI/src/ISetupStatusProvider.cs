namespace taldario.PDFCreator.Setup.GUI
{
    /// <summary>
    /// Hands out the one status of this setup run, which the steps, the silent install and the install check share.
    /// </summary>
    public interface ISetupStatusProvider
    {
        SetupStatus Status { get; }
    }
}
