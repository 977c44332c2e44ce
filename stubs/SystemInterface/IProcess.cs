// Stand-in for SystemInterface.Diagnostics.IProcess (interface over System.Diagnostics.Process): the members the files call.
namespace SystemInterface.Diagnostics
{
    public interface IProcess
    {
        int ExitCode { get; }

        void WaitForExit();
    }
}
