// Stand-in for SystemWrapper.Diagnostics.ProcessWrap: IProcess over a System.Diagnostics.Process.
using System.Diagnostics;
using SystemInterface.Diagnostics;

namespace SystemWrapper.Diagnostics
{
    public class ProcessWrap : IProcess
    {
        private readonly Process _process;

        public ProcessWrap(Process process)
        {
            _process = process;
        }

        public int ExitCode => _process.ExitCode;

        public void WaitForExit() => _process.WaitForExit();
    }
}
