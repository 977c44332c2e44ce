using System.Collections.Generic;
using NLog;
using taldario.PDFCreator.Core.Startup.StartConditions;

namespace taldario.PDFCreator.Core.Startup
{
    public class CheckAllStartupConditions
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly IEnumerable<IStartupCondition> _startupConditions;

        public CheckAllStartupConditions(IEnumerable<IStartupCondition> startupConditions)
        {
            _startupConditions = startupConditions;
        }

        /// <summary>Checks the conditions in their order and stops at the first that fails.</summary>
        public StartupConditionResult CheckAll()
        {
            foreach (var startupCondition in _startupConditions)
            {
                var result = startupCondition.Check();
                if (!result.IsSuccessful)
                {
                    Logger.Warn($"Startup condition {startupCondition.GetType().Name} failed: {result.Message}");
                    return result;
                }
            }

            return StartupConditionResult.BuildSuccess();
        }
    }
}
