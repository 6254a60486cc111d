/*
 * Keeps one agent's inbox of work items, plus a delta list of changes that consumers have not yet
 * taken, and marks the inbox dirty when either changes. Items enter through AddInboxItem, which
 * stamps timing and UI state, records the ID in a lookup set and replaces any earlier delta entry
 * for that message. RemoveInboxItem resolves a global call ID against that set and call tracking,
 * drops the item and queues a delta item carrying the removal state. RefreshCallInfo and
 * PopulateItemInfo copy call-record data onto items, AuditAgentInbox purges items the call
 * tracking no longer knows, and ResetDelta clears the delta but keeps entries whose worktimer
 * processing has not run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Properties;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.CallControl;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
using jaltaRen.Interfaces;
using jaltaRen.Realtime;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    /// <summary>
    /// Base inbox for an agent; its event-handling members are empty virtual methods here, so the
    /// behaviour in this class is item bookkeeping, delta tracking and call-data population.
    /// </summary>
    public class AgentInbox : IData, IAgentInboxData
    {
        public delegate void InboxChanged(object sender, EventArgs e);

        /// <summary>
        /// Raised from the Dirty setter on every assignment, both when the inbox is marked dirty
        /// and when Flush clears it.
        /// </summary>
        public event InboxChanged OnInboxChanged;

        protected bool m_IsDirty;

        protected bool m_IsSnapshot;

        /// <summary>
        /// Starts at -1 so the first time Dirty is set to true the count becomes 0; it counts dirty
        /// marks, not items.
        /// </summary>
        protected long m_rtDirtyCount = -1L;

        protected Agent m_agent;

        /// <summary>
        /// Current inbox items in insertion order; a refreshed item is removed and re-added, so it
        /// moves to the end.
        /// </summary>
        protected List<IAgentInboxItem> m_inbox;

        /// <summary>
        /// Pending changes for consumers; AddInboxItem and RemoveInboxItem replace an earlier entry
        /// with the same message ID instead of appending a second, and removals appear as separate
        /// items carrying a removal state.
        /// </summary>
        protected List<IAgentInboxItem> m_delta;

        /// <summary>
        /// Mirrors the message IDs of m_inbox for quick lookups by Contains and GetKnownGlobalID,
        /// so it has to be updated alongside the list.
        /// </summary>
        protected HashSet<string> m_inboxMessageIds;

        /// <summary>
        /// Scratch list reused by ResetDelta to collect the delta entries that must survive the
        /// reset.
        /// </summary>
        protected List<IAgentInboxItem> m_worktimerDeltaNotProcessedList;

        private Token mAgtLoggingToken;

        public HashSet<string> InboxMessageIds => m_inboxMessageIds;

        public DataTypes Type => DataTypes.AgentInbox;

        public bool IsSnapshot { get; set; }

        public Token AgtLoggingToken => mAgtLoggingToken;

        public bool Dirty
        {
            get
            {
                return m_IsDirty;
            }
            set
            {
                m_IsDirty = value;
                OnInboxChanged(this, EventArgs.Empty);
                // Only a true assignment bumps rtDirtyCount and logs; setting false, as Flush
                // does, just stores the flag and raises the event.
                if (value)
                {
                    // The counter wraps from long.MaxValue back to -1 before the increment, so it
                    // restarts at 0 rather than overflowing to long.MinValue.
                    if (long.MaxValue == m_rtDirtyCount)
                    {
                        m_rtDirtyCount = -1L;
                    }
                    Interlocked.Increment(ref m_rtDirtyCount);
                    // The extra trace with the current stack is written only when a logged-out
                    // agent still has items, to show which caller marked the inbox dirty.
                    if (!m_agent.LoggedIn && Items != null && Items.Count > 0)
                    {
                        var stringBuilder = new StringBuilder(string.Format("Agent Inbox set to dirty for [{0}] - [{1}] while agent is logged out", m_agent.ID, m_agent.PKey));
                        stringBuilder.Append(Environment.NewLine).Append(Environment.StackTrace);
                        if (Logger.ShouldLog(Level.Trace))
                        {
                            Logger.Log(Level.Trace, new Token(typeof(AgentInbox)), stringBuilder.ToString());
                        }
                    }
                    if (Logger.ShouldLog(Level.Trace))
                    {
                        Logger.Log(Level.Trace, new Token("MonitorTrace"), "Agent Inbox set to dirty for [{0}] - [{1}]", m_agent.ID, m_agent.PKey);
                    }
                }
            }
        }

        public bool Valid => true;

        public long rtDirtyCount => m_rtDirtyCount;

        /// <summary>
        /// Clears the flag, which raises OnInboxChanged, and reports success unconditionally;
        /// rtDirtyCount is left unchanged.
        /// </summary>
        public bool Flush()
        {
            Dirty = false;
            return true;
        }

        public Guid AgentPkey => m_agent.PKey;

        public string AgentID => m_agent.ID;

        public List<IAgentInboxItem> Items
        {
            get
            {
                return m_inbox;
            }
            set
            {
            }
        }

        public List<IAgentInboxItem> Delta => m_delta;

        /// <summary>
        /// Returns the first item in list order whose state is ACD handling, non-ACD handling or on
        /// hold, without any sorting.
        /// </summary>
        public IAgentInboxItem FirstItemBeingHandled => Items.FirstOrDefault((IAgentInboxItem item) => item.State == InboxItemState.HandlingACD || item.State == InboxItemState.HandlingNonACD || item.State == InboxItemState.OnHold);

        /// <summary>
        /// Unlike the other First properties this sorts ACD-handled items by
        /// TimeEstablishedByAgent, so the earliest wins, e.g. items established at 10:05 and 10:02
        /// yield the 10:02 one.
        /// </summary>
        public IAgentInboxItem FirstAcdItem => Items.Where((IAgentInboxItem item) => item.State == InboxItemState.HandlingACD).OrderBy((IAgentInboxItem item) => item.TimeEstablishedByAgent).FirstOrDefault();

        /// <summary>
        /// Which states count as on hold is decided by EnumHelper.IsOnHold rather than by a direct
        /// comparison with OnHold.
        /// </summary>
        public IAgentInboxItem FirstItemOnHold => Items.FirstOrDefault((IAgentInboxItem item) => EnumHelper.IsOnHold(item.State));

        public IAgentInboxItem FirstItemRinging => Items.FirstOrDefault((IAgentInboxItem item) => item.State == InboxItemState.RingingACD || item.State == InboxItemState.RingingNonACD);

        public IAgentInboxItem this[string messageID]
        {
            get
            {
                // Resolves the requested ID through Contains, which can substitute a related
                // global call ID, then searches the list linearly for that ID; returns null when
                // nothing is found, and logs an error when the set and the list disagree.
                if (Contains(messageID, out var actualID))
                {
                    var indexForMessageId = GetIndexForMessageId(m_inbox, actualID);
                    if (indexForMessageId >= 0 && indexForMessageId < m_inbox.Count)
                    {
                        return m_inbox[indexForMessageId];
                    }
                    Logger.Log(Level.Error, "AgentInbox::Contains() returned true yet can't find message {0}", messageID);
                }
                return null;
            }
        }

        /// <summary>
        /// All collections start empty and the dirty counter at -1; most methods reach through the
        /// agent's StatisticManager.CallTracking, so the agent needs those in place before they are
        /// called.
        /// </summary>
        public AgentInbox(Agent agent)
        {
            m_agent = agent;
            m_delta = new List<IAgentInboxItem>();
            m_inbox = new List<IAgentInboxItem>();
            m_inboxMessageIds = new HashSet<string>();
            m_worktimerDeltaNotProcessedList = new List<IAgentInboxItem>();
            IsSnapshot = false;
            mAgtLoggingToken = new Token(typeof(AgentInbox));
        }

        /// <summary>
        /// Empty in this class; this and the other empty virtual hooks below do nothing until a
        /// derived inbox overrides them.
        /// </summary>
        public virtual void Credit(IRecord record)
        {
        }

        public virtual void ProcessMitaiEvents(BaseCallControlEvent evt)
        {
        }

        public virtual void CreditConversationEvent(ConvEvent evt, AgnLineInfo line)
        {
        }

        /// <summary>
        /// The default mapping gives Unknown for every call event.
        /// </summary>
        public virtual InboxItemState GetAgentInboxItemState(CallEvent evt)
        {
            return InboxItemState.Unknown;
        }

        /// <summary>
        /// Audit removal goes through the forced path, which emits a Removed delta but does
        /// not detach the item from the call record.
        /// </summary>
        public virtual void ForceRemoveInboxItemDueToAudit(string origGlobalID)
        {
            ForceRemovalOfInboxItem(origGlobalID);
        }

        /// <summary>
        /// Builds a synthetic cleared event carrying only the given ID so RemoveInboxItem can be
        /// reused; removeRealItem false leaves the call record's inbox links alone and makes the
        /// removal delta a plain AgentInboxItem.
        /// </summary>
        public virtual void ForceRemovalOfInboxItem(string callId)
        {
            CallEvent callEvent = new CallClearedEvent();
            // A new event may have no GlobalCallId object, so one is created before the ID is
            // assigned.
            if (callEvent.GlobalCallId == null)
            {
                callEvent.GlobalCallId = new MiTAIGlobalCallId();
            }
            callEvent.GlobalCallId.GlobalCallId = callId;
            RemoveInboxItem(callEvent, addDelta: true, removeRealItem: false, InboxItemState.Removed);
        }

        public virtual void ForceRemovalOfInboxItems(ConvMetadata call)
        {
        }

        public virtual void ForceRemovalOfInboxItems()
        {
        }

        public virtual void ForceItemIntoHoldState(string callId, LineStates currentState, ConvEvent cEvent)
        {
        }

        /// <summary>
        /// The base mapping yields an empty action set, so items added through this class carry no
        /// UI actions unless it is overridden.
        /// </summary>
        protected virtual HashSet<AgentInboxUiAction> GetUiStateFromInboxState(InboxItemState state, string primaryDeviceId)
        {
            return new HashSet<AgentInboxUiAction>();
        }

        /// <summary>
        /// Re-reads the call's data onto the matching inbox item and republishes it as a delta. For
        /// offboard media, a call with no participants is swapped for its parked counterpart when
        /// that one has participants.
        /// </summary>
        public void RefreshCallInfo(string callID)
        {
            IAgentInboxItem agentInboxItem = null;
            var call = m_agent.StatisticManager.CallTracking.GetCall(callID);
            if (call == null)
            {
                return;
            }
            if (call.CallParticipants.Keys.Count == 0 && MediaTypeHelper.IsOffboardMedia(m_agent.MediaServer.NodeType))
            {
                var parkedCallById = m_agent.StatisticManager.CallTracking.GetParkedCallById(callID);
                if (parkedCallById != null && parkedCallById.CallParticipants.Keys.Count > 0)
                {
                    call = parkedCallById;
                }
            }
            // Scans from the end and takes the first hit, matching either the exact ID or any of
            // the call's global IDs, so an item stored under an older global ID of the same call
            // is still found.
            for (var num = m_inbox.Count - 1; num >= 0; num--)
            {
                if (m_inbox[num].MessageID == callID || call.GlobalCallIDs.Contains(m_inbox[num].MessageID))
                {
                    agentInboxItem = m_inbox[num];
                    // The item is taken out of the list so AddInboxItem can append it again; its
                    // ID stays in the set, which ignores the repeated add.
                    m_inbox.RemoveAt(num);
                    break;
                }
            }

            if (agentInboxItem != null)
            {
                agentInboxItem.ClientInfo = ConvMetadata.CreateXMLDataFromKeyValueData(call.CallInfoMap);
                if (agentInboxItem is AgentInboxItem)
                {
                    // Only the concrete AgentInboxItem type is repopulated; other implementations
                    // get just the refreshed ClientInfo.
                    PopulateItemInfo(agentInboxItem as AgentInboxItem, call, "PFCOLLECTEDINFO", "PFANI", "PFCALLERNAME", "ToAddress", "ToName");
                }
                // Re-adding restamps TimeOfLastTransition, replaces any pending delta for the ID
                // and marks the inbox dirty.
                AddInboxItem(agentInboxItem);
            }
            else
            {
                Logger.Log(Level.Warning, "Refresh call info called, but call info could not be found. Call ID is {0}", callID);
            }
        }

        /// <summary>
        /// Empties the delta except for entries whose worktimer processing has not yet run, which
        /// are carried into the new delta. Example: delta [A processed, B not processed] becomes
        /// [B].
        /// </summary>
        public void ResetDelta()
        {
            if (m_delta.Count > 0)
            {
                m_worktimerDeltaNotProcessedList.Clear();
                foreach (var item in m_delta)
                {
                    if (item.IsWorktimerDeltaProcessed)
                    {
                        Logger.Log(Level.Information, AgtLoggingToken, "Delta Inbox [ClearDelta] - AgentInbox::ResetDelta ID: [{0}] - State: [{1}] - AgtID: [{2}]", item.MessageID, item.State.ToString(), AgentID);
                        continue;
                    }
                    Logger.Log(Level.Information, AgtLoggingToken, "Race condition, don't clear delta because it has not been processed, Delta Inbox [ClearDelta] - AgentInbox::ResetDelta ID: [{0}] - State: [{1}] - AgtID: [{2}]", item.MessageID, item.State.ToString(), AgentID);
                    m_worktimerDeltaNotProcessedList.Add(item);
                }
                m_delta.Clear();
                // A fresh copy is taken so the scratch list can be cleared on the next reset
                // without emptying the new delta.
                m_delta = m_worktimerDeltaNotProcessedList.ToList();
            }
        }

        /// <summary>
        /// A direct hit in the ID set returns the same ID. Otherwise call tracking is asked for the
        /// call with that ID and its global call IDs are tried in turn; the first one in the inbox
        /// becomes actualMessageId. Example: item stored as G1, asked for G2 whose call lists G1
        /// and G2, returns true with G1.
        /// </summary>
        public bool Contains(string messageID, out string actualMessageId)
        {
            var flag = m_inboxMessageIds.Contains(messageID);
            actualMessageId = messageID;
            if (!flag)
            {
                if (Logger.ShouldLog(Level.Trace))
                {
                    Logger.Log(Level.Trace, "Item not in Agent's Inbox: MessageID[{0}], Agent[{1}]. checking associated ids.", messageID, m_agent);
                }
                var callById = m_agent.StatisticManager.CallTracking.GetCallById(messageID);
                if (callById != null)
                {
                    foreach (var globalCallID in callById.GlobalCallIDs)
                    {
                        if (m_inboxMessageIds.Contains(globalCallID))
                        {
                            if (Logger.ShouldLog(Level.Trace))
                            {
                                Logger.Log(Level.Trace, "Found related inbox item for agent declined message under a different id, it was {0} instead of {1}", globalCallID, messageID);
                            }
                            actualMessageId = globalCallID;
                            flag = true;
                            break;
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Convenience overload that discards the resolved ID.
        /// </summary>
        public bool Contains(string messageID)
        {
            var actualMessageId = "";
            return Contains(messageID, out actualMessageId);
        }

        /// <summary>
        /// Copies call-record data onto the item: timestamps, queue, addresses, names, transfer
        /// count and an XML form of the call info map. Map entries are adjusted before
        /// serialisation (callback times to local time, AgentCallLegId added, OutboundCallType
        /// possibly dropped), so ClientInfo reflects those edits. The string parameters are
        /// call-data keys used as fallbacks.
        /// </summary>
        public void PopulateItemInfo(AgentInboxItem item, ConvMetadata call, string collectedInfo, string fromAddress, string fromName, string toAddress, string toName, string subject = null)
        {
            var callInfoMap = call.CallInfoMap;
            if (callInfoMap.ContainsKey("CallbackTimeReceived"))
            {
                var result = DateTime.MinValue;
                DateTime.TryParse(call.GetData("CallbackTimeReceived"), out result);
                // A failed parse leaves MinValue, in which case the original string stays in the
                // map.
                if (result != DateTime.MinValue)
                {
                    callInfoMap["CallbackTimeReceived"] = new Tuple<string, bool>(result.ToLocalTime().ToString(), item2: false);
                }
            }
            if (callInfoMap.ContainsKey("CallbackPreferredDateTime"))
            {
                var result2 = DateTime.MinValue;
                DateTime.TryParse(call.GetData("CallbackPreferredDateTime"), out result2);
                if (result2 != DateTime.MinValue)
                {
                    callInfoMap["CallbackPreferredDateTime"] = new Tuple<string, bool>(result2.ToLocalTime().ToString(), item2: false);
                }
            }
            if (callInfoMap.ContainsKey("TimeOfferedToAgent"))
            {
                // When parsing fails the out value is default(DateTime), and that is what the item
                // receives.
                DateTime.TryParse(call.GetData("TimeOfferedToAgent"), out var result3);
                item.TimeOfferedToAgent = result3;
                if (m_agent is ConvAgent)
                {
                    var line = (m_agent as ConvAgent).GetLine(call.UniqueID.ToString(), audit: false);
                    if (line != null)
                    {
                        // Stores the leg that is not the item's own: if the item's ID equals the
                        // line's current call the other leg is used, otherwise the current call.
                        callInfoMap["AgentCallLegId"] = new Tuple<string, bool>((item.MessageID == line.CurrentCall) ? line.OtherLegId : line.CurrentCall, item2: false);
                    }
                }
            }
            if (callInfoMap.ContainsKey("TimeAgentEstablished"))
            {
                DateTime.TryParse(call.GetData("TimeAgentEstablished"), out var result4);
                item.TimeEstablishedByAgent = result4;
            }
            if (callInfoMap.ContainsKey("TimeOfLastAgentResponse"))
            {
                DateTime.TryParse(call.GetData("TimeOfLastAgentResponse"), out var result5);
                item.TimeOfLastAgentResponse = result5;
            }
            if (callInfoMap.ContainsKey("TimeOfLastCustomerResponse"))
            {
                DateTime.TryParse(call.GetData("TimeOfLastCustomerResponse"), out var result6);
                item.TimeOfLastCustomerResponse = result6;
            }
            // Without current call data, both queue and system offer times fall back to when the
            // call record was created.
            if (call.CurrentCallData != null)
            {
                item.TimeOfferedToQueue = call.CurrentCallData.TimeOfferedToQueue;
                item.TimeOfferedToSystem = call.CurrentCallData.TimeOfferedToSystem;
            }
            else
            {
                item.TimeOfferedToQueue = call.TimeCreated;
                item.TimeOfferedToSystem = call.TimeCreated;
            }
            // For offboard media the outbound call type is dropped when this agent's line is not
            // among the call's monitoring devices.
            if (MediaTypeHelper.IsOffboardMedia(call.OriginatingMedia.NodeType) && !call.MonitoringDevices.Contains(m_agent.Employee.LineUri))
            {
                callInfoMap.Remove("OutboundCallType");
            }
            var queuePkey = call.GetQueuePkey();
            if (m_agent.AssocQueue != null)
            {
                // A worktimer item takes the agent's associated queue when it differs from the
                // call's queue; in every other case the call's queue is used.
                if (!m_agent.AssocQueue.PKey.Equals(queuePkey) && item.State == InboxItemState.Worktimer)
                {
                    item.QueueID = m_agent.AssocQueue.PKey;
                }
                else
                {
                    item.QueueID = queuePkey;
                }
            }
            else
            {
                item.QueueID = queuePkey;
            }
            item.CollectedInfo = call.GetData(collectedInfo);
            var text = string.Empty;
            var text2 = string.Empty;
            var text3 = string.Empty;
            var text4 = string.Empty;
            // Voice and offboard media read the fixed FromAddress, FromName, ToName and ToAddress
            // keys first and the supplied keys only fill fields still empty; for other media all
            // four come from the supplied keys.
            if (MediaTypeHelper.IsVoiceMedia(call.OriginatingMedia.NodeType) || MediaTypeHelper.IsOffboardMedia(call.OriginatingMedia.NodeType))
            {
                item.FromAddress = (text = call.GetData("FromAddress"));
                item.FromName = (text2 = call.GetData("FromName"));
                item.ToName = (text3 = call.GetData("ToName"));
                item.ToAddress = (text4 = call.GetData("ToAddress"));
            }
            if (string.IsNullOrEmpty(text))
            {
                item.FromAddress = call.GetData(fromAddress);
            }
            if (string.IsNullOrEmpty(text2))
            {
                // Semicolons in the fallback name are replaced by commas.
                item.FromName = call.GetData(fromName).Replace(";", ",");
            }
            // An empty name falls back to the address, so the address is shown instead.
            if (item.FromName == string.Empty)
            {
                item.FromName = item.FromAddress;
            }
            if (string.IsNullOrEmpty(text4))
            {
                item.ToAddress = call.GetData(toAddress);
            }
            if (string.IsNullOrEmpty(text3))
            {
                item.ToName = call.GetData(toName);
            }
            if (subject != null)
            {
                item.Subject = call.GetData(subject);
            }
            if (callInfoMap.ContainsKey("TransferCount"))
            {
                // An unparsable count yields 0.
                int.TryParse(callInfoMap["TransferCount"].Item1, out var result7);
                item.TransferCount = result7;
            }
            // Conferences with more than two participants overwrite all four party fields with the
            // count and a localised label, e.g. 4 participants gives "4-" followed by the
            // PartyConf resource text.
            if (call.IsConference && call.CallInfoParticipants.Count > 2)
            {
                item.ToName = (item.ToAddress = (item.FromName = (item.FromAddress = $"{call.CallInfoParticipants.Count}-{Properties.Resources.PartyConf}")));
            }
            item.ClientInfo = ConvMetadata.CreateXMLDataFromKeyValueData(callInfoMap);
            // Guarantees a non-null ClientInfo for consumers of the item.
            if (item.ClientInfo == null)
            {
                item.ClientInfo = string.Empty;
            }
        }

        /// <summary>
        /// True only for a non-null queue with wrap-up time enabled.
        /// </summary>
        public bool ShouldWaitForWorktimer(Queue queue)
        {
            return queue != null && queue.IsWrapUpTimeEnabled;
        }

        /// <summary>
        /// Walks the inbox backwards because a forced removal deletes the current item, which would
        /// shift later indexes in a forward loop. Known calls get CalculateCallFinished; unknown
        /// ones are removed with a Removed delta. Any exception ends the audit and is logged,
        /// leaving the remaining items unchecked.
        /// </summary>
        public void AuditAgentInbox()
        {
            try
            {
                var callTracking = m_agent.StatisticManager.CallTracking;
                for (var num = Items.Count - 1; num >= 0; num--)
                {
                    var callById = callTracking.GetCallById(Items[num].MessageID);
                    if (callById != null)
                    {
                        callById.CalculateCallFinished();
                        continue;
                    }
                    Logger.Log(Level.Warning, new Token(typeof(VoiceAgentInbox)), "AuditAgentInbox - Item present in agent inbox but not in the linker. Removing item from inbox -> AgentId: [{0}], MessageID: [{1}]", m_agent.PKey, Items[num].MessageID);
                    ForceRemoveInboxItemDueToAudit(Items[num].MessageID);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, new Token(typeof(VoiceAgentInbox)), "{0}-{1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Re-adds saved items with the recovery flag, which skips the call-tracking lookup and
        /// keeps each stored TimeOfLastTransition; every item still produces a delta and marks the
        /// inbox dirty.
        /// </summary>
        public void RecoverState(AgentInboxData agentInbox)
        {
            foreach (var item in agentInbox.Items)
            {
                AddInboxItem(item, "", isbeingRecovered: true);
            }
        }

        public virtual void UpdateMergedInboxItems(AgnLineInfo agnLineInfo, DateTime time, ConvMetadata metadata, ConvMetadata deadCall)
        {
        }

        public virtual void UpdateInboxItem(AgnLineInfo line, ConvEvent evt)
        {
        }

        internal virtual void Pulse()
        {
        }

        /// <summary>
        /// Linear search returning the first index holding the ID, or -1.
        /// </summary>
        protected int GetIndexForMessageId(List<IAgentInboxItem> list, string messageId)
        {
            for (var i = 0; i < list.Count; i++)
            {
                if (list[i].MessageID == messageId)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Appends the item and records its ID, then replaces any earlier delta entry for that ID
        /// with this one so consumers see only the latest state. The list itself is not checked for
        /// an existing item with the same ID.
        /// </summary>
        protected void AddInboxItem(IAgentInboxItem item, string primaryDeviceId = "", bool isbeingRecovered = false)
        {
            if (!isbeingRecovered)
            {
                // Outside recovery, TimeOfLastTransition comes from the call's last state change;
                // if the call is unknown the item keeps its existing value and an error is logged.
                var call = m_agent.StatisticManager.CallTracking.GetCall(item.MessageID);
                if (call != null)
                {
                    item.TimeOfLastTransition = call.TimeOfLastStateChange;
                }
                else
                {
                    Logger.Log(Level.Error, "Could not find callID [{0}] to update TimeOfLastChange", item.MessageID);
                }
            }
            else if (MediaTypeHelper.IsExchangeMedia(m_agent.MediaServer.NodeType))
            {
                // During recovery on exchange media, a worktimer item's stored transition time is
                // registered under its ID in the agent's WorkTimerInstances, unless that ID is
                // already present.
                var mCCAgent = m_agent as MCCAgent;
                if (item.State == InboxItemState.Worktimer && !mCCAgent.WorkTimerInstances.ContainsKey(item.MessageID))
                {
                    mCCAgent.WorkTimerInstances.Add(item.MessageID, item.TimeOfLastTransition);
                }
            }
            item.UiState = GetUiStateFromInboxState(item.State, primaryDeviceId);
            // A classification code is required only when the agent has an associated queue that
            // makes it mandatory.
            item.ClassCodeRequired = m_agent.AssocQueue != null && m_agent.AssocQueue.IsClassificationCodeMandatory;
            m_inboxMessageIds.Add(item.MessageID);
            m_inbox.Add(item);
            var indexForMessageId = GetIndexForMessageId(m_delta, item.MessageID);
            if (indexForMessageId >= 0)
            {
                var item2 = m_delta[indexForMessageId];
                m_delta.RemoveAt(indexForMessageId);
                Logger.Log(Level.Information, AgtLoggingToken, "Delta Inbox [remove] - AgentInbox::AddInboxItem ID: [{0}] - State: [{1}] - AgtID: [{2}]", item2.MessageID, item2.State.ToString(), AgentID);
            }
            m_delta.Add(item);
            Logger.Log(Level.Information, AgtLoggingToken, "Delta Inbox [add] - AgentInbox::AddInboxItem ID: [{0}] - State: [{1}] - AgtID: [{2}]", item.MessageID, item.State.ToString(), AgentID);
            Dirty = true;
        }

        /// <summary>
        /// Returns null when the inbox is empty, the ID itself when the inbox holds it, and
        /// otherwise whatever call tracking resolves against a copy of the current ID set.
        /// </summary>
        protected string GetKnownGlobalID(string globalID)
        {
            if (m_inboxMessageIds.Count == 0)
            {
                return null;
            }
            if (m_inboxMessageIds.Contains(globalID))
            {
                return globalID;
            }
            var array = new string[m_inboxMessageIds.Count];
            m_inboxMessageIds.CopyTo(array);
            return m_agent.StatisticManager.CallTracking.GetKnownGlobalIDFromCollection(globalID, new HashSet<string>(array));
        }

        /// <summary>
        /// Resolves the event's global ID to the ID the inbox holds, removes it from the set and
        /// the first matching list item, and, when addDelta is true, replaces any delta entry for
        /// it with a new item in the given state and marks the inbox dirty. With addDelta false the
        /// item is dropped without a delta.
        /// </summary>
        protected void RemoveInboxItem(CallEvent evt, bool addDelta, bool removeRealItem = true, InboxItemState state = InboxItemState.Removed)
        {
            if (evt.GlobalCallId != null)
            {
                var text = GetKnownGlobalID(evt.GlobalCallId.GlobalCallId);
                // When no known ID is found the raw event ID is used, so an item stored under
                // exactly that ID can still be removed.
                if (string.IsNullOrEmpty(text))
                {
                    Logger.Log(Level.Information, new Token("jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue.LoggerUtil"), "RemoveInboxItem - Unable to find GlobalCallID [{0}] in Linker or a currently Empty Inbox, possible stale Inbox item found, sending a remove event to the Client for Agent [{1}] in the next Delta", evt.GlobalCallId.GlobalCallId, AgentPkey);
                    text = evt.GlobalCallId.GlobalCallId;
                }
                if (!string.IsNullOrEmpty(text))
                {
                    m_inboxMessageIds.Remove(text);
                    // Only failed, cleared or dropped events on the real-item path detach the
                    // inbox from the call record, under the resolved ID and also under the event's
                    // own ID when the two differ.
                    if (removeRealItem && (evt is CallFailedEvent || evt is CallClearedEvent || evt is DeviceDroppedEvent))
                    {
                        var call = m_agent.StatisticManager.CallTracking.GetCall(text);
                        if (call != null)
                        {
                            if (text != evt.GlobalCallId.GlobalCallId)
                            {
                                call.RemoveOrignalInbox(m_agent, text);
                            }
                            call.RemoveOrignalInbox(m_agent, evt.GlobalCallId.GlobalCallId);
                        }
                    }
                    for (var i = 0; i < m_inbox.Count; i++)
                    {
                        if (m_inbox[i].MessageID != text)
                        {
                            continue;
                        }
                        var state2 = state;
                        m_inbox.RemoveAt(i);
                        if (!addDelta)
                        {
                            break;
                        }
                        Logger.Log(Level.Information, new Token("jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue.LoggerUtil"), "RemoveInboxItem - Found GlobalCallID [{0}] in Inbox, attempting to remove", text);
                        var indexForMessageId = GetIndexForMessageId(m_delta, text);
                        if (indexForMessageId >= 0)
                        {
                            var item2 = m_delta[indexForMessageId];
                            m_delta.RemoveAt(indexForMessageId);
                            Logger.Log(Level.Information, AgtLoggingToken, "Delta Inbox [remove] - AgentInbox::RemoveInboxItem ID: [{0}] - State: [{1}] - AgtID: [{2}]", item2.MessageID, item2.State.ToString(), AgentID);
                        }
                        AgentInboxItem agentInboxItem;
                        // The real-item path uses the overridable factory, which also receives the
                        // event's call ID; the forced path builds a bare item from ID and state
                        // only.
                        if (removeRealItem)
                        {
                            agentInboxItem = GetNewAgentInboxItem(evt, state2, text, evt.CallID.ID);
                        }
                        else
                        {
                            agentInboxItem = new AgentInboxItem(text, state2);
                        }
                        Logger.Log(Level.Information, new Token("jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue.LoggerUtil"), "RemoveInboxItem - Removing GlobalCallID [{0}] from the Agent [{1}]'s Inbox", text, AgentPkey);
                        // Overwrites whatever state the factory assigned, so the delta carries the
                        // requested removal state.
                        agentInboxItem.State = state2;
                        m_delta.Add(agentInboxItem);
                        Logger.Log(Level.Information, AgtLoggingToken, "Delta Inbox [add] - AgentInbox::RemoveInboxItem ID: [{0}] - State: [{1}] - AgtID: [{2}]", agentInboxItem.MessageID, agentInboxItem.State.ToString(), AgentID);
                        Dirty = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The default factory ignores the event and call ID and builds an item from the global ID
        /// and state.
        /// </summary>
        protected virtual AgentInboxItem GetNewAgentInboxItem(CallEvent evt, InboxItemState state, string globalID, string callID)
        {
            return new AgentInboxItem(globalID, state);
        }
    }
}
