/*
 * Drives a whole setup run, from command-line arguments to exit reason. Run prepares install-check
 * data, logging and the setup runner, then builds user input from defaults, the registry and the
 * command line. It checks the launch conditions and then either shows the main window or runs the
 * very silent installer. Log copying and the install check run afterwards on every path, including
 * failed launch conditions.
 */
using taldario.PDFCreator.Setup.GUI.Helper;
using taldario.PDFCreator.Setup.GUI.Installer;
using taldario.PDFCreator.Setup.GUI.LaunchConditions;
using taldario.PDFCreator.Setup.Shared;
using taldario.PDFCreator.Setup.Shared.Helper;
using System.Collections.Generic;
using Workflow = taldario.PDFCreator.Setup.GUI.Workflow;

namespace taldario.PDFCreator.Setup.GUI
{
    public class SetupWorkflow
    {
        private readonly IEnumerable<ILaunchCondition> _launchConditions;
        private readonly IUserInputHelper _userInputHelper;
        private readonly IGuiInstallCheckRunner _guiInstallCheckRunner;
        private readonly ICommandLineHelper _commandLineHelper;
        private readonly IMainWindowLauncher _mainWindowLauncher;
        private readonly IVerySilentInstaller _verySilentInstaller;
        private readonly ILoggingHelper _loggingHelper;
        private readonly ISetupRunner _setupRunner;
        private readonly IPDFCreatorRegistryHelper _registryHelper;

        public SetupWorkflow(IEnumerable<ILaunchCondition> launchConditions,
                          ISetupRunner setupRunner,
                          IUserInputHelper userInputHelper,
                          IGuiInstallCheckRunner guiInstallCheckRunner,
                          ICommandLineHelper commandLineHelper,
                          IMainWindowLauncher mainWindowLauncher,
                          IVerySilentInstaller verySilentInstaller,
                          ILoggingHelper loggingHelper,
                          IPDFCreatorRegistryHelper registryHelper)
        {
            _launchConditions = launchConditions;
            _setupRunner = setupRunner;
            _userInputHelper = userInputHelper;
            _guiInstallCheckRunner = guiInstallCheckRunner;
            _commandLineHelper = commandLineHelper;
            _mainWindowLauncher = mainWindowLauncher;
            _verySilentInstaller = verySilentInstaller;
            _loggingHelper = loggingHelper;
            _registryHelper = registryHelper;
        }

        public ExitReason Run(string[] commandLineArgs)
        {
            // Called first so that the recorded start time and PDF Architect version come before
            // everything else in the run.
            _guiInstallCheckRunner.InitializeInstallCheckData();

            _loggingHelper.InitLogging();
            _setupRunner.InitSetup();

            var userInput = _userInputHelper.GenerateDefaultUserInput();
            userInput.InternalLicenseServerUrl = _registryHelper.GetInternalLicenseServerUrl();

            // Order matters: command-line values overwrite the defaults and the registry's license
            // server URL. Restrictions are applied last, so they see the final values.
            _commandLineHelper.Evaluate(userInput, commandLineArgs);
            _userInputHelper.ApplyRestrictions(userInput);

            // Only NotSilent is interactive; both Silent and VerySilent go through the very silent
            // installer.
            bool isInteractive = userInput.SetupMode == SetupMode.NotSilent;

            ExitReason exitReason = CheckLaunchConditions(isInteractive);

            if (exitReason.IsSuccess())
            {
                if (isInteractive)
                {
                    exitReason = _mainWindowLauncher.LaunchMainWindow(userInput);
                }
                else
                {
                    // Blocks the calling thread until the async install finishes.
                    exitReason = _verySilentInstaller.Run(userInput).GetAwaiter().GetResult();
                }
            }

            var logFile = _setupRunner.LogFile;
            _loggingHelper.CopyLogFilesToFolder(userInput, exitReason, logFile);

            // Runs whatever the outcome, and its bool result is ignored.
            _guiInstallCheckRunner.Run(userInput);

            return exitReason;
        }

        private ExitReason CheckLaunchConditions(bool isInteractive)
        {
            // Conditions run in sequence and the first failure stops the check; an empty list
            // gives ExitReason.None.
            foreach (var condition in _launchConditions)
            {
                var exitReason = condition.CheckCondition(isInteractive);
                if (exitReason.IsSuccess() == false)
                {
                    return exitReason;
                }
            }
            return ExitReason.None;
        }
    }
}
