namespace taldario.PDFCreator.Setup.Shared.Utilities.WindowsApi
{
    public interface IKernel32Wrapper
    {
        OSVERSIONINFOEX GetVersionEx();
    }
}
