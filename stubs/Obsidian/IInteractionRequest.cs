// Stand-in for taldario.Obsidian (MVVM library): an interaction is shown by the view registered for its type, in a modal window.
using System.Threading.Tasks;
using taldario.Obsidian.Interaction;

namespace taldario.Obsidian.Trigger
{
    public interface IInteractionRequest
    {
        /// <summary>Shows the interaction without waiting for the user.</summary>
        void Raise<T>(T interaction) where T : IInteraction;

        /// <summary>Shows the interaction; the task gives it back when the user has closed it.</summary>
        Task<T> RaiseAsync<T>(T interaction) where T : IInteraction;
    }
}
