namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface IServiceLogonCheckHelper
    {
        bool CanLogon(string fullName, string password);

        int GetLastWin32Error();
    }
}
