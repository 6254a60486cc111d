/*
 * Keeps an in-memory registry of ACD conversations keyed by conversation id, and answers lookups
 * over it by call id, caller id, callback header, agent leg, media record and message. Access to
 * the dictionary is wrapped in the single mLock, so check-then-read steps such as ContainsKey
 * followed by the indexer see one consistent state. The CreateConversation overloads either
 * refresh an existing entry in place or build a new one and register it through AddConversation,
 * and RemoveConversation takes it out. Some lookups can also wait on the conversation's own
 * ConversationLock after mLock is released. Media records come from the stored conversation or,
 * failing that, are rebuilt from the database state record by CreateMediaRecord.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Elderix.PlatformGateway;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Elderix.Routing.Common;
using Elderix.Routing.Common.Logging;
using Elderix.Routing.Common.WorkflowExtensions;
using Elderix.Routing.Common.WorkflowExtensions.Tracking;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Realtime;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.Server.Messaging;

namespace Elderix.Routing.Acd.DeviceMgr
{
    public class ConversationMgr : IConversationMgr
    {
        /// <summary>
        /// Serializes every compound operation on mAllCalls; Monitor locks are reentrant, so
        /// methods that lock and then call GetConversation or AddConversation do not deadlock
        /// themselves.
        /// </summary>
        readonly object mLock = new object();
        /// <summary>
        /// Used only by CreateMediaRecord to read the stored state record of a conversation.
        /// </summary>
        readonly IRouterDbTracker mZenvafenRoutingDbTracker;
        /// <summary>
        /// These three are used only to construct rebuilt MediaRecord instances in
        /// CreateMediaRecord.
        /// </summary>
        readonly IObservableEntityCache mEntityCache;
        readonly IRealtimeProvider mRealTimeProvider;
        readonly IMessageIndexController mMessageIndexController;
        /// <summary>
        /// Keyed by each conversation's ConversationId, as AddConversation writes it.
        /// </summary>
        readonly ConcurrentDictionary<string, IAcdConversation> mAllCalls;

        public ConversationMgr(IObservableEntityCache entityCache, IRealtimeProvider realtimeProvider, IRouterDbTracker routerDbTracker, IMessageIndexController messageIndexController)
        {
            mZenvafenRoutingDbTracker = routerDbTracker;
            mEntityCache = entityCache;
            mRealTimeProvider = realtimeProvider;
            mMessageIndexController = messageIndexController;
            mAllCalls = new ConcurrentDictionary<string, IAcdConversation>();
        }

        /// <summary>
        /// Hands out the live dictionary itself; the lock covers only fetching the reference, so
        /// callers see later adds and removes. Use the Safe methods for a snapshot.
        /// </summary>
        public ConcurrentDictionary<string, IAcdConversation> GetAllConversations
        {
            get
            {
                lock(mLock)
                    return mAllCalls;
            }
        }

        public int ConversationCount
        {
            get
            {
                lock (mLock)
                {
                    return mAllCalls.Count;
                }
            }
        }

        public int ConversationVoiceCount
        {
            get
            {
                lock (mLock)
                {

                   // Counts entries with voice actions, an inbound Freeswitch session that is not
                   // in a conference, and an EventType header of CallReceived; an entry failing
                   // any test is skipped, e.g. a conference leg is not counted even if received.
                   return mAllCalls.
                        Count(c => c.Value.VoiceActions != null && c.Value.VoiceConversationSession is FreeswitchInboundAudioVideoCallSession &&
                       !c.Value.VoiceConversationSession.IsInConference && IsEventTypeCallRecieved(c.Value.VoiceConversationSession));
                }                    
            }
        }

        /// <summary>
        /// Reads the EventType custom header and reports whether it parses to CallReceived; an
        /// unparsable value gives false, and any exception while reading the header is logged and
        /// also gives false.
        /// </summary>
        private bool IsEventTypeCallRecieved(IAudioVideoCallSession audioVideoCallSession)
        {
            bool eventType = false;
            try
            {
                if (Enum.TryParse(audioVideoCallSession.CustomHeaders["EventType"], out EventType result))
                {
                    eventType = result == EventType.CallReceived;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
            return eventType;
        }

        /// <summary>
        /// The empty check comes first because ContainsKey on a ConcurrentDictionary throws for a
        /// null key.
        /// </summary>
        public bool DoesExist(string conversationId)
        {
            lock (mLock)
            {
                return !String.IsNullOrEmpty(conversationId) && mAllCalls.ContainsKey(conversationId);
            }
        }

        /// <summary>
        /// When the record's CallID differs from the session's call id, both CallID and
        /// GlobalCallId are rewritten to it. Example: record CallID "a", session "b" gives both
        /// variables "b", so GetConversation(mediaRecord) then finds the entry keyed "b".
        /// </summary>
        public void SyncMediaRecordCallId(IAudioVideoCallSession call, IMediaRecord mediaRecord)
        {
            if(call == null || mediaRecord == null)
                return;

            var callId = mediaRecord.GetVariableData<string>("<<CallID>>");
            if (call.CallId != callId)
            {
                Logger.Log(this, Level.Info, "Updating MediaRecord Call Id from {0} to {1}", callId, call.CallId);
                // Screenpop sending is switched off around the two updates and switched on
                // afterwards, whatever its earlier value was.
                mediaRecord.SendScreenpopData = false;
                mediaRecord.UpdateVariableData("<<CallID>>", call.CallId, false);
                mediaRecord.UpdateVariableData("<<GlobalCallId>>", call.CallId, false);
                mediaRecord.SendScreenpopData = true;
            }
        }

        /// <summary>
        /// The call must be non-null: its CallId is read before the try block. An existing entry is
        /// updated in place and keeps its id; otherwise a new one is added. isAcd true gives
        /// Active, false gives Transferring.
        /// </summary>
        public IAcdConversation CreateConversation(IAudioVideoCallSession call, IVoiceActions voiceActions, IMediaRecord mediaRecord, bool isAcd = true)
        {
            lock (mLock)
            {
                var conversation = GetConversation(call.CallId);
                try
                {
                    // Runs before the lookup result is used so the media record's call id
                    // variables match the key the conversation is stored under.
                    SyncMediaRecordCallId(call, mediaRecord);
                    if (conversation != null)
                    {
                        conversation.VoiceConversationSession = call;
                        conversation.VoiceActions = voiceActions;
                        conversation.MediaRecord = mediaRecord;
                        conversation.State = isAcd ? AcdConversationState.Active : AcdConversationState.Transferring;
                    }
                    else
                    {
                        conversation = new AcdConversation
                        {
                            ConversationId = call.CallId,
                            VoiceConversationSession = call,
                            VoiceActions = voiceActions,
                            MediaRecord = mediaRecord,
                            State = isAcd ? AcdConversationState.Active : AcdConversationState.Transferring
                        };
                        AddConversation(conversation);
                    }

                    // A null VoiceActions is still stored; only an error with the stack trace is
                    // logged.
                    if(voiceActions == null)
                        Logger.Log(this, Level.Error, "VoiceActions null, stacktrace {0}", Environment.StackTrace);
                }
                catch (Exception ex)
                {
                    // Any failure is logged and whatever conversation was found or built so far is
                    // still returned, possibly unregistered.
                    Logger.Log(this, Level.Warning, "Unable to create conversation in the Conversation Manager! Error: [{0}]", ex.Message);
                }

                return conversation;
            }
        }

        /// <summary>
        /// Restores a conversation from workflow state; on an existing entry only these fields are
        /// overwritten, leaving its voice session and voice actions in place.
        /// </summary>
        public IAcdConversation CreateConversation(Guid workflowId, string caseId, string conversationId, Guid queueId, AcdConversationState eState,
            DateTimeOffset dtTimeCreated, DateTimeOffset dtTimeOfLastStateChange, IMediaRecord mediaRecord)
        {
            lock (mLock)
            {
                var conversation = GetConversation(conversationId);
                try
                {
                    if (conversation != null)
                    {
                        conversation.WorkflowId = workflowId;
                        conversation.CaseID = caseId;
                        conversation.QueueId = queueId;
                        conversation.MediaRecord = mediaRecord;
                        conversation.State = eState;
                        conversation.TimeCreated = dtTimeCreated;
                        conversation.TimeOfLastStateChange = dtTimeOfLastStateChange;
                    }
                    else
                    {
                        // A new conversation takes the values that were passed in, like an
                        // existing one.
                        conversation = new AcdConversation(workflowId, caseId, conversationId, queueId, eState, dtTimeCreated, dtTimeOfLastStateChange, mediaRecord);
                        AddConversation(conversation);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Warning, "Unable to create conversation in the Conversation Manager! Error: [{0}]", ex.Message);
                }
                return conversation;
            }
        }
        /// <summary>
        /// The indexer overwrites any entry with the same id, so the last registration wins and no
        /// duplicate is ever kept.
        /// </summary>
        public void AddConversation(IAcdConversation conversation)
        {
            lock (mLock)
            {
                mAllCalls[conversation.ConversationId] = conversation;
            }
        }

        /// <summary>
        /// Returns the removed conversation, or null when the id is not present; the logged total
        /// is the count after removal.
        /// </summary>
        internal IAcdConversation RemoveConversation(string conversationId)
        {
            IAcdConversation removedConv;
            lock (mLock)
            {
                if (mAllCalls.TryRemove(conversationId, out removedConv))
                {
                    Logger.Log(Level.Info, "Successfully removed Conversation Id: [{0}] - AgentID: [{1}] - Total AcdConversation: [{2}]", conversationId, removedConv.AgentId,
                        mAllCalls.Count);
                }

            }

            return removedConv;
        }

        /// <summary>
        /// Copies the values under the lock, so callers can iterate without holding mLock; the
        /// conversation objects themselves are shared, not copied.
        /// </summary>
        public List<IAcdConversation> GetAllConversationValuesSafe()
        {
            lock(mLock)
            {
                return mAllCalls.Values.ToList();
            }
        }

        /// <summary>
        /// Same snapshot idea as above, keeping the keys as well.
        /// </summary>
        public Dictionary<string, IAcdConversation> GetAllConversationsSafe()
        {
            lock (mLock)
            {
                return mAllCalls.ToDictionary(c => c.Key, c => c.Value);
            }
        }

        /// <summary>
        /// Empty or null ids return null at once. With lockConversation, the per-conversation wait
        /// of up to ten seconds happens after mLock is released, so the registry stays usable
        /// meanwhile.
        /// </summary>
        public IAcdConversation GetConversation(string conversationId, bool lockConversation = false)
        {
            if (string.IsNullOrEmpty(conversationId))
                return null;

            IAcdConversation conversation = null;
            lock (mLock)
            {
                if (mAllCalls.ContainsKey(conversationId))
                {
                    conversation = mAllCalls[conversationId];
                }
            }

            // A successful wait leaves ConversationLock held on return; on timeout only an error
            // with the stack is logged and the conversation is returned without that lock.
            if (conversation != null && lockConversation && !conversation.ConversationLock.Wait(TimeSpan.FromSeconds(10)))
            {
                Logger.Log(Level.Error, "*********** Conversation Lock Timed Out! Conversation: [{0}] ***********\nStack:\n[{1}]", conversationId, Environment.StackTrace);
            }

            return conversation;
        }

        /// <summary>
        /// Tries, in order: exact call id, then any session with the same non-empty FromId, then a
        /// session carrying the callback request id header. callSession must be non-null, and this
        /// overload never takes the conversation lock.
        /// </summary>
        public IAcdConversation GetConversation(IAudioVideoCallSession callSession)
        {
            var conversation = GetConversation(callSession.CallId);

            if (conversation == null)
            {
                lock (mLock)
                {
                    // FirstOrDefault over dictionary values has no defined order, so with several
                    // matching caller ids any one of them may be returned.
                    conversation = mAllCalls.Values.FirstOrDefault(c =>
                        c.VoiceConversationSession != null && !string.IsNullOrEmpty(c.VoiceConversationSession.FromId) &&
                        !string.IsNullOrEmpty(callSession.FromId) && c.VoiceConversationSession.FromId == callSession.FromId);

                    if (conversation == null && callSession.CustomHeaders.ContainsKey("X-Elderix-CallBackRequestId"))
                    {
                        // The candidate needs the header key, but ContainsValue matches the
                        // request id against all of its header values. Example: incoming id "r1"
                        // matches a session that has the key and any header whose value is "r1".
                        conversation = mAllCalls.Values.FirstOrDefault(c => c.VoiceConversationSession != null && c.VoiceConversationSession.CustomHeaders.ContainsKey("X-Elderix-CallBackRequestId") &&
                            c.VoiceConversationSession.CustomHeaders.ContainsValue(callSession.CustomHeaders["X-Elderix-CallBackRequestId"]));
                    }
                }
            }

            return conversation;
        }



        /// <summary>
        /// Looks up by message id first. Otherwise MediaSpecificInfo is read as
        /// "prefix:id1,id2,...", and each id is tried until one is found. With lockConversation
        /// only the found conversation is waited on.
        /// </summary>
        public IAcdConversation GetConversation(ServiceBusMessage message, Guid agent, bool lockConversation = false)
        {
            var conv = GetConversation(message.MessageID, lockConversation);
            if (conv == null && !string.IsNullOrEmpty(message.MediaSpecificInfo))
            {
                Logger.Log(this, Level.Warning, "Could not find conversation using callId [{0}], falling back on mediaspecificInfo", message.MessageID);
                var conversationArray = message.MediaSpecificInfo.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries);
                // Exactly two parts are required: "x:a,b" tries "a" then "b", while "x:a:b" splits
                // into three parts and no fallback happens.
                if (conversationArray.Length == 2)
                {
                    foreach (var conversationId in conversationArray[1].Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries))
                    {
                        conv = GetConversation(conversationId, lockConversation);
                        if (conv != null)
                            break;
                    }
                }
            }
            return conv;
        }

        /// <summary>
        /// Resolves through the record's GlobalCallId; an empty id makes GetConversation return
        /// null.
        /// </summary>
        public IAcdConversation GetConversation(IMediaRecord mediaRecord, bool lockConversation = false)
        {
            return GetConversation(GetItemId(mediaRecord), lockConversation);
        }

        public IEnumerable<IAcdConversation> GetAgentConversations(Guid agendtId)
        {
            lock (mLock)
            {
                // The Where is lazy, so the filter runs over the live dictionary each time the
                // caller enumerates, not while mLock is held.
                return mAllCalls.Values.Where(c => c.AgentId == agendtId);
            }
        }

        public IAcdConversation GetAgentConversation(string callLegID, bool lockConversation = false)
        {
            IAcdConversation conversation;
            lock (mLock)
            {
                // Matches on the session's other-party call id and takes the first hit in
                // unspecified order; a null callLegID matches sessions whose OtherPartyCallId is
                // null.
                conversation = mAllCalls.FirstOrDefault(c => c.Value.VoiceConversationSession != null && c.Value.VoiceConversationSession.OtherPartyCallId == callLegID).Value;
            }

            // Same wait-then-return rule as GetConversation(string, bool).
            if (conversation != null && lockConversation && !conversation.ConversationLock.Wait(TimeSpan.FromSeconds(10)))
            {
                Logger.Log(Level.Error, "*********** Conversation Lock Timed Out! Conversation: [{0}] ***********\nStack:\n[{1}]", conversation.ConversationId, Environment.StackTrace);
            }

            return conversation;
        }

        public IEnumerable<IAcdConversation> GetAllAgentConversations(string callLegID)
        {
            lock (mLock)
            {
                // Returns every match, as a lazy sequence evaluated on enumeration.
                return mAllCalls.Values.Where(c => c.VoiceConversationSession != null && c.VoiceConversationSession.OtherPartyCallId == callLegID);
            }
        }

        public IEnumerable<IAcdConversation> GetAgentsOtherConversations(string agentCallLeg, string currentCallLeg)
        {
            lock (mLock)
            {
                // Finds sessions sharing the agent's leg id while leaving out the current call;
                // sessions with an empty agent leg id never match.
                return mAllCalls.Values.Where(c => c.VoiceConversationSession != null && !String.IsNullOrEmpty(c.VoiceConversationSession.AgentLegCallId) &&
                                                   c.VoiceConversationSession.AgentLegCallId == agentCallLeg && c.VoiceConversationSession.CallId != currentCallLeg);
            }
        }

        public IEnumerable<IAcdConversation> GetAgentsOtherConversationsEx(string agentCallLeg, string exceptedCallLeg)
        {
            lock (mLock)
            {
                // Includes sessions whose agent leg or other-party id equals agentCallLeg, or
                // whose agent leg equals exceptedCallLeg, but drops the session whose own CallId
                // is exceptedCallLeg. Example: agent "A", excepted "C" keeps call "X" with agent
                // leg "C" and drops call "C".
                return mAllCalls.Values.Where(c => c.VoiceConversationSession != null && ((!String.IsNullOrEmpty(c.VoiceConversationSession.AgentLegCallId) &&
                                                   c.VoiceConversationSession.AgentLegCallId == agentCallLeg) || (!String.IsNullOrEmpty(c.VoiceConversationSession.OtherPartyCallId) &&
                                                   c.VoiceConversationSession.OtherPartyCallId == agentCallLeg) || (!String.IsNullOrEmpty(c.VoiceConversationSession.AgentLegCallId) && c.VoiceConversationSession.AgentLegCallId == exceptedCallLeg)) && c.VoiceConversationSession.CallId != exceptedCallLeg);
            }
        }

        public IMediaRecord GetMediaRecord(String conversationId)
        {
            IMediaRecord mediaRecord = null;

            try
            {
                var acdConv = GetConversation(conversationId); 
                if(acdConv != null)
                {
                    // The as-cast yields null when the stored record is an IMediaRecord of another
                    // type.
                    mediaRecord = acdConv.MediaRecord as MediaRecord;
                }
                else
                {
                    // A record rebuilt from the database is returned but not attached to any
                    // conversation or added to the registry.
                    mediaRecord = CreateMediaRecord(conversationId);
                }
            }
            catch (Exception ex)
            {
                // On any exception the error is logged against the conversation and null is
                // returned.
                this.ConversationLog(conversationId, ex);
            }


            return mediaRecord;
        }

        public IAcdConversation GetOrignalConversationCallingSpecialDN(string fromUri)
        {
            lock (mLock)
            {
                // Returns the first session from the given caller that has a special destination
                // set; with no match the default pair yields null.
                var convPair = mAllCalls.FirstOrDefault(c => c.Value.VoiceConversationSession != null && c.Value.VoiceConversationSession.FromUri == fromUri && !String.IsNullOrEmpty(c.Value.VoiceConversationSession.SpecialDestinationDn));
                return convPair.Value;
            }
        }

        /// <summary>
        /// Returns null when the tracker has no state for the id. Otherwise a fresh record is built
        /// with the configured call variables and then filled with the stored JSON data.
        /// </summary>
        public IMediaRecord CreateMediaRecord(String conversationId)
        {
            MediaRecord mediaRecord = null;
            var stateRecord = mZenvafenRoutingDbTracker.GetStateByConversationId(conversationId); // Get the MediaRecord from the database.

            if (stateRecord != null)
            {
                var convData = MediaRecord.FromJson(stateRecord.MediaRecord);
                var variables = mEntityCache.GetDevices<CallVariable>(null).Select(variable => variable.ToLittleCallVariable());
                mediaRecord = new MediaRecord(mRealTimeProvider, mMessageIndexController, variables);
                mediaRecord.Copy(convData);
            }
            return mediaRecord;
        }

        /// <summary>
        /// Returns empty when the conversation is local; only when it is not found is the agent leg
        /// id looked up, and its call id returned if that session is in a conference.
        /// </summary>
        public string GetConferenceMemberCallId(string conversationId, string agentLegCallId)
        {
            string agentCallID = string.Empty;

            //Local Conversation
            IAcdConversation acdConv = GetConversation(conversationId);

            //Conversation not local, fetch info using the route conversationId to get the conference member ID
            if (acdConv == null)
            {
                acdConv = GetConversation(agentLegCallId);
                // A conversation without a voice session yields an empty string.
                if (acdConv != null && acdConv.VoiceConversationSession != null && acdConv.VoiceConversationSession.IsInConference)
                {
                    agentCallID = acdConv.VoiceConversationSession.CallId;
                }
            }

            return agentCallID;
        }

        /// <summary>
        /// Reads GlobalCallId, which SyncMediaRecordCallId keeps equal to the session call id; an
        /// empty result is logged and passed back unchanged.
        /// </summary>
        String GetItemId(IMediaRecord mediaRecord)
        {
            String itemId = mediaRecord.GetVariableData<String>("<<GlobalCallId>>");

            // Only get here if no item id was included with the call.
            if (String.IsNullOrEmpty(itemId))
            {
                Logger.Log(this, Level.Warning, "Unable to query global conversation id from the media record!");
            }

            return itemId;
        }

        /// <summary>
        /// Walks a snapshot, so mLock is not held during the scan, and returns the first other
        /// conversation whose callee URI equals the caller URI. Example: fromURI "U" and call "c1"
        /// skip entry "c1" and return the first other match.
        /// </summary>
        public IAcdConversation GetCustomerLegBasedOnFromUri(string fromURI, string callId)
        {
            try
            {
                var conversations = GetAllConversationValuesSafe();
                foreach (var conversation in conversations)
                {
                    // This looks for another conversation whose ToUri equals the given caller URI.
                    // Sessions that are not Freeswitch sessions are skipped.
                    if (conversation.VoiceConversationSession is FreeswitchAudioVideoCallSession fsSession && conversation.ConversationId != callId && fromURI == fsSession.ToUri)
                    {
                        Logger.Log(this, Level.Info, "Customer leg found [{0}]", conversation.VoiceConversationSession.CallId);
                        return conversation;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the method falls through to return null, the same as
                // finding no match.
                Logger.Log(this, ex);
            }

            return null;
        }


    }
}
