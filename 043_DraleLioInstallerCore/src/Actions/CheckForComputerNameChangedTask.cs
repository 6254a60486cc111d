/*
 * Warns when the shared configuration marks the computer name as changed: the message goes into
 * the error text and the log, and the error detail is then configured with Warning severity.
 */
using jaltaRen.Framework.Common.Logging;

using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions
{
    public class CheckForComputerNameChangedTask : BaseActionTask
    {
        public override void Process()
        {
            ClearErrorDetail();
            if (GlobalData.ConfigurationData.IsComputerNameChanged)
            {
                mErrors.AppendLine("The computer name was changed. Please restart Remote IVR servers. The result of ignoring this message will be the inability of the Remote IVR to connect to the Enterprise server.");
                Logger.Log(Level.Warning, "Computer name was changed. A restart of Remote IVR is required.");
            }
            // Runs whether or not a message was added, so this step never reports above Warning.
            ConfigureErrorDetail(ErrorSeverity.Warning);
        }
    }
}
