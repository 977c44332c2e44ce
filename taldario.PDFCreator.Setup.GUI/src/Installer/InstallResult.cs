/*
 * Immutable result of an installer run that holds the numeric exit code together with a reason and
 * a status from the shared setup types. ToString prints all three for logging, with the status
 * under the label SetupResult.
 */
using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI.Installer
{
    public class InstallResult
    {
        public InstallResult(int exitCode, ExitReason exitReason, ExitStatus exitStatus)
        {
            ExitCode = exitCode;
            ExitReason = exitReason;
            ExitStatus = exitStatus;
        }

        public int ExitCode { get; }
        public ExitReason ExitReason { get; }
        public ExitStatus ExitStatus { get; }

        public override string ToString()
        {
            return $"ExitCode: {ExitCode}, ExitReason: {ExitReason}, SetupResult: {ExitStatus}";
        }
    }
}
