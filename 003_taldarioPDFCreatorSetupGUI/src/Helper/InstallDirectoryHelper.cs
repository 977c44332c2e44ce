using NLog;
using taldario.PDFCreator.Setup.Shared;
using SystemInterface.IO;
using PathSafe = SystemInterface.IO.PathSafe;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class InstallDirectoryHelper : IInstallDirectoryHelper
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly IDirectory _directory;
        private readonly IEditionProperties _editionProperties;

        public InstallDirectoryHelper(IDirectory directory, IEditionProperties editionProperties)
        {
            _directory = directory;
            _editionProperties = editionProperties;
        }

        public string EnsurePDFCreatorFolder(string dir)
        {
            string installFolderName = _editionProperties.InstallFolderName;

            string trimmedDir = dir.TrimEnd('\\');
            if (trimmedDir.EndsWith(installFolderName, System.StringComparison.InvariantCultureIgnoreCase))
            {
                return trimmedDir;
            }

            return PathSafe.Combine(dir, installFolderName);
        }

        public bool CheckAccess(string installDirectory)
        {
            // Create a temp folder to check for write access
            try
            {
                string tempPath = PathSafe.Combine(installDirectory, "temp");
                _directory.CreateDirectory(tempPath);

                //directory created, now delete it
                _directory.Delete(tempPath);
                return true;
            }
            catch (System.Exception ex)
            {
                Logger.Error("No access to install path: " + ex.Message);
                return false;
            }
        }
    }
}
