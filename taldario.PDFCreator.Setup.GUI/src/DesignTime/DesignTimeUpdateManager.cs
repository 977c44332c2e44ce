/*
 * The update check throws NotImplementedException at the call itself, before any task is returned,
 * so callers get no result.
 */
using taldario.PDFCreator.Setup.GUI.Helper;
using System.Threading;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeUpdateManager : IUpdateManager
    {
        public Task<bool> CheckAndMaybeInstallUpdate(CancellationToken cancellationToken)
        {
            throw new System.NotImplementedException();
        }
    }
}
