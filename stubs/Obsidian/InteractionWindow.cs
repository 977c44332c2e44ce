// Stand-in for taldario.Obsidian (MVVM library): an interaction is shown by the view registered for its type, in a modal window.
using System.Windows;
using taldario.Obsidian.Helper;
using taldario.Obsidian.Interaction;
using taldario.Obsidian.Interaction.DialogInteractions;
using FolderBrowserDialog = System.Windows.Forms.FolderBrowserDialog;
using DialogResult = System.Windows.Forms.DialogResult;

namespace taldario.Obsidian.Trigger
{
    internal static class InteractionWindow
    {
        /// <summary>
        /// Shows the view registered for the interaction's type in a modal window. A view whose view model shows
        /// interactions is handed the interaction; any other view gets it as its data context. A folder browser is
        /// the system's folder dialog.
        /// </summary>
        public static void ShowDialog(IInteraction interaction)
        {
            if (interaction is FolderBrowserInteraction folderBrowserInteraction)
            {
                ShowFolderBrowser(folderBrowserInteraction);
                return;
            }

            var registration = ViewRegistry.GetRegistration(interaction.GetType());
            var view = (FrameworkElement)ViewRegistry.ViewFactory(registration.View);

            var window = new Window
            {
                Content = view,
                ResizeMode = registration.Options.ResizeMode,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };

            if (view.DataContext is IInteractionAware interactionAware)
                interactionAware.SetInteraction(interaction, window.Close);
            else
                view.DataContext = interaction;

            window.ShowDialog();
        }

        private static void ShowFolderBrowser(FolderBrowserInteraction interaction)
        {
            using (var dialog = new FolderBrowserDialog { Description = interaction.Description, SelectedPath = interaction.SelectedPath })
            {
                interaction.Success = dialog.ShowDialog() == DialogResult.OK;
                if (interaction.Success)
                    interaction.SelectedPath = dialog.SelectedPath;
            }
        }
    }
}
