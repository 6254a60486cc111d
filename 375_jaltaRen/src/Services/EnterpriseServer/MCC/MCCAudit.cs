/*
 * Reconciles the agent inboxes that MCC media servers hold in memory against ticket records in
 * search storage. It repairs differences by feeding synthesized MCC events into the media nodes'
 * event streams, or by publishing an agent decline. Start records the node ids of the audited
 * media types and runs a first audit over today's unarchived Inbox, Hold and Ringing tickets;
 * Pulse reruns the audit on a timer over unarchived Inbox and Ringing tickets. Each audit first
 * settles the suspects found by the previous audit against fresh search results, then compares
 * logged-in agents' inboxes with those results to collect new suspects. A suspect is therefore
 * normally confirmed on a second pass before anything changes, except in the Start audit, where
 * new suspects are handled at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Realtime;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;
using Logger = jaltaRen.Framework.Common.Logging.Logger;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Start must be called once before Pulse. It creates the suspect list and the node id list;
    /// without them an audit's settling step throws inside Audit and is logged as a failed audit.
    /// </summary>
    public class MCCAudit
    {
        /// <summary>
        /// Source of the nodes, media servers, search client, service bus and event injection used
        /// by every step below.
        /// </summary>
        private readonly EnterpriseServer mEnterpriseServer;

        /// <summary>
        /// Created lazily by RunAudit and reused across audits.
        /// </summary>
        private ISearch mSearch;
        /// <summary>
        /// Suspects found by one audit wait here until AuditSuspectList settles them: in the next
        /// audit, or in the same one during the Start audit.
        /// </summary>
        private List<SuspectItem> mSuspectList;

        /// <summary>
        /// True only during the Start audit, when new suspects are handled in the same audit and
        /// recently modified search items are not skipped.
        /// </summary>
        private bool mAuditSuspectsImmediately;
        /// <summary>
        /// Starts at DateTime.MinValue so the first Pulse always runs an audit.
        /// </summary>
        private DateTime mLastAuditedTime = DateTime.MinValue;

        /// <summary>
        /// Ids of the nodes found in Start; audits visit only these media.
        /// </summary>
        private readonly List<string> mMultimediaNodeIds = new List<string>();

        public MCCAudit(EnterpriseServer es)
        {
            mEnterpriseServer = es;
            mAuditSuspectsImmediately = false;
        }

        /// <summary>
        /// Start the audit.
        /// </summary>
        /// <returns>True if the initial audit succeeded, otherwise false</returns>
        public bool Start()
        {
            var result = false;

            try
            {
                // Get the node ids we are interested in...
                var mediaTypes = new List<NodeTypes>
                                 {
                                     NodeTypes.eMedia_Kana,
                                     NodeTypes.eMedia_EmailExchange,
                                     NodeTypes.eMedia_EmailIMAP,
                                     NodeTypes.eMedia_MoniChat
                                 };
                // Media types with no node on this server are skipped, so the list may hold fewer
                // than four ids or none. With none, no inbox is ever compared and no suspect is
                // ever found.
                foreach (var mediaType in mediaTypes)
                {
                    var node = mEnterpriseServer.GetNodeByMediaType(mediaType);
                    if (node != null)
                    {
                        mMultimediaNodeIds.Add(node.Id.ToString());
                    }
                }

                // The suspect list must exist before the first audit, because AuditSuspectList
                // walks it.
                mSuspectList = new List<SuspectItem>();

                // Start's result is the success of this first audit; an exception above leaves it
                // false.
                result = RestoreActiveItemsFromPreviousDays();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, ex);
            }
            
            return result;
        }

        public void Pulse()
        {
            // The comparison is strict. With a frequency of 30 seconds, a Pulse exactly 30.0
            // seconds after the last audit waits and one at 30.1 seconds audits.
            if ((DateTime.Now - mLastAuditedTime).TotalSeconds > StatisticGlobal.Settings.MCCAuditFrequencyInSeconds)
            {
                // Unlike the startup query, this one has no date filter and leaves out the Hold
                // folder, so held tickets are searched only by the Start audit. The folder field
                // is the lower-cased PropertyName.Folder name.
                var searchQuery = string.Format("!_exists_:archivepath;{0}:{1} OR {0}:{2}",
                                                PropertyName.Folder.ToString().ToLower(),
                                                FolderNames.Inbox,
                                                FolderNames.Ringing);

                // Clearing the flag restores the two-pass behaviour after the Start audit:
                // suspects found now are acted on only in the next Pulse, and only if their search
                // item has not changed recently.
                mAuditSuspectsImmediately = false;

                RunAudit(searchQuery);

                // Stamped after the audit whether or not it succeeded, so a failed or disconnected
                // audit still waits a full interval before the next try.
                mLastAuditedTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Search for items missing an archive path in the current day. Do the audit as usual, but fix items that appear to be stuck immediately. 
        /// </summary>
        private bool RestoreActiveItemsFromPreviousDays()
        {
            // Asks for tickets with no archive path whose session_datetime is today's date from
            // Utility.Now, formatted yyyy-MM-dd, in the Inbox, Hold or Ringing folders.
            var searchQuery = "!_exists_:archivepath;" + 
                              PropertyName.session_datetime.ToString().ToLower() + ":" + Utility.Now.Date.ToString("yyyy-MM-dd") + ";" + 
                              PropertyName.Folder.ToString().ToLower() + ":" + FolderNames.Inbox +
                              " OR " + PropertyName.Folder.ToString().ToLower() + ":" + FolderNames.Hold + 
                              " OR " + PropertyName.Folder.ToString().ToLower() + ":" + FolderNames.Ringing;

            // Set before RunAudit so that Audit handles the suspects it finds in the same call and
            // AuditSuspectList skips the freshness check; the next Pulse clears it.
            mAuditSuspectsImmediately = true;

            return RunAudit(searchQuery);
        }

        private bool RunAudit(string searchQuery)
        {
            var isConnected       = false;
            var auditWasSuccesful = false;

            var timer = new Stopwatch();
            timer.Start();

            // The proxy is built on first use and kept. If construction throws, mSearch stays null
            // and the next call tries again; once it exists, later calls only run its Connected
            // check.
            if (mSearch == null)
            {
                try
                {
                    mSearch     = new ElasticsearchProxy(mEnterpriseServer.LazyElasticClient);
                    isConnected = mSearch.Connected();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, ex);
                }
            }
            else
            {
                isConnected = mSearch.Connected();
            }

            // When the store is not reachable the audit is skipped and false is returned; suspects
            // already in the list stay for a later audit.
            if (isConnected)
            {
                auditWasSuccesful = Audit(searchQuery);
            }
            
            timer.Stop();
            // The whole run, connection check included, is timed. The warning text names Pulse
            // even when the run came from Start.
            if (timer.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
            {
                Logger.Log(this, Level.Warning, "MCCAudit:Pulse() took {0}", timer.Elapsed);
            }

            return auditWasSuccesful;
        }

        private bool Audit(string searchQuery)
        {
            var success = false;

            try
            {
                var stopwatch = new Stopwatch();
                stopwatch.Start();
                // Asks for at most the configured number of ticket results, starting at offset 0;
                // the check below warns when more than that setting come back.
                var searchItems = mSearch.SearchQuery(searchQuery, 0, StatisticGlobal.Settings.MCCAuditNumberOfActiveItemsToQueryFromSearchStorage, SearchType.Ticket, false).ToList();
                if (searchItems.Count > StatisticGlobal.Settings.MCCAuditNumberOfActiveItemsToQueryFromSearchStorage)
                {
                    Logger.Log(Level.Warning, new Token(typeof(MCCAudit)), "SearchStorage query found more than {0} active items in agent inboxes. Audit will not take place for all items.", StatisticGlobal.Settings.MCCAuditNumberOfActiveItemsToQueryFromSearchStorage);
                }
                stopwatch.Stop();
                if (stopwatch.ElapsedMilliseconds > ELRARIOEnterpriseConfig.ExecutionCycleWarningThreshold)
                {
                    Logger.Log(Level.Warning, new Token(typeof(MCCAudit)), "Inbox/Hold search took {0}ms", stopwatch.ElapsedMilliseconds);
                }
                // Results are keyed by ticket. Two results with the same ticket make ToDictionary
                // throw, which the catch below logs, and the audit returns false before any
                // suspect is handled.
                var searchResults = searchItems.ToDictionary(p => p.Ticket);
                // Suspects collected by the previous audit are settled first, against results
                // fetched now, so each one is re-checked with fresh data before any events are
                // generated.
                AuditSuspectList(searchResults);

                // Each node id from Start is resolved to its media object on every audit; ids that
                // do not resolve to an MCCMediaServer are skipped.
                foreach (var id in mMultimediaNodeIds)
                {
                    var node = mEnterpriseServer.BALStateMachine.ObjectLinkerMgr.StatisticManager.GetMedia(id);
                    if (node is MCCMediaServer)
                    {
                        // AuditAgentInboxes removes the tickets it matches from searchResults.
                        // Because one dictionary is shared across all media, a ticket matched by
                        // one media's inbox is not reported as missing by a later media.
                        AuditAgentInboxes(node as MCCMediaServer, searchResults);
                    }
                }
                // Rebuilt from the full list because AuditAgentInboxes removed every ticket it
                // matched. Without this, agent-mismatch and state-mismatch suspects would find no
                // search item and be dropped unhandled.
                if (mAuditSuspectsImmediately)
                {
                    searchResults = searchItems.ToDictionary(p => p.Ticket);
                    AuditSuspectList(searchResults);
                }
                searchItems.Clear();
                // Success means no exception escaped; it says nothing about how many suspects were
                // found or fixed.
                success = true;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Exception thrown during MCCAudit. Audit search query: [{0}], Error: {1}", searchQuery, ex.Message);
            }

            return success;
        }

        private void AuditAgentInboxes(MCCMediaServer media, Dictionary<string, SearchResultsItem> searchResults)
        {
            try
            {
                var loggedInAgents = media.LoggedInMCCAgents;

                foreach (var agent in loggedInAgents.Values)
                {
                    // Checks only items that are not on hold and whose last transition was before
                    // today's midnight (Utility.Now.Date); an item that moved at 00:05 today is
                    // skipped until tomorrow. Every inbox item must be an AgentInboxItem, or the
                    // cast throws and ends this media's audit in the catch below.
                    foreach (var inboxItem in agent.Inbox.Items.Where(item => !item.State.IsOnHold()).Where(item => ((AgentInboxItem)item).TimeOfLastTransition < Utility.Now.Date))
                    {
                        SearchResultsItem searchItem;
                        // On a match the owner is compared first, and the folder only when the
                        // owners agree, so one inbox item yields at most one suspect per audit.
                        if (searchResults.TryGetValue(inboxItem.MessageID, out searchItem))
                        {
                            // Have a match in both places - Verify that the owner and status are identical
                            if (agent.PKey != searchItem.LastAgentId)
                            {
                                // An empty stored owner is only logged, with no suspect, and the
                                // ticket is still removed below.
                                var id = searchItem.LastAgentId;
                                // Log only if "surprising" - Could be legitimately blank
                                if (id != Guid.Empty)
                                {
                                    // An agent-mismatch suspect records the queue from storage,
                                    // not the queue from the inbox item.
                                    var suspectItem = new SuspectItem(int.Parse(media.ID), agent, searchItem.LastQueueId, inboxItem.MessageID,
                                                                      inboxItem.State, SuspectCause.AgentMismatch);

                                    mSuspectList.Add(suspectItem);

                                    Logger.Log(Level.Debug, new Token(typeof(MCCAudit)), "Suspect item found - Mismatched agent. Item[{0}] InboxAgent[{1}]  StoredAgent[{2}]", inboxItem.MessageID, agent.PKey, searchItem.LastAgentId);
                                }
                                else
                                {
                                    Logger.Log(Level.Debug, new Token(typeof(MCCAudit)), "SearchStorage item last agent id is blank : Ticket [{0}] LastAgentId [{1}]", searchItem.Ticket, searchItem.LastAgentId);
                                }
                            }
                            else
                            {
                                // ConvertInboxItemStateToFolderIdString maps only Seen, HoldAnswer
                                // and Ringing; any other state gives an empty string. For example,
                                // an Unseen item whose ticket is in the Inbox folder always counts
                                // as a state mismatch.
                                if (searchItem.Folder != ConvertInboxItemStateToFolderIdString(inboxItem.State))
                                {
                                    var suspectItem = new SuspectItem(int.Parse(media.ID), agent, searchItem.LastQueueId, inboxItem.MessageID, 
                                        inboxItem.State, SuspectCause.StateMismatch);

                                    mSuspectList.Add(suspectItem);

                                    Logger.Log(Level.Debug, new Token(typeof(MCCAudit)), "Suspect item found - Mismatched state. Item[{0}] InboxState[{1}]  StoredState[{2}]", inboxItem.MessageID, inboxItem.State.ToString(), searchItem.Folder);
                                }
                            }

                            // Leaves in searchResults only tickets that no checked inbox item
                            // matched; the loop below treats those as missing from inboxes.
                            // Tickets of items skipped by the filter above are not removed, so an
                            // item that is held but filtered out can still be reported below.
                            searchResults.Remove(searchItem.Ticket);
                        }
                        else
                        {
                            // With no search item, the queue comes from the inbox item.
                            var suspectItem = new SuspectItem(int.Parse(media.ID), agent, inboxItem.QueueID, inboxItem.MessageID, 
                                                              inboxItem.State, SuspectCause.NotPresentInStorage);

                            mSuspectList.Add(suspectItem);

                            Logger.Log(Level.Debug, new Token(typeof(MCCAudit)), "Suspect item found - Active item not found in SearchStorage. Item[{0}]", inboxItem.MessageID);
                        }
                    }
                }

                // Check if items still present in the result... where node matches. 
                foreach (var searchItem in searchResults.Values.Where(item => media.NodeType == ConvertMediaTypeToNodeType(item.Media)))
                {
                    // Leftover tickets are limited to this media by mapping their stored media
                    // type through ConvertMediaTypeToNodeType. Leftovers of other media stay in
                    // the dictionary for those media's own passes.
                    var agentGuid = searchItem.LastAgentId;

                    // Log if no owner found... suspect
                    if (agentGuid != Guid.Empty)
                    {
                        var queueGuid = searchItem.LastQueueId;

                        // The agent is looked up by the stored owner. It may be null when the key
                        // is unknown or the device is not an MCCAgent, and the suspect is recorded
                        // either way.
                        var agent = media.StatisticManager.GetAgentByPkey(agentGuid) as MCCAgent;

                        // These suspects carry InboxItemState.Unseen, since there is no inbox item
                        // to read a state from.
                        var suspectItem = new SuspectItem(int.Parse(media.ID), agent, queueGuid, searchItem.Ticket,
                                                          InboxItemState.Unseen, SuspectCause.NotPresentInInbox);

                        mSuspectList.Add(suspectItem);

                        Logger.Log(Level.Debug, new Token(typeof(MCCAudit)), "Suspect item found - Agent inbox does not contain item. Item[{0}]", searchItem.Ticket);
                    }
                    else
                    {
                        Logger.Log(Level.Debug, new Token(typeof(MCCAudit)), "SearchStorage item [{0}] lacks last known agent guid tag but is tagged with an inbox state [{1}]", searchItem.Ticket, searchItem.Folder);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the audit of this media only. Suspects added before it stay in
                // the list, and Audit's loop still audits the other media.
                Logger.Log(Level.Error, string.Format("{0} {1}", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Goes through the suspect list and removes any suspects from the list.
        /// It compares the mSuspectList with the items in the searchResult Dictionary.
        /// Suspects whose search result item was modified within the audit threshold are
        /// removed without being handled; all others are corrected and then removed.
        /// </summary>
        private void AuditSuspectList(Dictionary<string, SearchResultsItem> searchResults)
        {
            // Ignore the SearchResults that are "too fresh"...
            for (var i = mSuspectList.Count - 1; i >= 0; i--)
            {
                // The walk runs from the end because suspects are removed during it, which keeps
                // the lower indices still to visit valid. searchItem stays null when the ticket is
                // absent from the current results.
                var suspect = mSuspectList[i];

                SearchResultsItem searchItem;
                searchResults.TryGetValue(suspect.TicketID, out searchItem);

                // Ignore recently updated items - they are most likely being updated by MCC/ELS
                if (!mAuditSuspectsImmediately)
                {
                    // With a threshold of 60 seconds, an item modified 20 seconds ago is dropped
                    // without handling; if it is still inconsistent, the next inbox pass finds it
                    // again. A missing search item never counts as fresh.
                    if (searchItem != null && ((DateTime.Now - searchItem.DateModified).TotalSeconds < StatisticGlobal.Settings.MCCSearchItemAuditThresholdInSeconds))
                    {
                        mSuspectList.Remove(suspect);
                        continue;
                    }
                }

                // Each handler re-checks its own conditions against the current state, so a
                // suspect that has since become consistent is removed without generating events.
                switch (suspect.Cause)
                {
                    case SuspectCause.AgentMismatch:
                        HandleInboxItemAgentSearchItemAgentMismatch(suspect, searchItem);
                        break;
                    case SuspectCause.NotPresentInInbox:
                        HandleSearchItemMissingFromInbox(suspect, searchItem);
                        break;
                    case SuspectCause.NotPresentInStorage:
                        // Acted on only when the agent still holds the item and storage still has
                        // no result for it. An item that has since appeared in storage is just
                        // dropped.
                        if (suspect.Agent != null && suspect.Agent.Inbox.Contains(suspect.TicketID) && searchItem == null)
                        {
                            MakeAgentComplete(suspect);
                            Logger.Log(Level.Warning, new Token(typeof(MCCAudit)), "AgentInboxItem not present in SearchStorage. Generating event to clear the item. Item [{0}]", suspect.TicketID);
                        }
                        break;
                    case SuspectCause.StateMismatch:
                        HandleItemStateMismatch(searchItem, suspect);
                        break;
                }

                // A suspect handled without error is removed whether or not its handler acted, so
                // it gets one settling pass. If a handler throws, the exception reaches Audit's
                // catch, and this suspect and those at lower indices remain for the next audit.
                mSuspectList.Remove(suspect);
            }
        }

        /// <summary>
        /// Maps the stored media type onto the node type that AuditAgentInboxes compares with
        /// media.NodeType; unmapped types give eMedia_Undefined.
        /// </summary>
        private static NodeTypes ConvertMediaTypeToNodeType(MediaType type)
        {
            switch (type)
            {
                case MediaType.Email:
                    return NodeTypes.eMedia_EmailIMAP;
                case MediaType.Voice:
                    return NodeTypes.eMedia_Kana;
                case MediaType.Facebook:
                    return NodeTypes.eMedia_MoniChat;
                case MediaType.Twitter:
                    return NodeTypes.eMedia_Twitter;
                case MediaType.Chat:
                    return NodeTypes.eMedia_EmailExchange;
                default:
                    return NodeTypes.eMedia_Undefined;
            }
        }

        /// <summary>
        /// Gives the search-storage folder name expected for an inbox state; states other than
        /// Seen, HoldAnswer and Ringing give an empty string.
        /// </summary>
        private static string ConvertInboxItemStateToFolderIdString(InboxItemState state)
        {
            switch (state)
            {
                case InboxItemState.Seen:
                    return FolderNames.Inbox.ToString();
                case InboxItemState.HoldAnswer:
                    return FolderNames.Hold.ToString();
                case InboxItemState.Ringing:
                    return FolderNames.Ringing.ToString();
            }
            return "";
        }

        /// <summary>
        /// Picks the suspect's queue in order of preference: the suspect's own queue key, then the
        /// last queue stored on the search item, then the queue recorded on the tracked call.
        /// Returns null when the media server is not an MCCMediaServer or the chosen key does not
        /// resolve to an MCCQueue; with no tracked call, the lookup uses Guid.Empty. searchItem is
        /// read only when the suspect's key is empty, and callers pass it non-null.
        /// </summary>
        private MCCQueue GetQueue(SuspectItem suspect, SearchResultsItem searchItem)
        {
            var media = mEnterpriseServer.BALStateMachine.GetMediaServer(suspect.Media) as MCCMediaServer;
            if (media == null)
            {
                return null;
            }

            var queueGuid = suspect.QueuePkey;
            MCCQueue queue = null;
            if (queueGuid != Guid.Empty)
            {
                queue = media.StatisticManager.GetQueueByPkey(suspect.QueuePkey) as MCCQueue;
            }
            else
            {
                if (searchItem.LastQueueId != Guid.Empty)
                {
                    queue = media.StatisticManager.GetQueueByPkey(searchItem.LastQueueId) as MCCQueue;
                }
                else
                {
                    var call = media.StatisticManager.CallTracking.GetCall(suspect.TicketID);
                    var queueId = call == null ? Guid.Empty : call.GetQueuePkey();
                    queue = media.StatisticManager.GetQueueByPkey(queueId) as MCCQueue;
                }
            }

            return queue;
        }

        /// <summary>
        /// Moves an agent's inbox state toward the folder that storage records, by generating the
        /// agent events that would have put it there. Nothing is done if the search result is gone,
        /// the agent no longer holds the ticket, or the two now agree.
        /// </summary>
        private void HandleItemStateMismatch(SearchResultsItem searchItem, SuspectItem suspect)
        {
            if (searchItem == null || !suspect.Agent.Inbox.Contains(suspect.TicketID) || 
                searchItem.Folder == ConvertInboxItemStateToFolderIdString(suspect.InboxItem.State))
            {
                return;
            }
            // Separate checks run in order, each reading the item's state at that moment. Ringing
            // folder with a held item: retrieve, complete and ring again. Inbox with a held item:
            // retrieve. Hold with a ringing item: answer, then hold. Inbox with a ringing item:
            // answer. Ringing with a seen item: complete, then ring. Hold with a seen item: hold.
            if (searchItem.Folder == FolderNames.Ringing.ToString() && suspect.InboxItem.State.IsOnHold())
            {
                Logger.Log(Level.Warning, new Token(typeof(MCCAudit)), "Generating events to correct agent state. Item [{0}]  Current state [{1}]  Expected state [RingingACD]", suspect.TicketID, suspect.InboxItem.State.ToString());
                MakeAgentRetrieveHold(suspect);
                MakeAgentComplete(suspect);
                MakeAgentRinging(suspect);
            }
            if (searchItem.Folder == FolderNames.Inbox.ToString() && suspect.InboxItem.State.IsOnHold())
            {
                Logger.Log(Level.Warning, new Token(typeof(MCCAudit)), "Generating events to correct agent state. Item [{0}]  Current state [{1}]  Expected state [HandlingACD]", suspect.TicketID, suspect.InboxItem.State.ToString());
                MakeAgentRetrieveHold(suspect);
            }
            if (searchItem.Folder == FolderNames.Hold.ToString() && suspect.InboxItem.State == InboxItemState.Ringing)
            {
                Logger.Log(Level.Warning, new Token(typeof(MCCAudit)), "Generating events to correct agent state. Item [{0}]  Current state [{1}]  Expected state [OnHold]", suspect.TicketID, suspect.InboxItem.State.ToString());
                MakeAgentAns(suspect);
                MakeAgentHold(suspect);
            }
            if (searchItem.Folder == FolderNames.Inbox.ToString() && suspect.InboxItem.State == InboxItemState.Ringing)
            {
                Logger.Log(Level.Warning, new Token(typeof(MCCAudit)), "Generating events to correct agent state. Item [{0}]  Current state [{1}]  Expected state [HandlingACD]", suspect.TicketID, suspect.InboxItem.State.ToString());
                MakeAgentAns(suspect);
            }
            if (searchItem.Folder == FolderNames.Ringing.ToString() && suspect.InboxItem.State == InboxItemState.Seen)
            {
                Logger.Log(Level.Warning, new Token(typeof(MCCAudit)), "Generating events to correct agent state. Item [{0}]  Current state [{1}]  Expected state [RingingACD]", suspect.TicketID, suspect.InboxItem.State.ToString());
                MakeAgentComplete(suspect);
                MakeAgentRinging(suspect);
            }
            if (searchItem.Folder == FolderNames.Hold.ToString() && suspect.InboxItem.State == InboxItemState.Seen)
            {
                Logger.Log(Level.Warning, new Token(typeof(MCCAudit)), "Generating events to correct agent state. Item [{0}]  Current state [{1}]  Expected state [OnHold]", suspect.TicketID, suspect.InboxItem.State.ToString());
                MakeAgentHold(suspect);
            }
        }

        /// <summary>
        /// Tries to restore an email that storage shows on hold for a logged-out agent, on a queue
        /// that does not requeue on logout, by replaying login, ringing, answer, park and logout.
        /// Returns true only when the replay leaves a tracked call and the ticket in the agent's
        /// inbox. Every other case returns false, so the caller goes on with its own handling.
        /// </summary>
        private bool CheckEmailParked(SuspectItem suspect, SearchResultsItem item)
        {
            var agent = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetAgentByPkey(item.LastAgentId) as MCCAgent;
            var queue = mEnterpriseServer.BALStateMachine.DeviceMgrAccessors.GetQueueByPkey(item.LastQueueId) as MCCQueue;
            // The agent and queue come from the stored last agent and queue ids through
            // DeviceMgrAccessors, not from the suspect.
            if (agent == null || queue == null || agent.MediaServer == null || agent.LoggedIn || queue.RequeueOnLogout)
            {
                return false;
            }

            if (item.Folder == FolderNames.Hold.ToString())
            {
                var call = agent.MediaServer.StatisticManager.CallTracking.GetCall(suspect.TicketID);

                // The replayed events use suspect.Agent, which for NotPresentInInbox suspects was
                // looked up from the same stored last agent id, together with the queue and sender
                // from storage.
                MakeAgentLogin(suspect);
                MakeAgentRinging(suspect, queue, item.From);
                MakeAgentAns(suspect, queue, item.From);
                MakeAgentPark(suspect, queue);
                MakeAgentLogout(suspect);

                // The call and the inbox are read again right after the events are fed, so success
                // is judged on the state those events produced.
                call = agent.MediaServer.StatisticManager.CallTracking.GetCall(suspect.TicketID);
                if (call != null && agent.Inbox != null && agent.Inbox.Contains(item.Ticket))
                {
                    Logger.Log(Level.Debug, "Resurrected parked email {0}", item.Ticket);

                    // The queue is filled only when the call has none, while the address fields
                    // are always overwritten from storage and the call is marked unfinished.
                    if (call.GetQueuePkey() == Guid.Empty)
                    {
                        call.UpdateCallInfo("Queue", queue.PKey.ToString(), true, false);
                    }
                    call.UpdateCallInfo("PFANI", item.From, true, false);
                    call.UpdateCallInfo("PFDNIS", item.To, true, false);
                    call.UpdateCallInfo("FromAddress", item.From, true, false);
                    call.IsFinished = false;

                    return true;
                }
                else
                {
                    Logger.Log(Level.Error, "Failed to resurrect parked email {0}", item.Ticket);
                }
            }

            return false;
        }

        /// <summary>
        /// Handles a ticket that storage assigns to an agent but no checked inbox holds. A
        /// resurrected parked email ends the handling. Otherwise, if no logged-in agent on the
        /// media holds the ticket, the item is replayed into the suspect agent's inbox when that
        /// agent is logged in here, or declined through the service bus when it is not.
        /// </summary>
        private void HandleSearchItemMissingFromInbox(SuspectItem suspect, SearchResultsItem searchItem)
        {
            if (searchItem == null || CheckEmailParked(suspect, searchItem))
            {
                return;
            }
            var media = mEnterpriseServer.BALStateMachine.GetMediaServer(suspect.Media) as MCCMediaServer;

            var queue = GetQueue(suspect, searchItem);            

            // Nothing is done if the media server is not found, or if any logged-in agent on this
            // media now holds the ticket.
            if (media != null && !(from loggedInAgent in media.LoggedInMCCAgents.Values where loggedInAgent.Inbox.Contains(searchItem.Ticket) select loggedInAgent).Any())
            {

                MCCAgent agent;
                // The suspect's agent must be logged in on this same media server; a null agent,
                // or one not logged in here, falls to the else branch.
                if (suspect.Agent != null && media.LoggedInMCCAgents.TryGetValue(suspect.Agent.PKey, out agent))
                {
                    if (!agent.Inbox.Contains(searchItem.Ticket))
                    {
                        // When a queue was found, a QueueCleared event is sent first, and the
                        // tracked call gets that queue if it has none.
                        if (queue != null)
                        {
                            var mccEventQueueCleared = MCCEventGenerator.GetMCCEventGenerator(suspect.Media).MakeEventQueueCleared(Utility.Now, queue.ID, searchItem.DateReceived, queue.Dialable, string.Empty, "0", suspect.TicketID, PFNode_HandledStatus.Pycco, PFNode_DeviceType.Queue, string.Empty);
                            mEnterpriseServer.NodeMgr.GetNode(suspect.Media).OnNewRecordReceived(StreamTypes.Eventstream, mccEventQueueCleared);
                            var call = media.StatisticManager.CallTracking.GetCall(suspect.TicketID);
                            if (call.GetQueuePkey() == Guid.Empty)
                            {
                                call.UpdateCallInfo("Queue", queue.PKey.ToString(), true, false);
                            }
                        }
                        else
                        {
                            Logger.Log(Level.Warning, new Token(typeof(MCCAudit)), "No queue found based on LastKnownQueueId[{0}] - No QueueCleared generated.", searchItem.LastQueueId);
                        }

                        // Ringing is always sent, answer only for the Inbox or Hold folder, and
                        // hold only for Hold, so the final state follows the stored folder and a
                        // Ringing ticket stops at ringing. Hold tickets reach this point only from
                        // the Start audit, because the Pulse query leaves that folder out. With no
                        // queue, empty queue ids are sent.
                        var mccEventAgentAnswerACD = MCCEventGenerator.GetMCCEventGenerator(suspect.Media).MakeEventAgentRingingACD(Utility.Now, agent.ID, queue != null ? queue.ID : string.Empty, searchItem.From, string.Empty, suspect.TicketID, string.Empty);
                        mEnterpriseServer.NodeMgr.GetNode(suspect.Media).OnNewRecordReceived(StreamTypes.Eventstream, mccEventAgentAnswerACD);

                        if (searchItem.Folder == FolderNames.Inbox.ToString() || searchItem.Folder == FolderNames.Hold.ToString())
                        {
                            var mccEventAnswerACD = MCCEventGenerator.GetMCCEventGenerator(suspect.Media).MakeEventAgentAnswerACD(Utility.Now, agent.ID, queue != null ? queue.ID : string.Empty, searchItem.From, string.Empty, suspect.TicketID);
                            mEnterpriseServer.NodeMgr.GetNode(suspect.Media).OnNewRecordReceived(StreamTypes.Eventstream, mccEventAnswerACD);
                        }

                        if (searchItem.Folder == FolderNames.Hold.ToString())
                        {
                            var mccEventAgentHoldACD = MCCEventGenerator.GetMCCEventGenerator(suspect.Media).MakeEventAgentHoldACD(Utility.Now, agent.ID, queue != null ? queue.ID : string.Empty, string.Empty, string.Empty, suspect.TicketID);
                            mEnterpriseServer.NodeMgr.GetNode(suspect.Media).OnNewRecordReceived(StreamTypes.Eventstream, mccEventAgentHoldACD);
                        }

                        Logger.Log(Level.Debug, new Token(typeof(MCCAudit)), "Generating event to send item to inbox. Item[{0}]", suspect.TicketID);
                        return;
                    }
                }
                else
                {
                    // Reached when the suspect has no agent or its agent is not logged in on this
                    // media.
                    if (suspect.Agent != null)
                    {
                        var id = searchItem.LastAgentId;
                        // The suspect's agent was taken from the stored last agent id during the
                        // inbox pass. A different id now means storage names another owner, and
                        // only the log below is written.
                        if (suspect.Agent.PKey == id)
                        {
                            if (suspect.Agent.Inbox != null && suspect.Agent.Inbox.Contains(searchItem.Ticket))
                            {
                                Logger.Log(Level.Debug, new Token(typeof(MCCAudit)), "Suspect item [{0}] already exists in suspect Agent[{1}] inbox", searchItem.Ticket, suspect.Agent.PKey);
                                return;
                            }

                            // Publishes a decline for this agent with reason InvalidAgentState and
                            // the suspect's queue key, which the log below describes as moving the
                            // item.
                            mEnterpriseServer.ServiceBus.Publish(new AgentDeclineRequest(suspect.TicketID, Utility.Now){AgentID = suspect.Agent.PKey, QueueId = suspect.QueuePkey, NodeType = (jaltaRen.Lookup.NodeTypes)suspect.Agent.MediaServer.NodeType, Reason = AgentDeclinedReason.InvalidAgentState});

                            Logger.Log(Level.Debug, new Token(typeof(MCCAudit)), "Agent not logged in. Publishing agent decline to move item. suspect Item[{0}], suspect Item AgentId[{1}], SearchItem AgentID[{2}]", suspect.TicketID, suspect.Agent.PKey, searchItem.LastAgentId);
                            return;
                        }
                    }

                    Logger.Log(Level.Debug, new Token(typeof(MCCAudit)), "Suspect item lacks last known agent guid tag [{0}] OR Suspect item has been answered by another agent already. Suspect Agent ID[{1}], Search Storage LastAgentID[{2}] ", suspect.TicketID, suspect.Agent != null ? suspect.Agent.PKey : Guid.Empty, searchItem.LastAgentId);
                }
            }
        }

        /// <summary>
        /// Handles a ticket that one agent holds in memory while storage names another owner.
        /// Returns early if the search item is gone, the agent no longer holds the ticket, or the
        /// owners now agree. Otherwise it sends one QueueCompleted event from the in-memory agent,
        /// carrying the stored owner's agent ID.
        /// </summary>
        private void HandleInboxItemAgentSearchItemAgentMismatch(SuspectItem suspect, SearchResultsItem searchItem)
        {
            if (searchItem == null || !suspect.Agent.Inbox.Contains(suspect.TicketID) || 
                searchItem.LastAgentId == suspect.Agent.PKey)
            {
                return;
            }

            Logger.Log(Level.Warning, new Token(typeof(MCCAudit)), "Mismatch of owners for item [{0}]  EnterpriseServer owner [{1}]  SearchStorage owner [{2}]", searchItem.Ticket, suspect.Agent.PKey, searchItem.LastAgentId);

            var media = mEnterpriseServer.BALStateMachine.GetMediaServer(suspect.Media) as MCCMediaServer;

            if (media == null)
            {
                Logger.Log(Level.Error, new Token(typeof(MCCAudit)), "Unable to get a proper media server to continue dealing with the issue... (item [{0}], EnterpriseServer owner [{1}] not matching SearchStorage owner [{2}])", searchItem.Ticket, suspect.Agent.PKey, searchItem.LastAgentId);
                return;
            }

            var otherLoggedInAgentGuid = searchItem.LastAgentId;
            // An empty string when the stored owner is not logged in on this media; the event is
            // sent anyway.
            var otherLoggedInAgentId = media.LoggedInMCCAgents.ContainsKey(otherLoggedInAgentGuid) ? media.LoggedInMCCAgents[otherLoggedInAgentGuid].ID : "";

            var queue = GetQueue(suspect, searchItem);            

            // send a queue completed message from agent A to MCC
            var mccEventQueueCompleted = MCCEventGenerator.GetMCCEventGenerator(media.ID).MakeEventQueueCompleted(Utility.Now, queue != null ? queue.ID : string.Empty, suspect.InboxItem.TimeOfferedToQueue, suspect.InboxItem.TimeOfferedToAgent, suspect.InboxItem.ToAddress, "", "", suspect.InboxItem.MessageID, "", suspect.Agent.ID, PFNode_HandledStatus.PycoA, PFNode_DeviceType.Agent, otherLoggedInAgentId);
            // shove it to the parsers
            mEnterpriseServer.NodeMgr.GetNode(media.ID).OnNewRecordReceived(StreamTypes.Eventstream, mccEventQueueCompleted);

        }

        /// <summary>
        /// Each helper builds an MCC event for the suspect's media and feeds it to that media
        /// node's event stream. The helpers without queue arguments read the agent and queue from
        /// suspect.Agent and suspect.InboxItem, so both must be set.
        /// </summary>
        private void MakeAgentHold(SuspectItem suspect)
        {
            var mccEventAgentHoldACD = MCCEventGenerator.GetMCCEventGenerator(suspect.Media).MakeEventAgentHoldACD(Utility.Now, suspect.Agent.ID, suspect.InboxItem.QueueID.ToString(), string.Empty, string.Empty, suspect.TicketID);
            mEnterpriseServer.NodeMgr.GetNode(suspect.Media).OnNewRecordReceived(StreamTypes.Eventstream, mccEventAgentHoldACD);
        }

        private void MakeAgentAns(SuspectItem suspect)
        {
            var mccEventAgentAnswerACD = MCCEventGenerator.GetMCCEventGenerator(suspect.Media).MakeEventAgentAnswerACD(Utility.Now, suspect.Agent.ID, suspect.InboxItem.QueueID.ToString(), suspect.InboxItem.FromAddress, string.Empty, suspect.TicketID);
            mEnterpriseServer.NodeMgr.GetNode(suspect.Media).OnNewRecordReceived(StreamTypes.Eventstream, mccEventAgentAnswerACD);
        }

        private void MakeAgentRetrieveHold(SuspectItem suspect)
        {
            var mccEventAgentRetrieveHold = MCCEventGenerator.GetMCCEventGenerator(suspect.Media).MakeEventAgentHoldRetrieve(Utility.Now, suspect.Agent.ID, suspect.InboxItem.QueueID.ToString(), string.Empty, string.Empty, suspect.TicketID);
            mEnterpriseServer.NodeMgr.GetNode(suspect.Media).OnNewRecordReceived(StreamTypes.Eventstream, mccEventAgentRetrieveHold);
        }

        /// <summary>
        /// Completes the item with handled status MailReadCompleted, then sends AgentIdle for the
        /// agent. The idle event's generator is chosen by the agent's media server ID, but both
        /// events go to the suspect's media node.
        /// </summary>
        private void MakeAgentComplete(SuspectItem suspect)
        {
            var mccEventQueueCompleted = MCCEventGenerator.GetMCCEventGenerator(suspect.Media).MakeEventQueueCompleted(Utility.Now, suspect.InboxItem.QueueID.ToString(), suspect.InboxItem.TimeOfferedToQueue, suspect.InboxItem.TimeOfferedToAgent, suspect.InboxItem.ToAddress, string.Empty, string.Empty, suspect.InboxItem.MessageID, string.Empty, suspect.Agent.ID, PFNode_HandledStatus.MailReadCompleted, PFNode_DeviceType.Unknown, string.Empty);
            mEnterpriseServer.NodeMgr.GetNode(suspect.Media).OnNewRecordReceived(StreamTypes.Eventstream, mccEventQueueCompleted);

            var mccEventIdle = MCCEventGenerator.GetMCCEventGenerator(suspect.Agent.MediaServer.ID).MakeEventAgentIdle(Utility.Now, suspect.Agent.ID, suspect.TicketID, "");
            mEnterpriseServer.NodeMgr.GetNode(suspect.Media).OnNewRecordReceived(StreamTypes.Eventstream, mccEventIdle);
        }

        private void MakeAgentRinging(SuspectItem suspect)
        {
            var mccEventRingingACD = MCCEventGenerator.GetMCCEventGenerator(suspect.Media).MakeEventAgentRingingACD(Utility.Now, suspect.Agent.ID, suspect.InboxItem.QueueID.ToString(), suspect.InboxItem.FromAddress, string.Empty, suspect.TicketID, string.Empty);
            mEnterpriseServer.NodeMgr.GetNode(suspect.Media).OnNewRecordReceived(StreamTypes.Eventstream, mccEventRingingACD);
        }

        /// <summary>
        /// Login and logout carry the reason text "MCC Audit" and read only suspect.Agent.
        /// </summary>
        private void MakeAgentLogin(SuspectItem suspect)
        {
            var mccEventLogin = MCCEventGenerator.GetMCCEventGenerator(suspect.Media).MakeEventAgentLogIn(Utility.Now, suspect.Agent.ID, "MCC Audit", "");
            mEnterpriseServer.NodeMgr.GetNode(suspect.Media).OnNewRecordReceived(StreamTypes.Eventstream, mccEventLogin);
        }

        private void MakeAgentLogout(SuspectItem suspect)
        {
            var mccEventLogout = MCCEventGenerator.GetMCCEventGenerator(suspect.Media).MakeEventAgentLogOut(Utility.Now, suspect.Agent.ID, "MCC Audit", "");
            mEnterpriseServer.NodeMgr.GetNode(suspect.Media).OnNewRecordReceived(StreamTypes.Eventstream, mccEventLogout);
        }

        /// <summary>
        /// These overloads take the queue and sender from the caller instead of the inbox item, so
        /// they can replay an item the agent's inbox does not hold yet; queue must not be null.
        /// </summary>
        private void MakeAgentRinging(SuspectItem suspect, MCCQueue queue, string fromAddress)
        {
            var mccEventRingingACD = MCCEventGenerator.GetMCCEventGenerator(suspect.Media).MakeEventAgentRingingACD(Utility.Now, suspect.Agent.ID, queue.ID, fromAddress, string.Empty, suspect.TicketID, string.Empty);
            mEnterpriseServer.NodeMgr.GetNode(suspect.Media).OnNewRecordReceived(StreamTypes.Eventstream, mccEventRingingACD);
        }

        private void MakeAgentAns(SuspectItem suspect, MCCQueue queue, string fromAddress)
        {
            var mccEventAnswerACD = MCCEventGenerator.GetMCCEventGenerator(suspect.Media).MakeEventAgentAnswerACD(Utility.Now, suspect.Agent.ID, queue.ID, fromAddress, string.Empty, suspect.TicketID);
            mEnterpriseServer.NodeMgr.GetNode(suspect.Media).OnNewRecordReceived(StreamTypes.Eventstream, mccEventAnswerACD);
        }

        /// <summary>
        /// Timestamped with DateTime.Now, unlike the other helpers, which use Utility.Now.
        /// </summary>
        private void MakeAgentPark(SuspectItem suspect, MCCQueue queue)
        {
            var mccEventEmailPark = MCCEventGenerator.GetMCCEventGenerator(suspect.Media).MakeEventAgentEmailPark(DateTime.Now, suspect.Agent.ID, queue.ID, "", suspect.TicketID);
            mEnterpriseServer.NodeMgr.GetNode(suspect.Media).OnNewRecordReceived(StreamTypes.Eventstream, mccEventEmailPark);
        }
    }
}
