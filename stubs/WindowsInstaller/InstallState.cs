// Stand-in for Microsoft.Deployment.WindowsInstaller.InstallState (Windows Installer custom-action API):
// the state of a feature.
namespace Microsoft.Deployment.WindowsInstaller
{
    public enum InstallState
    {
        Unknown,
        Absent,
        Local
    }
}
