/*
 * Collects the participants of up to three related calls into one list, logs a
 * conversation-created event with a conferenced cause, and replies with a
 * WorkItemConferencingResponse. Handle first resolves the from device to seed the media server. It
 * then calls AddDevicesToConference for the main call, the added party's leg and the other party's
 * leg. Each call appends participants and, while media is still null, takes the media from that
 * call's originating media. If no media server is found, the command returns without an event or a
 * response.
 */
using MassTransit;
using global::Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Server.Messaging;
using System;
using System.Collections.Generic;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class WorkItemConferencingCommand : MCCRouterCommand
    {
        #region Private Members

        // Message
        private WorkItemConferencingRequest mMessage;
        /// <summary>
        /// Kept so Handle can reply on the same context the request arrived on.
        /// </summary>
        private IConsumeContext<WorkItemConferencingRequest> mMesaageContext;

        #endregion Private Members

        #region Construction

        /// <summary>
        /// Constructs an MCC Router command for WorkItemConferencing
        /// </summary>
        /// <param name="message"> New message from the server to the client</param>
        /// <param name="enterpriseServer">reference to the Enterprise Server</param>
        public WorkItemConferencingCommand(IConsumeContext<WorkItemConferencingRequest> message, EnterpriseServer enterpriseServer) :
            base(enterpriseServer)
        {
            mMesaageContext = message;
            mMessage = message.Message;

            Logger.Log(Level.Debug, "New WorkItemConferencingCommand received: MessageID[{0}], AddedPartyLegID[{1}], AgentLegId[{2}], OtherPartyLegId[{3}], FromDevice[{4}], MediaSpecificInfo[{5}], EventTime[{6}] ",
                mMessage.MessageID, mMessage.AddedPartyCallLegId, mMessage.AgentCallLegId, mMessage.OtherPartyCallLegId, mMessage.FromDeviceId, 
                mMessage.MediaSpecificInfo, mMessage.EventTime);
        }

        #endregion Construction

        public override void Handle()
        {
            Logger.Log(Level.Debug, "Handling WorkItemConferencingCommand received: MessageID[{0}], AddedPartyLegID[{1}], AgentLegId[{2}], OtherPartyLegId[{3}], FromDevice[{4}], MediaSpecificInfo[{5}], EventTime[{6}] ",
                mMessage.MessageID, mMessage.AddedPartyCallLegId, mMessage.AgentCallLegId, mMessage.OtherPartyCallLegId, mMessage.FromDeviceId, 
                mMessage.MediaSpecificInfo, mMessage.EventTime);

		    // The from device may not be found; when it is found and has a media server, that
		    // server takes priority over any call's originating media.
		    Device fromPartyDevice = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(mMessage.FromDeviceId);
		    MediaServer media = fromPartyDevice?.MediaServer;

            // Shared accumulator passed by ref through all three AddDevicesToConference calls.
            List<DeviceId> deviceIdsAddedInConference = new List <DeviceId>();
            // The order of these three calls matters, because media comes from the first call with
            // metadata. A leg without metadata adds nothing. Duplicates are not removed, so a
            // party on two legs appears twice.
            AddDevicesToConference(mMessage.MessageID, ref deviceIdsAddedInConference, ref media);
            AddDevicesToConference(mMessage.AddedPartyCallLegId, ref deviceIdsAddedInConference, ref media);
            AddDevicesToConference(mMessage.OtherPartyCallLegId, ref deviceIdsAddedInConference, ref media);

            // Without media there is no media ID for the event, so nothing is logged and the
            // requester gets no response.
            if(media == null)
            {
                Logger.Log(Level.Debug, "Cannot determine the correct media for WorkItemConferencingCommand. MessageID[{0}]", mMessage.MessageID);
                return;
            }

            // During Transfer/Conferenc FromDeviceId is valid in cases of init. 
            // NOTE: Doesnot work for Intercom and PagingGroup Cases
            DeviceId lDevID = fromPartyDevice == null ?
                    new DeviceId(DeviceType.Unknown, media.PKey.ToString(), string.Empty, mMessage.AgentCallLegId, Guid.Empty)  // if null
                    :
                    new DeviceId(DeviceType.Extension, fromPartyDevice.ID, string.Empty, mMessage.AgentCallLegId, Guid.Empty);

            // Log a new event in the server DataContext
            GenerateConversationEvent(lDevID, deviceIdsAddedInConference, EventType.ConversationCreated, EventCause.Conferenced, mMessage.EventTime.UtcDateTime, mMessage.MessageID, media.ID, mMessage.OtherPartyCallLegId);

            // The ShouldLog guard skips formatting the message when Info is off.
            if (Logger.ShouldLog(Level.Info)) 
            {
                Logger.Log(Level.Info, "Publishing ACK for WorkItemConferencedRequestCommand: MessageID[{0}], EventTime[{1}], CorrelationId[{2}]]", mMessage.MessageID, mMessage.EventTime, mMessage.CorrelationId);
            }
            // Generate a WorkItemConferencingResponse message and send it back to the sender
            WorkItemConferencingResponse lResponse = new WorkItemConferencingResponse(mMessage.CorrelationId, mMessage.MessageID, DateTimeOffset.Now);
            // The response echoes the correlation ID and message ID and is stamped with local
            // DateTimeOffset.Now.
            mMesaageContext.Respond(lResponse);
        }

        /// <summary>
        /// Appends one Unknown-typed DeviceId per participant key of the call, each tagged with
        /// that call ID. It fills media only while it is still null. For example, a main call with
        /// two participants and an added leg with one give three entries. Media then comes from the
        /// main call unless the from device already set it.
        /// </summary>
        private void AddDevicesToConference(string callId, ref List<DeviceId> deviceIds, ref MediaServer media)
        {
            ConvMetadata lMetaData = getMessage(callId);
            if (lMetaData != null)
            {
                if (media == null)
                    media = lMetaData.OriginatingMedia;

                foreach (var lParty in lMetaData.CallInfoParticipants.Keys)
                {
                    // Participant keys are used directly as device ID strings.
                    deviceIds.Add(new DeviceId(DeviceType.Unknown, lParty, string.Empty, callId, Guid.Empty));
                }
            }
        }
    }
}
