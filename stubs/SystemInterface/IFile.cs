// Stand-in for SystemInterface.IO.IFile (interface over System.IO.File): the members the files call.
namespace SystemInterface.IO
{
    public interface IFile
    {
        string ReadAllText(string path);

        string[] ReadAllLines(string path);

        void WriteAllText(string path, string contents);

        void Copy(string sourceFileName, string destFileName, bool overwrite);

        bool Exists(string path);

        void Delete(string path);
    }
}
