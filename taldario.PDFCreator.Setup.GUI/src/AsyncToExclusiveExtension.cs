/*
 * Wraps an async command in an ExclusiveAsyncCommand bound to the given Lock, reusing the
 * command's own execute and can-execute delegates.
 */
using taldario.Obsidian;

namespace taldario.PDFCreator.Setup.GUI
{
    public static class AsyncToExclusiveExtension
    {
        public static ExclusiveAsyncCommand ToExclusive(this IAsyncCommand command, Lock commandLock)
        {
            return new ExclusiveAsyncCommand(command.ExecuteAsync, command.CanExecute, commandLock);
        }
    }
}
