namespace taldario.PDFCreator.Setup.Shared.Interfaces
{
    public interface ITerminalServerDetection
    {
        bool IsTerminalServer();

        bool IsMultiSessionWindows();
    }
}
