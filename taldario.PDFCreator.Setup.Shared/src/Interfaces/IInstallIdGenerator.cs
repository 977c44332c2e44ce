namespace taldario.PDFCreator.Setup.Shared.Interfaces
{
    public interface IInstallIdGenerator
    {
        string GenerateInstallId();
    }
}
