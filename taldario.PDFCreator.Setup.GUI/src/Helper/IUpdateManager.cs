using System.Threading;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public interface IUpdateManager
    {
        /// <summary>
        /// Offers a newer setup when there is one; true when the new setup was started.
        /// </summary>
        Task<bool> CheckAndMaybeInstallUpdate(CancellationToken cancellationToken);
    }
}
