/*
 * Code-behind whose only logic gives the log button focus once it loads, so the error screen opens
 * with that button active.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using taldario.PDFCreator.Setup.GUI.ViewModels;

namespace taldario.PDFCreator.Setup.GUI.Views
{
    /// <summary>
    ///     Interaction logic for ErrorView.xaml
    /// </summary>
    public partial class ErrorView : UserControl
    {
        public ErrorView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs per load of the button, so focus is set again each time this view is shown anew.
        /// </summary>
        private void LogButton_OnLoaded(object sender, RoutedEventArgs e)
        {
            FocusManager.SetFocusedElement(this, LogButton);
            Keyboard.Focus(LogButton);
        }
    }
}
