namespace taldario.PDFCreator.Core.Services.Update
{
    public class OnlineVersionHelper : IOnlineVersionHelper
    {
    }
}
