namespace taldario.PDFCreator.Core.Services.Update
{
    public interface IOnlineVersionHelper
    {
    }
}
