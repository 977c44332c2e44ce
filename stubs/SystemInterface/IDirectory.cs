// Stand-in for SystemInterface.IO.IDirectory (interface over System.IO.Directory): the members the files call.
namespace SystemInterface.IO
{
    public interface IDirectory
    {
        void CreateDirectory(string path);

        void Delete(string path);
    }
}
