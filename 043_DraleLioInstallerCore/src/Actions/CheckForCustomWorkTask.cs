/*
 * Warns that an upgrade is not recommended when Common.CustomWorkHasBeenDone is true, adding the
 * message to the error text and the log; the error detail is then configured with Warning
 * severity, so the outcome is a warning rather than an error.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings;
using DraleLio.Installer.Core.Data;
namespace DraleLio.Installer.Core.Actions
{
    public class CheckForCustomWorkTask : BaseActionTask
    {
        public override void Process()
        {
            ClearErrorDetail();
            if (Common.CustomWorkHasBeenDone)
            {
                mErrors.AppendLine("This system has been identified as a custom installation. Please contact the Elderix Contact Center Support group for information on the best way to proceed. The result of ignoring this message could impact the customers' experience after the upgrade is complete.");
                Logger.Log(Level.Warning, "Custom work has been performed on this machine. An upgrade is not recommended.");
            }
            ConfigureErrorDetail(ErrorSeverity.Warning);
        }
    }
}
