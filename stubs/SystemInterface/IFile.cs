// Stand-in for SystemInterface.IO.IFile (interface over System.IO.File): the members the files call.
namespace SystemInterface.IO
{
    public interface IFile
    {
        string ReadAllText(string path);

        void Delete(string path);
    }
}
