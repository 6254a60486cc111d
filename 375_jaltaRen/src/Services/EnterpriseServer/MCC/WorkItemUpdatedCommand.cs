/*
 * Refreshes the inboxes of a call's participating agents after a WorkItemUpdated message, leaving
 * out the participant whose key matches the message's AgentKey. The constructor only captures and
 * logs the message. Handle walks the call's participant map and resolves each key to a device. It
 * maps employees to their active voice agent and agents to themselves, then asks each resulting
 * agent's inbox to refresh that call.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using System;
using System.Collections.Generic;
using MassTransit;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class WorkItemUpdatedCommand : MCCRouterCommand
    {
        #region Private Members

        // Message
        private WorkItemUpdated mMessage;

        #endregion Private Members

        #region Construction

        /// <summary>
        /// Constructs an MCC Router command for WorkItemUpdated
        /// </summary>
        /// <param name="message"> New message from the server to the client</param>
        /// <param name="enterpriseServer">reference to the Enterprise Server</param>
        public WorkItemUpdatedCommand(IConsumeContext<WorkItemUpdated> message, EnterpriseServer enterpriseServer) :
            base(enterpriseServer)
        {
            mMessage = message.Message;

            Logger.Log(Level.Debug, "New WorkItemUpdatedCommand received: MessageID[{0}] ", mMessage.MessageID);
        }

        #endregion Construction
            
        #region Public Methods

        public override void Handle()
        {
            // Participants are keyed by device primary key; a missing map means nothing is
            // refreshed and nothing is logged.
            ObservableDictionary<Guid, string> lParticipants = getParticipants(mMessage.MessageID);
            if(lParticipants != null)
            {
                foreach (KeyValuePair<Guid, string> participant in lParticipants)
                {
                    Agent lAgent = null;
                    // Skipping uses plain key equality with AgentKey, so only a participant whose
                    // key is exactly that value is left out.
                    if (!participant.Key.Equals(mMessage.AgentKey)) // Do not refresh for Agent initiating the change
                    {
                        Device device = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(participant.Key);
                        if (device is Employee)
                        {
                            // Null when the employee has no active voice agent; such participants
                            // are skipped with no log entry.
                            lAgent = (device as Employee).ActiveVoiceAgent;
                        }
                        else if (device is Agent)
                        {
                            lAgent = device as Agent;
                        }

                        // only interested in Agent DeviceType
                        if (lAgent != null)
                        {
                            // The guard avoids formatting Reason and the other arguments when
                            // Debug is off.
                            if(Logger.ShouldLog(Level.Debug))
                            {
                                Logger.Log(Level.Debug, "New WorkItemUpdatedCommand received: MessageID [{0}] EventTime [{1}] Current Agent [{2}] Source Agent [{3}] Reason [{4}]", 
                                    mMessage.MessageID, mMessage.EventTime, lAgent.ID, mMessage.AgentID, mMessage.Reason.ToString());
                            }
                                
                            // Each qualifying agent refreshes its own view of the call, keyed by
                            // the message ID.
                            lAgent.Inbox.RefreshCallInfo(mMessage.MessageID);
                        }
                    }
                }
            }
        }

        
        #endregion Public Methods
    }
}
