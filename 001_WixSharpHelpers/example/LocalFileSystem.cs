// The example's files and paths for PrinterHelper: IPath and IFile over System.IO.
using System.IO;
using SystemInterface.IO;

namespace WixSharpHelpersExample
{
    public class LocalFileSystem : IPath, IFile
    {
        public string GetTempFileName()
        {
            return Path.GetTempFileName();
        }

        public string ReadAllText(string path)
        {
            return File.ReadAllText(path);
        }

        public void Delete(string path)
        {
            File.Delete(path);
        }
    }
}
