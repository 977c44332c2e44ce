// Stand-in for SystemWrapper.IO.PathWrap: IPath over System.IO.Path.
using System.IO;
using SystemInterface.IO;

namespace SystemWrapper.IO
{
    public class PathWrap : IPath
    {
        public string GetTempFileName() => Path.GetTempFileName();

        public string GetTempPath() => Path.GetTempPath();
    }
}
