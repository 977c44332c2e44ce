namespace taldario.PDFCreator.Setup.GUI
{
    public interface IDefaultInstallPathProvider
    {
        string GetPath();
    }
}
