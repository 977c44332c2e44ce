// Stand-in for taldario.Obsidian (MVVM library): an interaction is shown by the view registered for its type, in a modal window.
using System.Windows;
using taldario.Obsidian.Helper;
using taldario.Obsidian.Interaction;

namespace taldario.Obsidian.Trigger
{
    internal static class InteractionWindow
    {
        /// <summary>
        /// Shows the view registered for the interaction's type in a modal window. A view whose view model shows
        /// interactions is handed the interaction; any other view gets it as its data context.
        /// </summary>
        public static void ShowDialog(IInteraction interaction)
        {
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
    }
}
