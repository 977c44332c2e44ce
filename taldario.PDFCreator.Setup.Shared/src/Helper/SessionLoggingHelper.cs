using Microsoft.Deployment.WindowsInstaller;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// Routes all NLog output into the log of the given installer session and hands out the logger for an action.
    /// </summary>
    public static class SessionLoggingHelper
    {
        private const string TargetName = "InstallerSession";

        public static Logger ConfigureLogger(Session session, string actionName)
        {
            var config = LogManager.Configuration ?? new LoggingConfiguration();
            config.RemoveTarget(TargetName);

            var target = new MethodCallTarget(TargetName, (logEvent, parameters) =>
                session.Log(logEvent.LoggerName + ": " + logEvent.FormattedMessage + (logEvent.Exception == null ? "" : " " + logEvent.Exception)));
            config.AddRule(LogLevel.Debug, LogLevel.Fatal, target);
            LogManager.Configuration = config;

            return LogManager.GetLogger(actionName);
        }
    }
}
