/*
 * Takes an AcdLogout message for an employee on a media server and, when handled, only logs it. It
 * writes a verbose trace on creation and on handling, then a warning that agent logout is not
 * acted on here because an employee logout request is expected instead.
 */
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;

using MassTransit;
using jaltaRen.Common;
using global::Elderix.PlatformGateway.Messaging;
using jaltaRen.Interfaces;
using jaltaRen.Services.EnterpriseServer.Properties;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Class for handling  agent request
    /// </summary>
    public class OffboardAcdLogoutCommand : MCCRouterCommand
    {
        private AcdLogout mMessage;

        public OffboardAcdLogoutCommand(AcdLogout message, EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessage = message;
            Logger.Log(Level.Verbose, "New AcdLogout received: EmployeeID[{0}] Media[{1}]", mMessage.EmployeeId, mMessage.MediaServer);
        }

        public override void Handle()
        {
            Logger.Log(Level.Verbose, "Handling AcdLogout message: EmployeeID[{0}] Media[{1}]", mMessage.EmployeeId, mMessage.MediaServer);

            // Nothing is logged out and no event is raised. This warning is the whole effect of
            // Handle, so no agent state changes because of this command.
            Logger.Log(Level.Warn, "No handling for Agent Logout Command. Expecting Employee logout request. ID[{0}]", mMessage.EmployeeId);
        }
    }
}
