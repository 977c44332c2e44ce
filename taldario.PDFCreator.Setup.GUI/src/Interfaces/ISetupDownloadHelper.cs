using System;
using System.Threading;
using System.Threading.Tasks;
using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI.Interfaces
{
    public interface ISetupDownloadHelper
    {
        /// <summary>
        /// Downloads the setup of the given edition, telling the progress in percent; true when it is ready to start.
        /// </summary>
        Task<bool> DownloadSetup(IEditionProperties editionProperties, CancellationToken cancellationToken, Action<int> progress);

        /// <summary>
        /// Starts the setup downloaded last; true when it was started.
        /// </summary>
        Task<bool> StartDownloadedSetup();
    }
}
