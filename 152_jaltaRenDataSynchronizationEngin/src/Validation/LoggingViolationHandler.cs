/*
 * Handles validation violations by writing each message to the log at error level.
 */
using jaltaRen.Framework.Common.Logging;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace jaltaRen.DataSynchronizationEngine.Validation
{
    internal class LoggingViolationHandler : IValidationViolationHandler
    {
        public void HandleViolation(string violationMessage)
        {
            Logger.Log(this, Level.ERR, violationMessage);
        }
    }
}
