/*
 * Makes async commands mutually exclusive through a shared Lock object. Every command built with
 * the same Lock reports CanExecute false while any of them is running. Execution sets Locked
 * before awaiting the action and clears it in a finally block.
 */
using taldario.Obsidian;
using System;
using System.Threading.Tasks;

namespace taldario.PDFCreator.Setup.GUI
{
    public class Lock
    {
        /// <summary>
        /// A plain flag with no synchronisation; commands read and write it directly.
        /// </summary>
        public bool Locked { get; set; }
    }

    public class ExclusiveAsyncCommand : AsyncCommandBase
    {
        private readonly Func<object, Task> _asyncFunc;
        private readonly Predicate<object> _canExecute;

        public bool IsExecuting { get; set; }

        public ExclusiveAsyncCommand(Func<object, Task> executeMethod, Lock commandLock)
            : this(executeMethod, obj => true, commandLock) { }

        public ExclusiveAsyncCommand(Func<object, Task> executeMethod, Predicate<object> canExecuteMethod, Lock commandLock)
        {
            _canExecute = CombineLockAndPredicate(commandLock, canExecuteMethod);
            _asyncFunc = CombineLockAndTask(commandLock, executeMethod);
        }

        private static Predicate<object> CombineLockAndPredicate(Lock commandLock, Predicate<object> predicate)
        {
            // The lock is read on every call before the caller's predicate, so the result changes
            // as other commands start and finish.
            return (obj) => !commandLock.Locked && predicate(obj);
        }

        private Func<object, Task> CombineLockAndTask(Lock commandLock, Func<object, Task> action)
        {
            return async (obj) =>
            {
                try
                {
                    IsExecuting = true;
                    RaisePropertyChanged(nameof(IsExecuting));
                    commandLock.Locked = true;
                    await action(obj);
                }
                finally
                {
                    // Reset in finally, so a faulted action still releases the lock for the other
                    // commands and clears IsExecuting.
                    commandLock.Locked = false;
                    IsExecuting = false;
                    RaisePropertyChanged(nameof(IsExecuting));
                }
            };
        }

        public override bool CanExecute(object parameter)
        {
            return _canExecute(parameter);
        }

        public override Task ExecuteAsync(object parameter)
        {
            return _asyncFunc(parameter);
        }
    }
}
