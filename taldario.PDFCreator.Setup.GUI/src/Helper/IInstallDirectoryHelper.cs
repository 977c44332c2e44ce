namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface IInstallDirectoryHelper
    {
        string EnsurePDFCreatorFolder(string dir);

        bool CheckAccess(string installDirectory);
    }
}
