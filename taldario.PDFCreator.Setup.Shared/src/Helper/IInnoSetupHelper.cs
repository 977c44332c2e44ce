namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IInnoSetupHelper
    {
        bool IsProductInstalled(string innoSetupAppId);
    }
}
