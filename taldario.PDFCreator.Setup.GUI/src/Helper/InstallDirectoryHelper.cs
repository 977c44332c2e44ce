/*
 * Prepares and checks the install directory chosen in setup. EnsurePDFCreatorFolder makes sure the
 * path ends in the edition's install folder name. CheckAccess tests write access by creating and
 * deleting a uniquely named subfolder through the injected directory abstraction.
 */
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

            // Trailing backslashes are stripped so a path that already ends in the folder is
            // recognized, and the comparison ignores case. With folder name "PDFCreator",
            // "C:\Apps\pdfcreator\" returns "C:\Apps\pdfcreator", while "C:\Apps" becomes
            // "C:\Apps\PDFCreator".
            string trimmedDir = dir.TrimEnd('\\');
            if (PathSafe.GetFileName(trimmedDir).Equals(installFolderName, System.StringComparison.InvariantCultureIgnoreCase))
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
                // A GUID in "N" format (32 hex digits, no dashes) keeps the probe name from
                // clashing with an existing folder.
                string tempPath = PathSafe.Combine(installDirectory, "temp" + System.Guid.NewGuid().ToString("N"));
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
