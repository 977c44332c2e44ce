// Stand-in for SystemInterface.IO.IPath (interface over System.IO.Path): the members the files call.
namespace SystemInterface.IO
{
    public interface IPath
    {
        string GetTempFileName();

        string GetTempPath();
    }
}
