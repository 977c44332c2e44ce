/*
 * Hosts the wizard: the constructor binds the window to its view model and registers itself with
 * the window handle provider, ShowDialog(UserInput) stores the input, and on Loaded the view
 * model's Run is awaited with that input before the window closes. Closing is refused while the
 * view model hides its close button. Dragging starts from a left click on the root grid or from a
 * DragEvent bubbled up by any child element.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using MahApps.Metro.Controls;
using taldario.Banners.Helper;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI.Views
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// Bubbling routed event, so an element anywhere inside the window can raise it and the
        /// window handles it by starting a drag.
        /// </summary>
        public static readonly RoutedEvent BubbledDragEvent = EventManager.RegisterRoutedEvent("DragEvent", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(object));

        public event RoutedEventHandler DragEvent
        {
            add { AddHandler(BubbledDragEvent, value); }
            remove { RemoveHandler(BubbledDragEvent, value); }
        }

        private readonly MainWindowViewModel _viewModel;
        private UserInput _userInput;

        public MainWindow(MainWindowViewModel viewModel, IWindowHandleProvider windowHandleProvider)
        {
            _viewModel = viewModel;
            DataContext = _viewModel;
            // Lets the view model end the wizard; the Closing check below still applies to this
            // call.
            _viewModel.ClosingRequest += (sender, e) => Close();

            InitializeComponent();
            
            windowHandleProvider.MainWindow = this;

            DragEvent += OnBubbledDrag;
        }

        public void ShowDialog(UserInput userInput)
        {
            // Must be stored before the modal show, because Loaded, which passes it to Run, fires
            // during ShowDialog.
            _userInput = userInput;
            ShowDialog();
        }

        private void MainWindow_OnClosing(object sender, CancelEventArgs e)
        {
            // Cancels any close, including the Close calls in this class, while ShowCloseButton is
            // false.
            e.Cancel = !_viewModel.ShowCloseButton;
        }

        private async void MainWindow_OnLoaded(object sender, RoutedEventArgs e)
        { 
            await _viewModel.Run(_userInput);
            Close();
        }

        void OnBubbledDrag(object sender, RoutedEventArgs e)
        {
            DoDrag();
        }

        void DoDrag()
        {
            // DragMove needs the left mouse button held down while it runs.
            DragMove();
        }

        void UIElement_OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DoDrag();
        }
    }
}
