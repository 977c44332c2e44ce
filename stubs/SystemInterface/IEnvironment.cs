// Stand-in for SystemInterface.IEnvironment (interface over System.Environment): the members the files call.
using System;

namespace SystemInterface
{
    public interface IEnvironment
    {
        string CommandLine { get; }

        OperatingSystem OSVersion { get; }

        void Exit(int exitCode);
    }
}
