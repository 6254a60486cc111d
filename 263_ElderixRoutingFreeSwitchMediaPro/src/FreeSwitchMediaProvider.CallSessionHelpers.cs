/*
 * Builds and wires the FreeSwitch provider's call sessions and resolves the media-server addresses
 * and agents those sessions depend on. For outbound calls, CreateOutboundAudioVideoCallSession
 * takes the first address from GetSipMediaServerMembers and fetches a platform connection by it.
 * It then fills the call's URIs from the endpoint bound to the media server and ties the call to a
 * media record and a conversation. CreateCallSession turns an inbound ConversationEvent into a
 * session, and SendDtmf plays comma-separated digits on an existing conversation.
 * OfferRequestToTransferExistingCall publishes an offer request, and the two agent helpers set a
 * conversation's AgentId from a device id or a SIP-address lookup.
 */
namespace Elderix.Routing.FreeSwitch.MediaProvider
{

    using System;

    using System.Collections.Generic;

    using System.Linq;

    using System.Net;

    using System.Net.Sockets;

    using System.Threading.Tasks;

    using MassTransit;

    using jaltaRen.BAL.Settings;

    using jaltaRen.Configuration.BusinessObjects;

    using jaltaRen.Configuration.BusinessObjects.SIP;

    using jaltaRen.Framework.Common.Collections;

    using jaltaRen.Framework.Common.Logging;

    using jaltaRen.Server.Messaging;

    using global::Elderix.PlatformGateway;

    using global::Elderix.PlatformGateway.Freeswitch;

    using global::Elderix.PlatformGateway.Freeswitch.FSSocket;

    using global::Elderix.PlatformGateway.Messaging;

    using global::Elderix.PlatformGateway.Utils;

    using global::Elderix.Routing.Common.Configuration;

    using global::Elderix.Routing.Common.MediaProviders;

    using global::Elderix.Routing.Common.WorkflowExtensions;

    using global::Elderix.Routing.Workflow.Common.Media;

