using NLog;
using System;
using System.Runtime.CompilerServices;

namespace taldario.PDFCreator.Setup.Shared.Helper
{
    /// <summary>
    /// Logs a message under the name of the action (by default the calling method) that writes it.
    /// </summary>
    public static class LoggerExtensions
    {
        public static void Log(this Logger logger, string message, [CallerMemberName] string actionName = "")
        {
            logger.Info(actionName + ": " + message);
        }

        public static void Log(this Logger logger, Exception exception, string message, [CallerMemberName] string actionName = "")
        {
            logger.Error(exception, actionName + ": " + message);
        }
    }
}
