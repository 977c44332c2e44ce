// Stand-in for SystemWrapper.IO.FileWrap: IFile over System.IO.File.
using System.IO;
using SystemInterface.IO;

namespace SystemWrapper.IO
{
    public class FileWrap : IFile
    {
        public string ReadAllText(string path) => File.ReadAllText(path);

        public string[] ReadAllLines(string path) => File.ReadAllLines(path);

        public void WriteAllText(string path, string contents) => File.WriteAllText(path, contents);

        public void Copy(string sourceFileName, string destFileName, bool overwrite) => File.Copy(sourceFileName, destFileName, overwrite);

        public bool Exists(string path) => File.Exists(path);

        public void Delete(string path) => File.Delete(path);
    }
}
