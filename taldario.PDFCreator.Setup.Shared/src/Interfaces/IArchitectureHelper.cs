namespace taldario.PDFCreator.Setup.Shared.Interfaces
{
    public interface IArchitectureHelper
    {
        string GetArchitecture();
    }
}
