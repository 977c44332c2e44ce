// Stand-in for Microsoft.Deployment.WindowsInstaller.FeatureInfo (Windows Installer custom-action API):
// one feature of the running installer package and its state.
namespace Microsoft.Deployment.WindowsInstaller
{
    public class FeatureInfo
    {
        public FeatureInfo(string name, InstallState currentState)
        {
            Name = name;
            CurrentState = currentState;
        }

        public string Name { get; }

        public InstallState CurrentState { get; }
    }
}
