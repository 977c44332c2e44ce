// Stand-in for taldario.Obsidian (MVVM library): an interaction is shown by the view registered for its type, in a modal window.

using System.Windows.Forms;
using taldario.Obsidian.Interaction;
using taldario.Obsidian.Interaction.DialogInteractions;

namespace taldario.Obsidian.Trigger
{
    public class InteractionInvoker : IInteractionInvoker
    {
        public void Invoke<T>(T interaction) where T : IInteraction
        {
            if (interaction is FolderBrowserInteraction folderBrowserInteraction)
                ShowFolderBrowser(folderBrowserInteraction);
            else
                InteractionWindow.ShowDialog(interaction);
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