    public partial class FreeSwitchMediaProvider :
        VoiceMediaProvider,
        IFreeSwitchActions,
        Consumes<OriginateConversation>.Context,
        Consumes<AddDeviceToConference>.Context,
        Consumes<WorkItemNativePhoneMessage>.Context,
        Consumes<Dtmf>.All
    {
        #region Private Methods

        private List<string> GetSipMediaServerMembers(SIPMediaServer mediaServer)
        {
            var ipList = new List<string>();
            try
            {
                //We are taking the media server member containing the IP address
                var sipMediaServerMembers = mEntityCache.GetSipMediaServerMembers(mediaServer);

                if (sipMediaServerMembers.Any())
                {
                    //ForEach result, take all the IPs from the members
                    sipMediaServerMembers.ForEach(member =>
                    {
                        if (Common.SSL)
                        {
                            Logger.Log(this, Level.Verbose, "Finding IP Address for [{0}]", member.ComputerIP);
                            // IPv6 results are dropped. The final Select is lazy, so the strings
                            // are produced again for every Computer tested below.
                            var listOfIps =
                                Dns.GetHostEntry(member.ComputerIP)
                                    .AddressList.Where(a => a.AddressFamily == AddressFamily.InterNetwork)
                                    .ToList()
                                    .Select(i => i.ToString());

                            //Find the current computer and get the right IP that needs to be access
                            var computer =  mEntityCache.GetDevices<Computer>().FirstOrDefault(c => listOfIps.Contains(c.MitaiBindingIP));

                            // Only the first Computer whose binding address matches counts, even
                            // if several match.
                            if (computer != null)
                            {
                                ipList.Add(computer.MitaiBindingIP);
                            }
                            else
                            {
                                ipList.AddRange(listOfIps);
                            }

                        }
                        else
                        {
                            ipList.Add(member.ComputerIP);
                        }
                    });
                }
            }
            catch (Exception e)
            {
                // The ForEach runs inside the try, so an exception on one member (a DNS lookup
                // failure, for example) skips the remaining members. The caller then gets whatever
                // addresses were gathered so far, possibly none.
                Logger.Log(e);
            }

            //Return the list of IPs from the members that we found in our configuration
            return ipList;
        }

        /// <summary>
        /// Takes the first EndPoint-type device from the event and looks its Id up as a SIP address
        /// within the site held in the media record's "&lt;&lt;SiteId&gt;&gt;" variable. With no
        /// such device, or an empty Id, the conversation is left untouched and nothing is logged.
        /// With no matching agent, only a warning is logged.
        /// </summary>
        private void PopulateConversationAgentId(IAcdConversation conversation, ConversationEvent conversationEvent, IMediaRecord mediaRecord)
        {
            var answeringDevice = conversationEvent.DeviceIds.FirstOrDefault(dIds => dIds.DeviceType == DeviceType.EndPoint);
            if (answeringDevice != null && !string.IsNullOrEmpty(answeringDevice.Id))
            {
                //get siteId of the conversation
                var siteId = mediaRecord.GetVariableData<Guid>("<<SiteId>>");
                var agent = mConfigProvider.GetAgentBySipAddress(answeringDevice.Id, siteId);
                if (agent != null)
                {
                    conversation.AgentId = agent.ID;
                }
                else
                {
                    Logger.Log(Level.Warning, "Unable to find answering device: [{0}] while trying to re- create conversation: [{1}]", answeringDevice.Id, conversation.ConversationId);
                }
            }
        }

        /// <summary>
        /// Builds an inbound session on the given connection. The cast throws if the connection is
        /// not an FSSocketPlatformConnection. FromName and FromUri come from the first
        /// CallingDevice entry, and ToOriginatingUri from the first OriginalCalledDevice entry; if
        /// either entry is absent those values are null.
        /// </summary>
        private FreeswitchInboundAudioVideoCallSession CreateCallSession(IPlatformConnection connection, ConversationEvent c)
        {
            var call = new FreeswitchInboundAudioVideoCallSession(
                (FSSocketPlatformConnection)connection, true)
            {
                CallId = c.ConnectionID.CallId,
                FromName =
                    c.DeviceIds.FirstOrDefault(
                        dIDs => dIDs.DeviceType == DeviceType.CallingDevice)?.CLID,
                FromUri =
                    c.DeviceIds.FirstOrDefault(
                        dIDs => dIDs.DeviceType == DeviceType.CallingDevice)?.Id,
                ToName = string.Empty,
                ToOriginatingUri =
                    c.DeviceIds.FirstOrDefault(
                        dIDs => dIDs.DeviceType == DeviceType.OriginalCalledDevice)?.Id,
                ToUri = c.ConnectionID.DeviceId,
                OriginServer = c.OriginatingIPAddress,
                FromHostIP = c.HostIP,
                CustomHeaders = new Dictionary<string, string> { { "EventType", c.EventType.ToString() } },
                ConferenceId = c.ConferenceID,
                IsInConference = !string.IsNullOrEmpty(c.ConferenceID)
            };


            if (c.PropertyBag != null &&
                c.PropertyBag.ContainsKey("VARIABLE_X-ELDERIX-OVERRIDECALLEDDEVICE") &&
                !string.IsNullOrEmpty(c.PropertyBag["VARIABLE_X-ELDERIX-OVERRIDECALLEDDEVICE"]))
            {
                // When the override variable is present and non-empty, ToUri is replaced with the
                // variable's content.
                call.ToUri = c.PropertyBag["VARIABLE_X-ELDERIX-OVERRIDECALLEDDEVICE"];
            }

            // Unlike the override above, an empty value is copied here too, and the same value
            // goes into both OtherPartyCallId and AgentLegCallId.
            if (c.PropertyBag != null && c.PropertyBag.ContainsKey("VARIABLE_ORIGINATE_CAUSES"))
            {
                call.OtherPartyCallId = c.PropertyBag["VARIABLE_ORIGINATE_CAUSES"];
                call.AgentLegCallId = c.PropertyBag["VARIABLE_ORIGINATE_CAUSES"];
            }

            call.CallState = DeviceState.ACTIVE;

            // retrieve loggingToken after FromUri and ToUri are set
            call.LoggingToken = GetRedirectToken(call);

            // CallStateChanged is subscribed here for every inbound session. The subscription is
            // registered with the call so that it is kept and disposed together with the session.
            call.RegisterDisposable(call.ObserveCallState().Subscribe(CallStateChanged));

            return call;
        }

        /// <summary>
        /// Plays each comma-separated element as its own tone: "1,2,#" becomes three SendTone calls
        /// with "1", "2" and "#". Elements are not trimmed, so "1, 2" sends " 2". A missing session
        /// or voice session throws MediaProviderInvalidCallSessionException; an empty string only
        /// logs at Debug level.
        /// </summary>
        private async Task SendDtmf(string conversationId, string digits)
        {
            var conversation = GetCallSession(conversationId);
            if (conversation == null || conversation.VoiceConversationSession == null)
            {
                throw new MediaProviderInvalidCallSessionException("Invalid Call Session");
            }
            if (!string.IsNullOrEmpty(digits))
            {
                var digitArray = digits.Split(',').ToList();
                foreach (var digit in digitArray)
                {
                    Log(Level.Verbose, conversation, "Consume Agent processing {0}", digit);
                    conversation.VoiceConversationSession.SendTone(digit);
                }
            }
            else
            {
                Log(Level.Debug, conversation, "Consume Agent DTMF was empty");
            }
        }

        /// <summary>
        /// Creates an outbound session on the connection found for the media server's first member
        /// address. An empty callID gets a new GUID. The call's URIs are set from the endpoint
        /// bound to the media server, and the call is then attached to a media record and, when
        /// needed, a conversation.
        /// </summary>
        private IAudioVideoCallSession CreateOutboundAudioVideoCallSession(
            MediaServerBase mediaServer, string callID = "")
        {
            // If no member address was found, fsHostIP is null and is passed to
            // FetchPlaformConnectionByIP unchanged.
            var fsHostIP = GetSipMediaServerMembers((SIPMediaServer)mediaServer).FirstOrDefault();

            Logger.Log(this, Level.Verbose, "{0} - CreateOutboundAudioVideoCallSession - Using MediaServer: [{1}] - fsHostIP: [{2}] - callID: [{3}]", this, mediaServer.Name, fsHostIP, callID);

            var call = mFreeSwitchPlatform.CreateOutboundAudioVideoCallSession(mFreeSwitchPlatform.FetchPlaformConnectionByIP(fsHostIP), ((SIPMediaServer)mediaServer).IsDirectMediaEnabled);
            call.CallId = string.IsNullOrEmpty(callID) ? Guid.NewGuid().ToString() : callID;

            // The endpoint is the first one whose NodeRefID equals the media server's ID; with
            // none, both URIs fall back to the call's GlobalCallId below.
            var endpoint = mConfigProvider.EndPoints.Query(eps => eps.FirstOrDefault(ep => ep.NodeRefID == mediaServer.ID));

            // When using direct media, we may use dialled number instead of Id (GUID)
            // Note: assuming dialled number is never null or empty.
            if (endpoint != null)
            {
                call.ToUri = endpoint.Dialable;
                call.FromUri = endpoint.Dialable;
            }
            else
            {
                call.ToUri = call.GlobalCallId;
                call.FromUri = call.GlobalCallId;
            }

            // When no media record is returned, the call is handed back with no conversation,
            // token or subscriptions attached.
            var mediaRecord = GetOrCreateMediaRecord(mediaServer, call, false);
            if (mediaRecord != null)
            {
                call.LoggingToken = mediaRecord.GetVariableData<Token>("<<TokenId>>");

                if (endpoint != null)
                {
                    var dialed = endpoint.Dialable;
                    // These caller fields all carry the endpoint's dialable number and name, with
                    // forceSend false. Setting SendScreenpopData afterwards lets the values reach
                    // monitoring.
                    mediaRecord.UpdateVariableData("<<ANI>>", dialed, forceSend: false);
                    mediaRecord.UpdateVariableData("<<PhoneNumber>>", dialed, forceSend: false);

                    var endpointName = endpoint.Name;
                    mediaRecord.UpdateVariableData("<<CallerName>>", endpointName, forceSend: false);
                    mediaRecord.UpdateVariableData("<<Name>>", endpointName, forceSend: false);
                    mediaRecord.UpdateVariableData("<<PortDN>>", endpoint.Dialable, forceSend: false);

                    //to send ani and dn for monitoring
                    mediaRecord.SendScreenpopData = true;
                }

                // Subscriptions are attached only when a conversation is created here, or when an
                // existing conversation with a voice session has HPiQState InProgress and gets
                // this call swapped in. An existing conversation in any other state keeps its
                // session, and this call gets no state or DTMF subscriptions.
                var createConversation = false;
                var conversation = mConversationMgr.GetConversation(call.CallId);

                if (conversation == null)
                {
                    createConversation = true;
                    mConversationMgr.CreateConversation(call, this, mediaRecord);
                }

                else if (conversation.VoiceConversationSession != null && conversation.HPiQState == HoldPositionInQueueState.InProgress)
                {
                    createConversation = true;
                    // UnRegisterDisposable is called on the previous voice session before it is
                    // replaced, and the swap is logged at warning level with the callback
                    // reference.
                    conversation.VoiceConversationSession.UnRegisterDisposable();
                    conversation.VoiceConversationSession = call;
                    Logger.Log(Level.Warning, "HPiQSipTrace - CreateOutboundAudioVideoCallSession Swapping VoiceConversationSession - CallID: [{0}] - HPiQState: [{1}] - CallBackPkey: [{2}]", call.CallId, conversation.HPiQState.ToString(), conversation.MediaRecord.GetVariableData<Guid>("<<CallbackReferenceId>>"));
                }

                if (createConversation)
                {

                    var callStateDisposable = call.ObserveCallState().Subscribe(CallStateChanged);

                    call.RegisterDisposable(callStateDisposable);


                    var subscription = call.ObserveDtmfTones()
                .Subscribe(
                    (digit) =>
                    {
                        // Each collected DTMF digit is forwarded with the call's CallId, which the
                        // conversation lookup above is keyed on.
                        OnCollectedDigitReceivedCallBack(call.CallId, digit);
                    });
                    call.RegisterDisposable(subscription);

                }

                // Caller info is updated for every call that has a media record, whether or not a
                // conversation was created or swapped.
                UpdateCallerInfoInsideMediaRecord(mediaServer, mediaRecord, call);
            }
            return call;
        }

        /// <summary>
        /// Packs the transfer arguments into a TransferOfferContext with a fresh
        /// TaskCompletionSource and publishes a WorkItemOfferRequest with InviteToConference as its
        /// reason. The returned task is that source's task; nothing in this method completes it,
        /// and isMakeCallSuccessful starts as false.
        /// </summary>
        private Task<bool> OfferRequestToTransferExistingCall(IMediaRecord mediaRecord, IMediaRecord newMediaRecordForMakeCall, string callId, Guid agentId, string destination, IAcdConversation otherPartyConversation, IAcdConversation conversation, IAcdConversation agentConversation, bool actionPerformedByConversationOwner, List<string> variablesToExport, string callerName, string callerNumber, Guid toDevice, Guid media, IAudioVideoCallSession newCall, Guid fromDevice)
        {
            var transferContext = new TransferOfferContext();
            transferContext.Provider = this;
            transferContext.conversation = conversation;
            transferContext.callId = callId;
            transferContext.agentId = agentId;
            transferContext.destination = destination;
            transferContext.otherPartyConversation = otherPartyConversation;
            transferContext.newCall = newCall;
            transferContext.newMediaRecordForMakeCall = newMediaRecordForMakeCall;
            transferContext.agentConversation = agentConversation;
            transferContext.callerName = callerName;
            transferContext.callerNumber = callerNumber;
            transferContext.variablesToExport = variablesToExport;
            transferContext.actionPerformedByConversationOwner = actionPerformedByConversationOwner;
            transferContext.toDevice = toDevice;
            transferContext.mediaRecord = mediaRecord;
            transferContext.media = media;
            transferContext.tcs = new TaskCompletionSource<bool>();

            var offerRequest = new WorkItemOfferRequest(transferContext.callId, transferContext.agentId, transferContext.destination, Acd.TimeManager.CurrentTime);
            // OriginalCallId comes from the "<<CallID>>" variable of the original media record,
            // not from the callId argument.
            offerRequest.OriginalCallId = transferContext.mediaRecord.GetVariableData<string>("<<CallID>>");
            offerRequest.Reason = WorkItemOfferRequestReason.InviteToConference;
            transferContext.isMakeCallSuccessful = false;

            Logger.Log(Level.Verbose, "Sending WorkItemOfferResponse - CallID:[{0}] AgentID:[{1}] Destination:[{2}]", transferContext.callId, transferContext.agentId, transferContext.destination);
            // The publish is not awaited. Its reply handling is set up through the context's
            // ConfigureOfferRequest, so the caller waits only on the returned task.
            mServiceBus.PublishRequestAsync(offerRequest, transferContext.ConfigureOfferRequest);

            return transferContext.tcs.Task;
        }

        /// <summary>
        /// A non-empty toDevice is used directly as the AgentId. Otherwise the device number
        /// extracted from the destination by FSHelper.GetDeviceNumber is looked up as a SIP address
        /// in the conversation's site, and AgentId stays unchanged when no agent matches. Any
        /// exception is logged and swallowed, leaving AgentId as it was.
        /// </summary>
        private void UpdateConversationAgentID(IAcdConversation conversation, string destination, Guid toDevice, Guid media)
        {
            try
            {
                if (toDevice != Guid.Empty)
                {
                    conversation.AgentId = toDevice;
                }
                else
                {
                    var agent = mConfigProvider.GetAgentBySipAddress(FSHelper.GetDeviceNumber(destination), GetSite(conversation.MediaRecord));
                    if (agent != null)
                    {
                        conversation.AgentId = agent.ID;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        #endregion
    }
}
