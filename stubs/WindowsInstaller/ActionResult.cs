// Stand-in for Microsoft.Deployment.WindowsInstaller.ActionResult (Windows Installer custom-action API):
// the result a custom action hands back to the installer.
namespace Microsoft.Deployment.WindowsInstaller
{
    public enum ActionResult
    {
        Success,
        Failure,
        GenericError
    }
}
