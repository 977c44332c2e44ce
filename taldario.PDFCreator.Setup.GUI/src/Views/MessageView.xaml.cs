using System.Windows.Controls;
using taldario.PDFCreator.Setup.GUI.Interactions;

namespace taldario.PDFCreator.Setup.GUI.Views
{
    /// <summary>
    /// Interaction logic for MessageView.xaml
    /// </summary>
    public partial class MessageView : UserControl
    {
        public MessageView(MessageViewModel viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
