/*
 * Shows the main setup window for the given user input and returns the exit reason the view model
 * holds once the dialog call returns.
 */
using taldario.Banners.Helper;
using taldario.PDFCreator.Setup.GUI.ViewModels;
using taldario.PDFCreator.Setup.GUI.Views;
using taldario.PDFCreator.Setup.Shared;
using UserInput = taldario.PDFCreator.Setup.GUI.Workflow.UserInput;

namespace taldario.PDFCreator.Setup.GUI
{
    // Full qualify reference to Workflow.UserInput because Views.UserInput exists too!
    public class MainWindowLauncher : IMainWindowLauncher
    {
        private readonly MainWindowViewModel _viewModel;
        private readonly IWindowHandleProvider _windowHandleProvider;

        public MainWindowLauncher(MainWindowViewModel viewModel, IWindowHandleProvider windowHandleProvider)
        {
            _viewModel = viewModel;
            _windowHandleProvider = windowHandleProvider;
        }

        public ExitReason LaunchMainWindow(UserInput userInput)
        {
            // A new window is created on each call, but it reuses the single injected view model,
            // so that model's state carries over between launches.
            var mainWindow = new MainWindow(_viewModel, _windowHandleProvider);
            mainWindow.ShowDialog(userInput);

            return _viewModel.ExitReason;
        }
    }
}
