// Stand-in for taldario.Obsidian (MVVM library): an interaction is shown by the view registered for its type, in a modal window.
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using taldario.Obsidian.Interaction;

namespace taldario.Obsidian.Trigger
{
    public class InteractionRequest : IInteractionRequest
    {
        public void Raise<T>(T interaction) where T : IInteraction
        {
            RaiseAsync(interaction);
        }

        public Task<T> RaiseAsync<T>(T interaction) where T : IInteraction
        {
            var completion = new TaskCompletionSource<T>();
            var dispatcher = Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;
            dispatcher.BeginInvoke(() =>
            {
                try
                {
                    InteractionWindow.ShowDialog(interaction);
                    completion.SetResult(interaction);
                }
                catch (Exception ex)
                {
                    completion.SetException(ex);
                }
            });
            return completion.Task;
        }
    }
}
