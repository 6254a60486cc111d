/*
 * Records that an employee's login was blocked, in the concurrent-agents data held by the device
 * manager. Handle resolves the employee by key and stops with a warning if it is unknown.
 * Otherwise it adds a voice entry carrying the agent id, a multimedia entry, both or neither,
 * depending on the two flags, each stamped with local time.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class OffboardEmployeeLoginBlocked : MCCRouterCommand
    {
        Server.Messaging.EmployeeLoginBlocked mMessage;

        public OffboardEmployeeLoginBlocked(Server.Messaging.EmployeeLoginBlocked message, jaltaRen.Services.EnterpriseServer.EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessage = message;
            Logger.Log(Level.Info, "New EmployeeLoginBlocked message received for EmployeeId [{0}] AgentId [{1}] isVoice [{2}] isMultimedia [{3}]", mMessage.EmployeeId, mMessage.AgentId, mMessage.IsVoice, mMessage.IsMultimedia);
        }

        public override void Handle()
        {
            Employee employee = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(mMessage.EmployeeId) as Employee;
            if (employee == null)
            {
                Logger.Log(Level.Warning, new Framework.Common.Logging.Token(typeof(OffboardEmployeeLoginBlocked)), "EmployeeId [{0}] not found in configuration. Unable to add employee to dictionary.", mMessage.EmployeeId);
                return;
            }

            jaltaRen.BAL.DataAnalysis.ConcurrentAgents.ConcurrentAgentsData data = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.ConcurrentAgentData;
            // The two flags are independent, so one message can add two entries.
            // OffboardEmployeeLoginRequest later removes the multimedia entry for the same
            // employee.
            if (mMessage.IsVoice)
                data.AddBlockedLoginToDictionary(new BAL.DataAnalysis.ConcurrentAgents.VoiceLogin(employee.ID, mMessage.AgentId, DateTime.Now));
            if(mMessage.IsMultimedia)
                data.AddBlockedLoginToDictionary(new BAL.DataAnalysis.ConcurrentAgents.MultimediaLogin(employee.ID, DateTime.Now));
        }
    }
}
