// Stand-in for taldario.Obsidian (MVVM library): an interaction is shown by the view registered for its type, in a modal window.
using System.Threading.Tasks;
using System.Windows.Input;

namespace taldario.Obsidian
{
    public interface IAsyncCommand : ICommand
    {
        Task ExecuteAsync(object parameter);
    }
}
