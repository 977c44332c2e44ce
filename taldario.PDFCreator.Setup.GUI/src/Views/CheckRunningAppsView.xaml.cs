using System.Windows.Controls;

namespace taldario.PDFCreator.Setup.GUI.Views
{
    /// <summary>
    /// Interaction logic for CheckRunningAppsView.xaml
    /// </summary>
    public partial class CheckRunningAppsView : UserControl
    {
        public CheckRunningAppsView()
        {
            InitializeComponent();
        }
    }
}
