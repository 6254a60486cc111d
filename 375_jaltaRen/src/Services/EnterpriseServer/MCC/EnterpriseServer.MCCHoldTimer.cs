/*
 * Tracks MCC inbox items that agents have put on hold and, when the queue's hold time runs out,
 * asks the enterprise to move them back to their queue. Start marks the timer running and
 * registers every held item already found in MCC agents' inboxes, while AddItemOnHold and Remove
 * keep mItemsOnHold keyed by message ID. Each Pulse drops entries the agent no longer holds and
 * publishes a WorkItemTransferred request for expired ones. If a request is still pending after
 * Utility.SixtySeconds, Pulse forgets the entry and rebuilds the item in the agent's inbox with a
 * fresh hold.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Holds mcc items that the agent parked.
    /// Once timer expires, item will be re-queued back to the queue/agent pool.
    /// </summary>
    public class MCCHoldTimer
    {
        /// <summary>
        /// One held message: the agent and queue it belongs to, its conversation metadata, and the
        /// moment its hold runs out.
        /// </summary>
        public class MCCHeldItem
        {
            string mMessageID;
            DateTime mExpiry;
            MCCAgent mAgent;
            MCCQueue mQueue;
            ConvMetadata mConversation;
            /// <summary>
            /// Stays DateTime.MinValue until Pulse publishes a requeue request for this item; any
            /// other value means a request is pending and records when it was sent.
            /// </summary>
            internal DateTime mLastRequeueAttemptTime = DateTime.MinValue;

            public MCCHeldItem(string messageID, ConvMetadata conv, MCCAgent agent, MCCQueue queue, int minutesBeforeRequeue)
            {
                this.mMessageID = messageID;
                mConversation = conv;
                this.mAgent = agent;
                this.mQueue = queue;
                // The deadline counts from the inbox item's last state transition, not from when
                // this entry is made; for example, a transition at 10:00 with a 5 minute queue
                // setting expires at 10:05.
                mExpiry = this.mAgent.Inbox[mMessageID].TimeOfLastTransition.AddMinutes(minutesBeforeRequeue);
            }

            public string MessageID { get { return mMessageID; } }
            public ConvMetadata Converstation { get { return mConversation; } }
            public MCCAgent Agent { get { return mAgent; } }
            public MCCQueue Queue { get { return mQueue; } }
            /// <summary>
            /// Uses local time, the same clock that Pulse uses to stamp mLastRequeueAttemptTime.
            /// </summary>
            public bool IsHoldExpired { get { return (DateTime.Now > mExpiry); } }
            public bool IsItemStillOnHold
            {
                get
                {
                    // Reads the agent's live inbox on every call, so the answer changes as soon as
                    // the agent takes the item off hold or it leaves the inbox.
                    IAgentInboxItem item = mAgent.Inbox[mMessageID];
                    return (item != null && item.State.IsOnHold());
                }
            }
        }

        /// <summary>
        /// Keyed by message ID, so each message has at most one held entry.
        /// </summary>
        Dictionary<string, MCCHeldItem> mItemsOnHold;
        EnterpriseServer mEnterprise;
        bool mStarted;
        DateTime mRequeueAuditTimer = DateTime.Now;

        public MCCHoldTimer(EnterpriseServer enterprise)
        {
            this.mEnterprise = enterprise;
            this.mItemsOnHold = new Dictionary<string, MCCHeldItem>();
        }

        public void Start()
        {
            mStarted = true;
            // Only MCC agents are inspected, and each holds an MCCAgentInbox here; items parked
            // before Start are picked up from inbox state.
            foreach (Agent agent in mEnterprise.BALStateMachine.DeviceMgrAccessors.Agents.Values)
            {
                if (agent as MCCAgent != null)
                {
                    var itemsOnHold = (agent.Inbox as MCCAgentInbox).ItemsOnHold;
                    foreach (var item in itemsOnHold)
                    {
                        AddItemOnHold(item.MessageID, agent.PKey, item.QueueID);
                    }
                }
            }
        }

        public void Stop()
        {
            mStarted = false;
        }

        public void Pulse()
        {
            // Pulse does nothing until Start has been called, and again after Stop; Stop keeps the
            // tracked entries.
            if (mStarted == false) return;

            Stopwatch sw = new Stopwatch();
            sw.Start();
            try
            {
                // The scan only gathers IDs into these lists and changes the dictionary
                // afterwards, because removing from mItemsOnHold while enumerating its values
                // would throw.
                List<string> toBeRemoved = new List<string>();
                List<string> onHoldExpired = new List<string>();
                //
                // find expired held items
                //
                foreach (MCCHeldItem item in mItemsOnHold.Values)
                {
                    // The two tests never both pass: an item the agent released with no request
                    // pending is dropped, while an item with a pending request, or still held past
                    // its deadline, goes on to requeue handling.
                    if (item.IsItemStillOnHold == false  // agent not holding item
                        && item.mLastRequeueAttemptTime == DateTime.MinValue) // handling request for this message not yet scheduled
                    {
                        // agent no longer has the item, no need to hold it anymore
                        toBeRemoved.Add(item.MessageID);
                    }
                    if (item.mLastRequeueAttemptTime != DateTime.MinValue // item requeue was scheduled - wait for enterprise to do it.
                        || (item.IsItemStillOnHold && item.IsHoldExpired) // item still on hold but expired and requeue has not been scheduled yet
                        )
                    {
                        // use scheduled requeue wait timer before releasing
                        onHoldExpired.Add(item.MessageID);
                    }
                }
                //
                // forget about items which were transferred by agent to queue on their own
                //
                foreach (string msgID in toBeRemoved)
                {
                    Logger.Log(Level.Info, "MCCHoldTimer::Pulse - removing item {0}", msgID);
                    Remove(msgID);
                }
                //
                // process items whose time expired
                //
                foreach (string msgID in onHoldExpired)
                {
                    // The lookup cannot miss, because no message lands in both lists, so nothing
                    // here was removed by the loop above.
                    MCCHeldItem item = mItemsOnHold[msgID];
                    if (item.mLastRequeueAttemptTime != DateTime.MinValue) //  no work needed if we haven't scheduled on-hold item requeue yet
                    {
                        // Once a request has waited longer than Utility.SixtySeconds and the entry
                        // is still tracked, the entry is dropped and the item is rebuilt in the
                        // inbox.
                        if (DateTime.Now - item.mLastRequeueAttemptTime > Utility.SixtySeconds)
                        {
                            // we have waited more than 60 seconds - the requeue went wrong
                            // in such case we need to resurrect the message back into the inbox and take over requeueing on our own
                            Logger.Log(Level.Warn, "MCCHoldTimer::Pulse - failed to requeue message {0}", item.MessageID);
                            Remove(msgID);
                            ResurrectHeldItemInInbox(item);
                        }
                        // else skip this item, we're still waiting for enterprise to do its job.
                    }
                    else
                    {
                        // Stamping the time first makes later pulses wait for the enterprise
                        // instead of publishing the same transfer again.
                        item.mLastRequeueAttemptTime = DateTime.Now;
                        // The employee is made system-busy before the transfer request is
                        // published.
                        setEmployeeSystemMKB(item.Agent.Employee);
                        // Request the enterprise to move the agent's item back into the queue
                        mEnterprise.ServiceBus.Publish(new WorkItemTransferred(item.MessageID, item.Agent.PKey, item.Queue.PKey, TransferDestination.InputQueue, TransferReason.TransferredFromKeepWork, DateTimeOffset.Now, string.Empty) { NodeType = (jaltaRen.Lookup.NodeTypes)item.Agent.MediaServer.NodeType });
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            finally
            {
                sw.Stop();
                // Only cycles slower than the configured warning threshold are logged; exceptions
                // above are logged and swallowed, so a failing entry ends this pass without
                // reaching the caller.
                if (sw.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Info, "MCCHoldTimer:Pulse() took {0}", sw.Elapsed);
                }
            }
        }

        public bool TryGet(string messageID, out MCCHeldItem item)
        {
            return mItemsOnHold.TryGetValue(messageID, out item);
        }

        public void AddItemOnHold(string messageID, Guid agentPkey, Guid queuePkey)
        {
            // A repeat add replaces the old entry, which resets its expiry and clears any pending
            // requeue stamp.
            if (mItemsOnHold.ContainsKey(messageID))
            {
                Logger.Log(Level.Info, "MCCHoldTimer::AddItemOnHold - Item[{0}] already on hold.", messageID);
                Remove(messageID);
            }

            MCCAgent agent = mEnterprise.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(agentPkey) as MCCAgent;
            MCCQueue queue = mEnterprise.BALStateMachine.DeviceMgrAccessors.GetDeviceByPkey(queuePkey) as MCCQueue;
            ConvMetadata conv = EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.CallTracking.GetCall(messageID);

            // Any missing piece makes the call return without tracking, and any earlier entry for
            // this message has already been removed above.
            if (conv == null || queue == null || agent == null || agent.Employee == null)
            {
                Logger.Log(Level.Warn, "MCCHoldTimer::AddItemOnHold - Invalid params for msg {0}", messageID);
                return;
            }

            int holdMins = queue.HoldRequeueMinutes;
            // A queue setting of zero or less means holds there never expire, so no entry is kept.
            if (holdMins > 0)
            {
                //
                // we don't need to track items with on-hold timers disabled
                //
                IAgentInboxItem item = agent.Inbox[messageID];
                mItemsOnHold.Add(messageID, new MCCHeldItem(messageID, conv, agent, queue, holdMins));
            }
        }

        /// <summary>
        /// Removing an unknown ID does nothing and logs nothing.
        /// </summary>
        public void Remove(string messageID)
        {
            if (mItemsOnHold.ContainsKey(messageID))
            {
                mItemsOnHold.Remove(messageID);
                jaltaRen.Framework.Common.Logging.Logger.Log(Level.Info, "MCCHoldTimer::Remove - Item[{0}] removed.", messageID);
            }
        }

        /// <summary>
        /// Sets the system make-busy code on the employee, then on each of its chat, email, open
        /// media and SMS agents.
        /// </summary>
        void setEmployeeSystemMKB(Employee employee)
        {
            mEnterprise.BALStateMachine.SetMKB(employee.ID, MKBCode.SystemMakeBusyCode);
            setAgentSystemMKB(employee.ChatAgents.Values);
            setAgentSystemMKB(employee.EmailAgents.Values);
            setAgentSystemMKB(employee.OpenMediaAgents.Values);
            setAgentSystemMKB(employee.SMSAgents.Values);
        }

        void setAgentSystemMKB(IEnumerable<Agent> agents)
        {
            foreach (Agent agent in agents)
            {
                // Historical and logged-out agents are skipped; for the rest a make-busy CTI
                // record is built and fed to the agent's media server node as if it had arrived
                // from there.
                if (agent.IsHistorical == false && agent.LoggedIn)
                {
                    string record = MCCEventGenerator.GetMCCEventGenerator(agent.MediaServer.ID).MakeEventAgentSetMkBusy(DateTime.Now, agent.ID, "Enterprise Server", "", MKBCode.SystemMakeBusyCode);
                    mEnterprise.NodeMgr.GetNode(agent.MediaServer.ID).OnNewRecordReceived(jaltaRen.BAL.DataAnalysis.StreamTypes.CTI, record);
                }
            }
        }

        /// <summary>
        /// Refreshes call tracking from the stored conversation, feeds an email-park CTI record for
        /// the agent and queue to the agent's node, publishes a request to move the message to the
        /// Inbox folder, then starts a new hold entry.
        /// </summary>
        void ResurrectHeldItemInInbox(MCCHeldItem item)
        {
            try
            {
                Logger.Log(Level.Debug, "MCCHoldTimer::ResurrectHeldItemInInbox - resurrecting held message {0} back to agent's {1} inbox", item.MessageID, item.Agent.ID);

                EnterpriseServer.GetInstance().BALStateMachine.DeviceMgrAccessors.CallTracking.UpdateCallIdMap(item.Converstation);

                // re-add item to agent's inbox
                MCCEventGenerator mccEventGenerator = MCCEventGenerator.GetMCCEventGenerator(item.Agent.MediaServer.ID);
                var record = mccEventGenerator.MakeEventAgentEmailPark(Utility.Now, item.Agent.ID, item.Queue.ID, "", item.MessageID);
                EnterpriseServer.GetInstance().NodeMgr.GetNode(item.Agent.GetMediaID()).OnNewRecordReceived(jaltaRen.BAL.DataAnalysis.StreamTypes.CTI, record);
                EnterpriseServer.GetInstance().ServiceBus.Publish(new SearchStorageSetFolder(item.MessageID, FolderNames.Inbox));
                // The new entry takes its expiry from the inbox item's current last transition
                // time and has no pending requeue, so the hold cycle starts again.
                AddItemOnHold(item.MessageID, item.Agent.PKey, item.Queue.PKey);
            }
            catch (Exception e)
            {
                // Any failure is logged and not rethrown; Pulse has already removed the old entry,
                // so the message is then no longer tracked.
                Logger.Log(e);
            }
        }
    }
}
