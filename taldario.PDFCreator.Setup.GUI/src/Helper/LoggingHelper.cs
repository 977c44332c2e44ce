using NLog;
using NLog.Config;
using NLog.Layouts;
using NLog.Targets;
using taldario.PDFCreator.Setup.GUI.Workflow;
using taldario.PDFCreator.Setup.Shared;
using System.IO;
using System.Text;
using SystemInterface.IO;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public class LoggingHelper : ILoggingHelper
    {
        private readonly IFile _file;

        public string LogFilename => "PDFCreator-Setup.log";

        public LoggingHelper(IFile file)
        {
            _file = file;
        }

        public void InitLogging()
        {
            LoggingConfiguration config = new LoggingConfiguration();

            FileTarget fileTarget = new FileTarget { Name = "log", FileName = LogFilename };
            config.LoggingRules.Add(new LoggingRule("*", LogLevel.Info, fileTarget));

            LogManager.Configuration = config;
        }

        public void CopyLogFilesToFolder(UserInput userInput, ExitReason exitReason, string msiLogFile)
        {
            try
            {
                // For successful events, store the log in the install folder. Otherwise, store it in temp
                string path = exitReason.IsSuccess()
                    ? userInput.InstallDirectory
                    : Path.GetTempPath();

                //Copy PDFCreator-Setup.log into destination folder
                StringBuilder log = new StringBuilder();

                using (FileStream fs = new FileStream(LogFilename, FileMode.Open, FileAccess.Read,
                    FileShare.ReadWrite))
                using (StreamReader reader = new StreamReader(fs))
                {
                    log.Append(reader.ReadToEnd());
                }

                //Copy MSI log file content if available
                if (msiLogFile != null && _file.Exists(msiLogFile))
                {
                    var lines = _file.ReadAllLines(msiLogFile);
                    log.Append(string.Join(System.Environment.NewLine, lines));
                }

                string destinationFilename = PathSafe.Combine(path, LogFilename);
                _file.WriteAllText(destinationFilename, log.ToString());
            }
            catch
            {
                // Ignore any file access errors because we probably do not have admin permissions in the install dir etc
            }
        }
    }
}
