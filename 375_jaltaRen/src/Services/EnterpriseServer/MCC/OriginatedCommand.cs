/*
 * Handles an originated message; the constructor logs its message ID, event time and media ID at
 * debug level and passes only the server to the base.
 */
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using jaltaRen.Framework.Common;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public partial class OriginatedCommand : MCCRouterCommand
    {

        public OriginatedCommand(OriginatedMessage message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            // The ShouldLog check skips formatting the message when debug logging is off.
            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, "New OriginatedCommand received: MessageID[{0}], EventTime[{1}], MediaID[{2}]", message.MessageID, message.EventTime, message.MediaID);
            }
        }
    }
}
