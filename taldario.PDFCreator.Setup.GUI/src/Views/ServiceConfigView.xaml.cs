/*
 * Code-behind with no logic: the constructor only loads the XAML, and the view inherits its
 * DataContext from its host.
 */
using taldario.PDFCreator.Setup.GUI.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace taldario.PDFCreator.Setup.GUI.Views
{
    /// <summary>
    ///     Interaction logic for ServiceConfigView.xaml
    /// </summary>
    public partial class ServiceConfigView : UserControl
    {
        public ServiceConfigView()
        {
            InitializeComponent();
        }
    }
}
