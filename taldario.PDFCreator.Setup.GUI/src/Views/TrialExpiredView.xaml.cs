using System.Windows.Controls;

namespace taldario.PDFCreator.Setup.GUI.Views
{
    /// <summary>
    /// Interaction logic for TrialExpiredView.xaml
    /// </summary>
    public partial class TrialExpiredView : UserControl
    {
        public TrialExpiredView()
        {
            InitializeComponent();
        }
    }
}
