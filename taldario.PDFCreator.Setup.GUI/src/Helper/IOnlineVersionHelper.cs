using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface IOnlineVersionHelper
    {
        Task<IPdfCreatorOnlineVersion> LoadOnlineVersionAsync();
    }
}
