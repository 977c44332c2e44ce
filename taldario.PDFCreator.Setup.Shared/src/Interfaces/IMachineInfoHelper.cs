namespace taldario.PDFCreator.Setup.Shared.Interfaces
{
    public interface IMachineInfoHelper
    {
        string GetOperatingSystem();
    }
}
