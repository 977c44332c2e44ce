/*
 * Holds setup while other known programs are running, waits for them to exit, then sends shutdown
 * requests. A program counts as running when its named mutex exists in another thread.
 * IsStepRequired tests the known list. ExecuteWorkflowStep runs a background loop that stops hot
 * standby, waits on the first held mutex while WarningMessage names it, and repeats until none is
 * held. After the loop, each program in the list without MSI gets a shutdown request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NLog;
using taldario.PDFCreator.Setup.GUI.Translations;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared.Helper;
using taldario.PDFCreator.Setup.Shared.Translations;
using ProjectConstants;

namespace taldario.PDFCreator.Setup.GUI.ViewModels
{
    public class CheckForRunningAppsViewModel : TranslatableViewModelBase<CheckForRunningAppsTranslations>, IWorkflowViewModel
    {
        private readonly NLog.Logger _logger = LogManager.GetCurrentClassLogger();
        private readonly IMutexHelper _mutexHelper;
        private readonly IPDFCreatorShutdownHelper _pdfCreatorShutdownHelper;
        private string _warningMessage;
        /// <summary>
        /// Copied once at construction from the known program mutexes, MSI included, and reused by
        /// both the required check and the wait loop.
        /// </summary>
        private readonly List<MutexName> _mutexList;

        public CheckForRunningAppsViewModel(ITranslationUpdater translationUpdater, IMutexHelper mutexHelper, IPDFCreatorShutdownHelper pdfCreatorShutdownHelper
        )
            : base(translationUpdater)
        {
            _mutexHelper = mutexHelper;
            _mutexList = MutexNames.KnownProgramMutex.ToList();
            _pdfCreatorShutdownHelper = pdfCreatorShutdownHelper;
        }

        public event System.EventHandler ClosingRequest;

        public bool IsStepRequired(UserInput userInput)
        {
            return IsOtherAppRunning();
        }

        private bool IsOtherAppRunning()
        {
            _logger.Debug("Checking if any setup blocking applications are running");
            // Any stops at the first held mutex, so one running known program is enough to make
            // the step required.
            return _mutexList.Any(m => _mutexHelper.ExistsInOtherThread(m.Mutex));
        }

        public string WarningMessage
        {
            get => _warningMessage;
            set
            {
                _warningMessage = value;
                RaisePropertyChanged(nameof(WarningMessage));
            }
        }

        private async Task CheckForRunningApps()
        {
            await Task.Run(() =>
            {
                // Each pass first asks a hot-standby instance to stop, with a one-second timeout,
                // whenever its mutex is held, and then checks the program list again.
                do
                {
                    if (_mutexHelper.ExistsInOtherThread(MutexNames.PdfCreatorStandby.Mutex))
                    {
                        _pdfCreatorShutdownHelper.StopHotStandby(TimeSpan.FromSeconds(1));
                    }
                } while (WaitForRunningApps(_mutexList));

                // Reached only once no listed mutex is held; each program here gets up to five
                // seconds to shut down.
                foreach (var mutexName in MutexNames.KnownProgramMutexWithoutMsi)
                {
                    _pdfCreatorShutdownHelper.Shutdown(mutexName.Mutex, TimeSpan.FromSeconds(5));
                }
            });
        }

        /// <summary>
        /// Checks the mutexes in list order and handles only the first held one: it sets the
        /// warning text, waits up to one second for that mutex and returns true so the caller loops
        /// again. False means none is held. For example, with two programs running, the first
        /// listed is named until it exits, then the second.
        /// </summary>
        private bool WaitForRunningApps(List<MutexName> mutexList)
        {
            foreach (var mutexName in mutexList)
            {
                if (_mutexHelper.ExistsInOtherThread(mutexName.Mutex))
                {
                    // The installer gets its own fixed message instead of the display-name format.
                    if (mutexName.Mutex == MutexNames.Msi.Mutex)
                    {
                        WarningMessage = Translation.MsiIsRunning;
                    }
                    else
                    {
                        WarningMessage = Translation.FormatAppIsRunning(mutexName.DisplayName);
                    }

                    _logger.Info("Waiting for application with mutex to close: " + mutexName.Mutex);
                    _mutexHelper.WaitForMutex(mutexName.Mutex, TimeSpan.FromSeconds(1));
                    return true;
                }
            }

            return false;
        }

        public async Task ExecuteWorkflowStep(UserInput userInput)
        {
            await CheckForRunningApps();
        }

        public CloseButtonBehavior GetCloseButtonBehavior()
        {
            return CloseButtonBehavior.CloseWithWarning;
        }
    }
}
