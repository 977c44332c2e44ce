using Microsoft.Deployment.WindowsInstaller;
using NLog;
using taldario.PDFCreator.Setup.Shared.Helper;
using System.Diagnostics;
using System.IO;

namespace WixSharpHelpers
{
    public class ProcessExecutor : IProcessExecutor
    {
        private readonly Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        public ActionResult ExecuteProcess(string path, string actionName, string arguments)
        {
            _logger.Log("Start", actionName);

            var actionResult = ActionResult.Success;

            _logger.Log(path, actionName);
            _logger.Log("arguments: " + arguments, actionName);

            if (!File.Exists(path))
            {
                _logger.Log("\"" + path + "\" doesn't exist!:", actionName);
                return ActionResult.GenericError;
            }

            var p = new Process();

            p.StartInfo.FileName = path;

            var workingDirectory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(workingDirectory))
            {
                p.StartInfo.WorkingDirectory = workingDirectory;
            }

            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            p.StartInfo.Arguments = arguments;
            p.Start();

            if (!p.WaitForExit(60000))
            {
                _logger.Log("Process hangs longer than 60 seconds!", actionName);
                _logger.Log("Try to kill the process.", actionName);

                p.Kill();

                _logger.Log("Process killed.", actionName);
                actionResult = ActionResult.GenericError;
            }

            _logger.Log("ExitCode: " + p.ExitCode, actionName);
            _logger.Log("ActionResult: " + actionResult, actionName);
            _logger.Log("End", actionName);

            return actionResult;
        }
    }
}
