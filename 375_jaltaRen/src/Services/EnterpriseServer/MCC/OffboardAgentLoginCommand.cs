/*
 * Turns an incoming ACD login response for an offboard agent into conversation events and a reply
 * on the service bus. The constructor only stores and logs the message. Handle resolves the media
 * server and agent through the device manager. When the agent is not yet logged in, it emits an
 * AcdLogIn event, and a ChangeAgentGroup event if the agent has default groups. It then publishes
 * an EmployeAcdLoginResponse that echoes the agent id and CorrelationId. A missing employee
 * returns without any reply.
 */
using System;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using global::Elderix.PlatformGateway.Messaging;

namespace jaltaRen.Services.EnterpriseServer.MCC
{

    public class OffboardAgentLoginCommand : MCCRouterCommand
    {
        private AcdLoginResponse mMessage;

        public OffboardAgentLoginCommand(AcdLoginResponse message, jaltaRen.Services.EnterpriseServer.EnterpriseServer enterpriseServer)
            : base(enterpriseServer)
        {
            mMessage = message;
           Logger.Log(Level.Info, "New OffboardAgentLoginCommand received: AgentID[{0}] MediaID[{1}]", mMessage.AgentId, mMessage.MediaServer);
        }

        public override void Handle()
        {
            Logger.Log(Level.Info, "Handling OffboardAgentLoginCommand AgentID[{0}] Media[{1}] Response[{2}]", mMessage.AgentId, mMessage.MediaServer, mMessage.Response.ToString());
            // The MediaServer field is a device primary key. The cast yields null when the key is
            // unknown or names a device of another type, and a null media server ends in a Failed
            // reply.
            MediaServer mediaServer = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(mMessage.MediaServer) as MediaServer;

            // The array always has one slot. If the media server was not found, the slot stays
            // Guid.Empty, so every reply still carries an array of length one.
            Guid[] mediaResources = new Guid[1];
            if (mediaServer != null)
                mediaResources[0] = mediaServer.PKey;

            // A failure reported by the media side is passed straight back as Failed, without
            // touching agent state or generating events.
            if (mMessage.Response == AcdLoginResponseCodes.Failed)
			{
                Logger.Log(Level.Warning, "Offboard agent failed to log in - AgentID[{0}] Media[{1}]", mMessage.AgentId, mMessage.MediaServer);
				mEnterpriseServer.ServiceBus.Publish<EmployeAcdLoginResponse>(new EmployeAcdLoginResponse(EmployeeAcdLoginResponseCodes.Failed, mMessage.AgentId, mediaResources, (Guid[])null, mMessage.CorrelationId));
				return;
			}

            // If we got this far generate an Agent Login
            EmployeeAcdLoginResponseCodes response = EmployeeAcdLoginResponseCodes.Failed;

            // The response stays Failed unless a success branch below overwrites it. Media that is
            // missing, or that MediaTypeHelper does not class as offboard, goes straight to
            // publishing Failed.
            if(mediaServer != null && MediaTypeHelper.IsOffboardMedia(mediaServer.NodeType))
            {
                BAL.DataAnalysis.Devices.Agent agent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(mMessage.AgentId) as BAL.DataAnalysis.Devices.Agent;
                if (agent == null)
                {
                    Logger.Log(Level.Warning, "Unable to locate agent for Guid[{0}]. Login failed.", mMessage.AgentId.ToString());
                }
                else
                {
                    // Without an employee there is no SIP address to build the device id, so the
                    // method returns here. No EmployeAcdLoginResponse is published for this case.
                    if (agent.Employee == null)
                    {
                        Logger.Log(Level.Warning, "Offboard Agent {0} on media {1} does not have an associated employee. Conversation data cannot be generated and credited.", 
                             agent.ID, agent.MediaServer.ID);
                        return;
                    }
                    else if(string.IsNullOrEmpty(agent.Employee.SipAddress))
                    {
                        // if a sip address is not set when a login request comes in the login should fail.
                        Logger.Log(Level.Error, "No SIP address programmed for employee {0}. Agent will not be successfully logged in.",agent.Employee.ID);
                    }
                    else
                    {
                        // An agent already marked LoggedIn gets Success without a second AcdLogIn
                        // event. Both events use the employee's SIP address as the device and an
                        // empty call id.
                        if(!agent.LoggedIn)
                        { 
                            Logger.Log(Level.Info, "Generating Conversation Event for agent login. EmployeeId:{0}]", agent.Employee.ID);

                            GenerateConversationEvent(new DeviceId(DeviceType.SipEndpoint, agent.Employee.SipAddress),
                                null,
                                EventType.AcdLogIn,
                                EventCause.NormalCallingDeviceGenerated,
                                DateTime.UtcNow,
                                string.Empty,
                                mediaServer.ID,
                                "");

                            response = EmployeeAcdLoginResponseCodes.Success;

                            if(agent.PresenceData != null)
                            {
                                // The groups the agent is in by default are announced right after
                                // the login event. With no presence data, or an empty group list,
                                // no group event is sent and the reply stays Success.
                                var generalGroups = agent.PresenceData.GetGroupsPresentInByDefault();
                                if(generalGroups.Count > 0)
                                {
                                    GenerateConversationEvent(new DeviceId(DeviceType.SipEndpoint, agent.Employee.SipAddress),
                                        null,
                                        EventType.ChangeAgentGroup,
                                        EventCause.NormalCallingDeviceGenerated,
                                        DateTime.UtcNow,
                                        string.Empty,
                                        mediaServer.ID,
                                        "",
                                        "",
                                        generalGroups.ToArray(),
                                        CallDirection.Unknown,
                                        "",
                                        false);
                                }
                            }
                        }
                        else
                        {
                            // If the agent is already logged in we don't need to generate another login event
                            Logger.Log(Level.Info, "Ignoring agent login request for employee: [{0}]. The agent is already in a logged in state.", agent.Employee.ID);
                            response = EmployeeAcdLoginResponseCodes.Success;
                        }
                    }
                }
            }

            // This reply is sent on every path that did not return early. It is Success for a new
            // or already logged-in agent. It is Failed for a missing or non-offboard media server,
            // a missing agent or an empty SIP address. The second Guid array is always null.
            mEnterpriseServer.ServiceBus.Publish<EmployeAcdLoginResponse>(
                    new EmployeAcdLoginResponse(
                        response,
                        mMessage.AgentId,
                        mediaResources,
                        (Guid[])null,
                        mMessage.CorrelationId));
        }
    }
}
