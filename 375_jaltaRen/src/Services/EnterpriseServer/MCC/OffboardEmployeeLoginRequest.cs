/*
 * Logs in an employee's non-historical multimedia agents when an EmployeeAcdLoginRequest arrives.
 * Handle resolves the employee; if the employee is unknown, it publishes a Failed
 * EmployeAcdLoginResponse with null resource arrays and stops. Otherwise it walks the chat, email,
 * SMS and open-media agent collections and sends a login device-control message for each
 * non-historical agent. Chat agents are also subject to a Cloudlink check. Finally it clears the
 * employee's blocked multimedia login. No success response is published here.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.ConcurrentAgents;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class OffboardEmployeeLoginRequest : MCCRouterCommand
    {
        private EmployeeAcdLoginRequest mMessage;

        public OffboardEmployeeLoginRequest(EmployeeAcdLoginRequest message, jaltaRen.Services.EnterpriseServer.EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessage = message;
            Logger.Log(this, Level.Info, "New EmployeeAcdLoginRequest received: EmployeeId[{0}]", mMessage.EmployeeId);
        }

        public override void Handle()
        {
            Logger.Log(this, Level.Info, "Handling EmployeeAcdLoginRequest: EmployeeId[{0}]", mMessage.EmployeeId);
            Employee employee = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(mMessage.EmployeeId) as Employee;
            if (employee == null)
            {
                Logger.Log(this, Level.Warning, "No employee found in configuration for EmployeeId[{0}]. Unable to login agents.", mMessage.EmployeeId);
                mEnterpriseServer.ServiceBus.Publish(new EmployeAcdLoginResponse(EmployeeAcdLoginResponseCodes.Failed, mMessage.EmployeeId, (Guid[])null, (Guid[])null, mMessage.CorrelationId));

                return;
            }

            foreach (BAL.DataAnalysis.Devices.Agent chatAgent in employee.ChatAgents.Values)
            {
                // A chat agent logs in when its media server is not Cloudlink-enabled, or when the
                // request says Cloudlink authentication passed. For example, Cloudlink-enabled
                // media with IsCloudlinkAuthenticated null matches neither branch, so that agent
                // is left unchanged.
                if (!chatAgent.MediaServer.CloudlinkEnabled || (mMessage.IsCloudlinkAuthenticated != null && mMessage.IsCloudlinkAuthenticated.Value))
                {
                    if (!chatAgent.IsHistorical)
                        GenerateAndHandleMCCLoginDeviceCtrlMsg(chatAgent);
                }
                else 
                {
                    // Only an explicit false logs the chat agent out, and historical agents are
                    // not excluded on this path.
                    if (mMessage.IsCloudlinkAuthenticated != null && !mMessage.IsCloudlinkAuthenticated.Value)
                    {
                        Logger.Log(this, Level.Debug, "Employee with ID [{0}] is not CloudlinkAuthenticated. Logging out chat agent.", mMessage.EmployeeId);
                        GenerateAndHandleMCCLogoutDeviceCtrl(chatAgent);
                    }
                }
            }

            foreach (BAL.DataAnalysis.Devices.Agent emailAgent in employee.EmailAgents.Values)
            {
                if (!emailAgent.IsHistorical)
                    GenerateAndHandleMCCLoginDeviceCtrlMsg(emailAgent);
            }

            foreach (BAL.DataAnalysis.Devices.Agent smsAgent in employee.SMSAgents.Values)
            {
                if (!smsAgent.IsHistorical)
                    GenerateAndHandleMCCLoginDeviceCtrlMsg(smsAgent);
            } 
            
            foreach (BAL.DataAnalysis.Devices.Agent openMediaAgent in employee.OpenMediaAgents.Values)
            {
                if (!openMediaAgent.IsHistorical)
                    GenerateAndHandleMCCLoginDeviceCtrlMsg(openMediaAgent);
            }

            // This runs after all agents are processed, and also when the employee has none. It
            // removes the blocked multimedia login recorded for this employee ID by
            // OffboardEmployeeLoginBlocked.
            mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.ConcurrentAgentData.RemoveBlockedLoginFromDictionary(new MultimediaLogin(employee.ID));
        }
    }
}
