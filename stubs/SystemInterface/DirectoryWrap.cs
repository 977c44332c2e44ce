// Stand-in for SystemWrapper.IO.DirectoryWrap: IDirectory over System.IO.Directory.
using System.IO;
using SystemInterface.IO;

namespace SystemWrapper.IO
{
    public class DirectoryWrap : IDirectory
    {
        public void CreateDirectory(string path) => Directory.CreateDirectory(path);

        public void Delete(string path) => Directory.Delete(path);
    }
}
