/*
 * A mutable record of one setup run's progress and result, read by the install check metric and by
 * the success check.
 */
using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI
{
    public class SetupStatus
    {
        public bool IsUpdate { get; set; }
        public WorkflowStep CurrentStep { get; set; }
        public bool IsCompleted { get; set; }
        public ExitStatus ExitStatus { get; set; }
        public ExitReason ExitReason { get; set; }
        public int MsiExitCode { get; set; }
    }
}
