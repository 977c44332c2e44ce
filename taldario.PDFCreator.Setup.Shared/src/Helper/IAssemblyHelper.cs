namespace taldario.PDFCreator.Setup.Shared.Helper
{
    public interface IAssemblyHelper
    {
        /// <summary>The folder of the running setup program.</summary>
        string GetAssemblyDirectory();
    }
}
