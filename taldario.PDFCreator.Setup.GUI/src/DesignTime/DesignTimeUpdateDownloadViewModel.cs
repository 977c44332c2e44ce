/*
 * Builds UpdateDownloadViewModel without arguments, pairing file and path wrappers with a
 * downloader and hash helper that return empty results.
 */
using taldario.PDFCreator.Setup.GUI.ViewModels;
using SystemWrapper.IO;

namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    internal class DesignTimeUpdateDownloadViewModel : UpdateDownloadViewModel
    {
        public DesignTimeUpdateDownloadViewModel() : base(new DesignTimeTranslationUpdater(), new FileWrap(), new DesignTimeDownloader(), new PathWrap(), new DesignTimeHashHelper())
        {
        }
    }
}
