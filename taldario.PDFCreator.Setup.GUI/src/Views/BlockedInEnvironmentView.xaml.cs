/*
 * Code-behind that takes its view model through the constructor and has no other logic.
 */
using taldario.PDFCreator.Setup.GUI.ViewModels;
using System.Windows.Controls;

namespace taldario.PDFCreator.Setup.GUI.Views
{
    /// <summary>
    /// Interaction logic for BlockedInEnvironmentView.xaml
    /// </summary>
    public partial class BlockedInEnvironmentView : UserControl
    {
        public BlockedInEnvironmentView(BlockedInEnvironmentViewModel viewModel)
        {
            // DataContext is assigned before InitializeComponent, so bindings resolve against the
            // view model from the start.
            DataContext = viewModel;
            InitializeComponent();
        }
    }
}
