// Stand-in for SystemWrapper.EnvironmentWrap: IEnvironment over System.Environment.
using System;
using SystemInterface;

namespace SystemWrapper
{
    public class EnvironmentWrap : IEnvironment
    {
        public string CommandLine => Environment.CommandLine;

        public OperatingSystem OSVersion => Environment.OSVersion;

        public void Exit(int exitCode) => Environment.Exit(exitCode);
    }
}
