using System;
using NLog;
using taldario.PDFCreator.Setup.Shared;

namespace taldario.PDFCreator.Setup.GUI.Commands
{
    /// <summary>
    /// Opens the address in the user's browser. The setup runs elevated, so the browser is started as the user who
    /// is signed in; a failure is only logged.
    /// </summary>
    public class UrlOpenCommand : IUrlOpenCommand
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly IProcessStarter _processStarter;

        public UrlOpenCommand(IProcessStarter processStarter)
        {
            _processStarter = processStarter;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            var url = parameter as string;
            if (string.IsNullOrEmpty(url))
                return;

            try
            {
                _processStarter.StartUnelevated(url);
            }
            catch (Exception ex)
            {
                Logger.Warn(ex, "Could not open " + url);
            }
        }
    }
}
