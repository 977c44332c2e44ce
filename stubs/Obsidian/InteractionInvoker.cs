// Stand-in for taldario.Obsidian (MVVM library): an interaction is shown by the view registered for its type, in a modal window.

using System;
using System.Windows;
using taldario.Obsidian.Helper;
using taldario.Obsidian.Interaction;

namespace taldario.Obsidian.Trigger
{
    public class InteractionInvoker : IInteractionInvoker
    {
        public void Invoke<T>(T interaction) where T : IInteraction
        {
            var registration = ViewRegistry.GetRegistration(interaction.GetType());
            var view = (FrameworkElement)Activator.CreateInstance(registration.View);
            view.DataContext = interaction;

            var window = new Window
            {
                Content = view,
                ResizeMode = registration.Options.ResizeMode,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            };
            window.ShowDialog();
        }
    }
}
