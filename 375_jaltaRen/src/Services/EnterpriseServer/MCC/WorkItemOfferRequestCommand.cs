/*
 * Handles a WorkItemOfferRequest received over MassTransit and, for off-board media, turns it into
 * a Queued conversation event. The command resolves the target device from the message's agent
 * key, falling back to an agent-desktop agent whose employee line URI equals the destination id.
 * It then derives a destination id from the device type and builds the list of devices for the
 * event. For a Disposition request it also resolves and adds the destination agent group and
 * phone. It maps the request reason to an event cause, and the finally block always replies to the
 * requester with a WorkItemOfferResponse.
 */
using System;
using System.Collections.Generic;
using MassTransit;
using jaltaRen.Server.Messaging;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using global::Elderix.PlatformGateway.Messaging;
using System.Linq;
using EventType = global::Elderix.PlatformGateway.Messaging.EventType;
namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Command built once per consumed WorkItemOfferRequest; Handle runs the whole flow and replies
    /// through the stored consume context.
    /// </summary>
    public class WorkItemOfferRequestCommand : MCCRouterCommand
    {
        private WorkItemOfferRequest m_message;
        /// <summary>
        /// Kept so PublishAck can respond to the original request; m_message is taken from it in
        /// the constructor.
        /// </summary>
        private IConsumeContext<WorkItemOfferRequest> mMessageContext;
        public WorkItemOfferRequestCommand(IConsumeContext<WorkItemOfferRequest> message, EnterpriseServer enterpriseServer) : base(enterpriseServer)
        {
            mMessageContext = message;
            m_message = mMessageContext.Message;
            

            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, "New WorkItemOfferRequestCommand received: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationId[{3}]",
                    m_message.MessageID, m_message.EventTime, m_message.AgentId, m_message.CorrelationId);
            }
        }

        /// <summary>
        /// Every path through the try reaches the finally, so a response goes back to the requester
        /// even on early return or exception.
        /// </summary>
        public override void Handle()
        {
            try
            {
                if (Logger.ShouldLog(Level.Debug))
                {
                    Logger.Log(Level.Debug, "Handling WorkItemOfferRequestCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationId[{3}]",
                        m_message.MessageID, m_message.EventTime, m_message.AgentId, m_message.CorrelationId);
                }
                // Counted before any lookup, so messages that fail to resolve a device are still
                // counted as processed.
                ServiceBusCounters.ServiceBusMessagesProcessed++;
                var device = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(m_message.AgentId);
                string destId = "";
                if (device == null)
                {
                    
                    // Fallback when AgentId is not a known device key: the first agent-desktop
                    // agent whose employee LineUri equals DestinationId is used instead.
                    KeyValuePair<Guid, Agent> agent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetAllAgentsOfType(NodeTypes.AgentDesktop).FirstOrDefault(c => c.Value.Employee.LineUri == m_message.DestinationId);
                    if(agent.Value != null)
                    {
                        device = agent.Value;
                    }
                    else
                    {
                        Logger.Log(this, Level.Error, "Could not generate WorkitemofferRequest because the Device [{0}] could not be found", m_message.AgentId);
                        PublishAck();
                        return;
                    }
                }
               
                else if (device.Type == DeviceTypes.ACDQueue)
                {
                    destId = (device as Queue).Dialable;
                }
                else if (device.Type == DeviceTypes.Agent)
                {                   
                    destId = (device as Agent).Employee.SipAddress;
                }
                else if (device.Type == DeviceTypes.Employee)
                {                    
                    destId = (device as Employee).SipAddress;
                }
                else
                {
                    // Any other device type is resolved by treating DestinationId as a SIP
                    // endpoint; that device's ID becomes destId.
                    var device1 = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceBySipEndpoint(m_message.DestinationId);
                    if (device1 != null)
                    {
                        destId = device1.ID;
                    }
                    else
                    {
                        // Logs the type of the device found by AgentId, not the endpoint lookup
                        // that just failed.
                        Logger.Log(this, Level.Error, " Device [{0}] is not an agent or queue its a [{1}]", m_message.AgentId, device.Type);
                        return;
                    }
                }
                
                var sourceName = m_message.DestinationName;
                // The base list always has two entries: the ACD call identified by DestinationId
                // and MessageID, and the immediate group identified by destId and the original
                // call id.
                List<DeviceId> devices = new List<DeviceId>
                    {
                        new DeviceId(global::Elderix.PlatformGateway.Messaging.DeviceType.ACDCall, m_message.DestinationId, sourceName, m_message.MessageID),
                        new DeviceId(global::Elderix.PlatformGateway.Messaging.DeviceType.ACDGroupImm, destId,string.Empty,m_message.OriginalCallId)
                    };
                
                if (m_message.Reason == WorkItemOfferRequestReason.Disposition)                // This means there's a conference because this is assist like a gold agent helping has not dispostioned call, so someone else( a silver agent) can help out now.
                {
                    string destSipEpt = "";
                    string destName = "";
                    Guid tempDevID;
                    // DestinationId may be either a device key or a SIP endpoint. A GUID-shaped
                    // value is looked up by key and its device ID and name are used. Any other
                    // value is looked up by SIP endpoint within the site of the resolved device's
                    // media server, and DestinationId itself is kept as the endpoint.
                    if (Guid.TryParse(m_message.DestinationId, out tempDevID))
                    {
                        Device dev = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(new Guid(m_message.DestinationId));
                        if (dev != null)
                        {
                            destSipEpt = dev.ID;
                            destName = dev.Name;
                        }
                    }
                    else
                    {
                        Device dev = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceBySipEndpoint(device.MediaServer.FKSite, m_message.DestinationId);
                        if (dev != null)
                        {
                            destName = dev.Name;
                            destSipEpt = m_message.DestinationId;
                        }
                    }
                    // Disposition adds two devices, making four in total; if the destination
                    // lookup fails, the phone entry carries empty endpoint and name.
                    devices.Add(new DeviceId(global::Elderix.PlatformGateway.Messaging.DeviceType.ACDAGTGroup, destId, destId, m_message.OriginalCallId));
                    devices.Add(new DeviceId(global::Elderix.PlatformGateway.Messaging.DeviceType.ACDAGTPhone, destSipEpt, destName, m_message.OriginalCallId));
                }

                // Reason to cause: Routed gives OutsideQueueMember, Disposition gives SwapOffHook,
                // Dispatch gives Unknown, and any other reason keeps SystemForcedOperation.
                global::Elderix.PlatformGateway.Messaging.EventCause evCause = global::Elderix.PlatformGateway.Messaging.EventCause.SystemForcedOperation;
                if (m_message.Reason == WorkItemOfferRequestReason.Routed)
                {
                    evCause = global::Elderix.PlatformGateway.Messaging.EventCause.OutsideQueueMember;
                }
                else if (m_message.Reason == WorkItemOfferRequestReason.Disposition)
                {
                    evCause = global::Elderix.PlatformGateway.Messaging.EventCause.SwapOffHook;
                }
                else if (m_message.Reason == WorkItemOfferRequestReason.Dispatch)
                {
                    evCause = global::Elderix.PlatformGateway.Messaging.EventCause.Unknown;
                }

                // Only devices on an off-board media server produce an event; for others nothing
                // is generated, but the response is still sent.
                if (device != null && device.MediaServer != null && MediaTypeHelper.IsOffboardMedia(device.MediaServer.NodeType))
                {
                    GenerateConversationEvent(new DeviceId(global::Elderix.PlatformGateway.Messaging.DeviceType.ACDGroupImm, destId, string.Empty, m_message.OriginalCallId), devices, EventType.Queued, 
                        evCause,      //Agent out of queue
                         m_message.EventTime.UtcDateTime, m_message.MessageID, device == null ? "" : device.MediaServer.ID, m_message.MediaSpecificInfo);
                }
                

            }
            finally
            {
                PublishAck();
            }
        }

        private void PublishAck()
        {
            if (Logger.ShouldLog(Level.Debug))
            {
                Logger.Log(Level.Debug, "Publishing ACK for WorkItemOfferRequestCommand: MessageID[{0}], EventTime[{1}], AgentID[{2}], CorrelationId[{3}]]",
                            m_message.MessageID, m_message.EventTime, m_message.AgentId, m_message.CorrelationId);
            }

            
            // The response echoes CorrelationId and MessageID so the requester can match it,
            // stamped with the local time of sending.
            mMessageContext.Respond(new WorkItemOfferResponse(m_message.CorrelationId, m_message.MessageID, DateTimeOffset.Now));
        }
    }
}
