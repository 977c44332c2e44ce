/*
 * Declares running an install check for a session with given exit status and reason.
 */
using taldario.PDFCreator.Setup.Shared;

namespace WixSharpHelpers.WindowsInstallerSession
{
    public interface IWixInstallCheckRunner
    {
        bool Run(ISessionWrapper sessionWrapper, ExitStatus exitStatus, ExitReason exitReason);
    }
}
