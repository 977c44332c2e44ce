/*
 * Declares running an external process and mapping the outcome to an ActionResult.
 */
using Microsoft.Deployment.WindowsInstaller;

namespace WixSharpHelpers
{
    public interface IProcessExecutor
    {
        ActionResult ExecuteProcess(string path, string actionName, string arguments);
    }
}
