/*
 * Listens on the service bus for routing events (offer, decline, accept, hold, hold removal,
 * transfer, completion and folder requests) and writes matching real-time properties into the
 * indexed conversation record. Each agent-driven handler resolves the agent through the config
 * provider and acts only for agents that IsMccAgent accepts. It then stages properties on a fresh
 * MessageConversation with UpdateProperty, commits them with Update, and for last-agent changes
 * goes on to update the case. The constructor wires every handler except WorkItemEnqueued, which
 * Start subscribes. SetFolder waits while the conversation id is a key in mPendingQueuingItems
 * before committing. Private helpers also relocate a conversation file under a named mutex and
 * update a case subject only when no system note records an employee subject change.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using MassTransit;
using Elderix.Routing.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using Storage.Properties;

namespace Storage.Models
{
    /// <summary>
    /// This class is used for updating the
    /// real-time properties of conversations that are already indexed.
    /// </summary>
    public partial class RealTimePropertyUpdater : IRealTimePropertyUpdater
    {
        /// <summary>
        /// Source of agents, employees, queues and chat queues, and also passed to every
        /// MessageConversation built here, so index reads and writes use the same configuration.
        /// </summary>
        readonly IConfigProvider mConfigProvider;
        private readonly IServiceBus mServiceBus;
        private readonly IMessageIndexController mMessageIndexController;
        private readonly ICaseIndexController mCaseIndexController;
        /// <summary>
        /// Keyed by conversation id. The code here only reads it: SetFolder checks whether a key is
        /// present and never adds or removes entries, and the values are never read.
        /// </summary>
        readonly ConcurrentDictionary<string, object> mPendingQueuingItems = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// The fields are assigned before any SubscribeHandler call, so a handler that runs as soon
        /// as it is registered already finds its dependencies set.
        /// </summary>
        public RealTimePropertyUpdater(IConfigProvider configProvider,
            IServiceBus serviceBus,
            IMessageIndexController messageIndexController,
            ICaseIndexController caseIndexController)
        {
            mConfigProvider = configProvider;
            mServiceBus = serviceBus;
            mMessageIndexController = messageIndexController;
            mCaseIndexController = caseIndexController;

            // Subscribe to SMF events.
            #region SMF OfferToAgentAck / AgentDeclinedWorkItem/ AgentAcceptedWorkItem / AgentHoldWorkItem/ AgentRemoveHoldOnWorkItem
            mServiceBus.SubscribeHandler<OfferToAgentAck>(a =>
                                                              {
                                                                  // OfferToAgentAck carries the agent as AgentId and
                                                                  // the conversation as MessageID. GetAgent also
                                                                  // returns null when the config lookup throws, so a
                                                                  // failed lookup is logged here as a missing agent.
                                                                  var agent = GetAgent(a.AgentId);
                                                                  if (agent == null)
                                                                  {
                                                                      Logger.Log(this, Level.Critical,
                                                                                 "Cannot update the Last Agent Information and (possibly) the Folder of the conversation because the agent could not be found (AgentId [{0}], ConversationId [{1}])",
                                                                                 a.AgentId,
                                                                                 a.MessageID);
                                                                      // Returning here leaves both the last-agent
                                                                      // properties and the folder untouched for an unknown
                                                                      // agent.
                                                                      return;
                                                                  }

                                                                  // Agents whose media server type is outside the four
                                                                  // accepted types are ignored without logging.
                                                                  if (IsMccAgent(agent))
                                                                  {
                                                                      // ActionType.Routed makes UpdateLastAgentInfo record
                                                                      // who the item was offered to while skipping
                                                                      // LastAgentAction and LastAgentActionDate, so the
                                                                      // previous action and its date remain.
                                                                      UpdateLastAgentInfo(a.MessageID, agent, ActionType.Routed);
                                                                      // The folder is read again from the index on each
                                                                      // offer. A conversation already in Servicing keeps
                                                                      // that folder; any other value, including an empty
                                                                      // one, is replaced with ACD.
                                                                      if (new MessageConversation(a.MessageID, mMessageIndexController, mConfigProvider).LoadProperty(PropertyName.Folder) != FolderNames.Servicing.ToString())
                                                                      {
                                                                          SetFolder(new SearchStorageSetFolder(a.MessageID, FolderNames.ACD));
                                                                      }
                                                                  }
                                                              });

            // A decline records the agent and the Decline action only; the folder is left as it
            // was.
            mServiceBus.SubscribeHandler<AgentDeclinedWorkItem>(a =>
                                                                {
                                                                    var agent = GetAgent(a.AgentID);
                                                                    if (agent == null)
                                                                    {
                                                                        Logger.Log(this, Level.Critical,
                                                                                   "Cannot update the Last Agent Information of the conversation because the agent could not be found (AgentId [{0}], ConversationId [{1}])",
                                                                                   a.AgentID,
                                                                                   a.MessageID);
                                                                        return;
                                                                    }

                                                                    if (IsMccAgent(agent))
                                                                    {
                                                                        UpdateLastAgentInfo(a.MessageID, agent, ActionType.Decline);
                                                                    }
                                                                });

            // An accept always moves the folder to Servicing for an accepted agent type.
            // Last-agent information is written only for Email, ChatSession and MCCASR agents.
            mServiceBus.SubscribeHandler<AgentAcceptedWorkItem>(a =>
                                                                    {
                                                                        var agent = GetAgent(a.AgentID);
                                                                        if (agent == null)
                                                                        {
                                                                            Logger.Log(this, Level.Critical,
                                                                                       "Cannot update the Folder of the conversation because the agent could not be found (AgentId [{0}], ConversationId [{1}])",
                                                                                       a.AgentID,
                                                                                       a.MessageID);
                                                                            return;
                                                                        }

                                                                        if (IsMccAgent(agent))
                                                                        {
                                                                            SetFolder(new SearchStorageSetFolder(a.MessageID, FolderNames.Servicing));
                                                                            // AttendedTransfer agents pass IsMccAgent but fail
                                                                            // this check, so their accepts change the folder
                                                                            // without recording the agent.
                                                                            if (agent.MediaServerType == NodeTypes.Email 
                                                                                || agent.MediaServerType == NodeTypes.ChatSession 
                                                                                || agent.MediaServerType == NodeTypes.MCCASR )
                                                                            {
                                                                                UpdateLastAgentInfo(a.MessageID, agent, ActionType.Accept);
                                                                            }
                                                                        }
                                                                    });

            // Hold writes the agent and the Hold action before changing the folder. Moving to
            // On_Hold also makes SetFolder re-file any drafts of the conversation.
            mServiceBus.SubscribeHandler<AgentHoldWorkItem>(a =>
                                                                {
                                                                    var agent = GetAgent(a.AgentID);
                                                                    if (agent == null)
                                                                    {
                                                                        Logger.Log(this, Level.Critical,
                                                                                   "Cannot update the Last Agent Information and the Folder of the conversation because the agent could not be found (AgentId [{0}], ConversationId [{1}])",
                                                                                   a.AgentID,
                                                                                   a.MessageID);
                                                                        return;
                                                                    }

                                                                    if (IsMccAgent(agent))
                                                                    {
                                                                        UpdateLastAgentInfo(a.MessageID, agent, ActionType.Hold);
                                                                        SetFolder(new SearchStorageSetFolder(a.MessageID, FolderNames.On_Hold));
                                                                    }
                                                                });

            mServiceBus.SubscribeHandler<AgentRemoveHoldOnWorkItem>(a =>
                                                                       {
                                                                           var agent = GetAgent(a.AgentID);
                                                                           if (agent == null)
                                                                           {
                                                                               Logger.Log(this, Level.Critical,
                                                                                          "Cannot update the Last Agent Information and the Folder of the conversation because the agent could not be found (AgentId [{0}], ConversationId [{1}])",
                                                                                          a.AgentID,
                                                                                          a.MessageID);
                                                                               return;
                                                                           }

                                                                           if (IsMccAgent(agent))
                                                                           {
                                                                               UpdateLastAgentInfo(a.MessageID, agent, ActionType.RemoveHold);
                                                                               // Passing true marks this as a hold removal, so
                                                                               // SetFolder re-files the drafts even though the new
                                                                               // folder is Servicing rather than On_Hold.
                                                                               SetFolder(new SearchStorageSetFolder(a.MessageID, FolderNames.Servicing), true);
                                                                           }
                                                                       });

            // FromDeviceID is looked up as an employee id and ToDeviceID as a queue id. Either
            // lookup may give null, and each branch below runs independently of the other.
            mServiceBus.SubscribeHandler<WorkItemTransferred>(a =>
                                                              {
                                                                  var fromEmployee = GetEmployee(a.FromDeviceID);
                                                                  var toQueue = GetQueueFromQueueId(a.ToDeviceID);

                                                                  // If the transferred to queue is a Chat Queue, we want to update the queue information
                                                                  if (toQueue != null)
                                                                  {
                                                                      // Only a transfer into a chat queue updates
                                                                      // CurrentQueue; transfers into other queue types
                                                                      // leave it unchanged.
                                                                      if (toQueue.MediaServerType == NodeTypes.ChatSession)
                                                                      {
                                                                          UpdateLastQueueTransferredToInfo(a.MessageID, a.ToDeviceID);
                                                                      }
                                                                  
                                                                  }

                                                                  if (fromEmployee != null)
                                                                  {
                                                                      // Every agent belonging to the employee is fetched,
                                                                      // and the one whose media server type equals the
                                                                      // event's NodeType is chosen. For example, an
                                                                      // employee with an Email agent and a ChatSession
                                                                      // agent, transferring a ChatSession item, resolves
                                                                      // to the ChatSession agent.
                                                                      var agents = mConfigProvider.GetAgents().Query(q => q.Where(c => c.EmployeeRefId == fromEmployee.ID));
                                                                      if (agents != null && agents.Any())
                                                                      {
                                                                          var agent = agents.FirstOrDefault(x => x.MediaServerType == a.NodeType);
                                                                          if (agent != null && IsMccAgent(agent))
                                                                          {
                                                                              // The true flag makes UpdateLastAgentInfo read
                                                                              // QueueId from the index and pass that queue on to
                                                                              // UpdateCase.
                                                                              UpdateLastAgentInfo(a.MessageID, agent, ActionType.Transferred, true);
                                                                          }
                                                                      }
                                                                  }
                                                              });

            // Completion is handled only for the three node types that also pass IsMccAgent, and
            // only when the agent initiated it. The event's CaseId is passed through, so
            // UpdateLastAgentInfo reads the case id from the index only when that value is empty.
            mServiceBus.SubscribeHandler<WorkItemCompleted>(a =>
                                                                {
                                                                    if (a.NodeType == NodeTypes.Email 
                                                                        || a.NodeType == NodeTypes.ChatSession 
                                                                        || a.NodeType == NodeTypes.MCCASR )
                                                                    {
                                                                        var agent = GetAgent(a.AgentID);
                                                                        if (agent != null && a.AgentInitiated)
                                                                        {
                                                                            UpdateLastAgentInfo(a.MessageID, agent, ActionType.Completed, true, a.CaseId);
                                                                        }
                                                                    }
                                                                });

            // The method group binds to the one-argument overload, so folder requests from the bus
            // run with isRemovingHold false.
            mServiceBus.SubscribeHandler<SearchStorageSetFolder>(SetFolder);
            #endregion
        }

        /// <summary>
        /// Until Start runs, this class registers no WorkItemEnqueued handler. That is the only
        /// subscription not made in the constructor.
        /// </summary>
        public void Start()
        {
            mServiceBus.SubscribeHandler<WorkItemEnqueued>(UpdateOnNewQueuedConversation);
        }

        #region Move File Methods

        /// <summary>
        /// Determines if the file is correctly stored and if not, migrate it to the appropriate location.
        /// </summary>
        /// <param name="conversationId">The id of the conversation.</param>
        /// <param name="siteKey">The site key to store the conversation at.</param>
        /// <param name="dateCreated">The date the conversation was created</param>
        private void MoveFileIfNeeded(string conversationId, Guid siteKey, string dateCreated)
        {
            // Receives the date as text and parses it below; a parse failure ends the method
            // before any lock is taken.
            DateTime dateTime;
            // Load message conversation properties and get the correct file path to store the conversation at.
            var messageConversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);

            #region Check ElasticSearch & Load Message Conversation
            // Attempt to get the current file path of the conversation.
            var originalFilePath = messageConversation.GetFilePath(Guid.Empty, DateTime.MinValue);
            #endregion

            // Ensure we have a valid DateTime
            if (!DateTime.TryParse(dateCreated, out dateTime))
            {
                // The date is checked only after the current path is read, so the warning can name
                // the file that was left in place. DateTime.TryParse uses the current culture
                // here.
                Logger.Log(this, Level.Warning, "MoveFileIfNeeded: dateCreated was not a valid date [{0}]. Cannot move file '{1}'", dateCreated,
                           originalFilePath);
                return;
            }

            // Naming the mutex after the sanitized source path makes two moves of the same source
            // file wait on each other.
            var fileMutex = Util.SanitizeFilePath(originalFilePath);
            // The return value is treated as whether the lock was obtained within
            // Settings.Default.StorageMutexTimeout. A false result leads only to the warning
            // below, and the file stays where it was.
            var acquired = MutexUtil.AcquireAndAct(fileMutex,
                                                   () =>
                                                       {
                                                           // Check file existis at the correct location already
                                                           var correctFilePath =
                                                               new MessageConversation(conversationId,
                                                                                       mMessageIndexController,
                                                                                       mConfigProvider).
                                                                   GetFilePath(siteKey, dateTime);
                                                           // The target path is computed inside the lock, from
                                                           // the parsed date and the given site key. If a file
                                                           // is already there, nothing moves, and a copy at the
                                                           // source path is left as it is.
                                                           if (File.Exists(correctFilePath))
                                                           {
                                                               Logger.Log(this, Level.Verbose,
                                                                          "MoveFileIfNeeded: No need to move the file to '{0}' (it already exists there)",
                                                                          correctFilePath);
                                                               return;
                                                           }
                                                           if (!File.Exists(originalFilePath))
                                                           {
                                                               // Finding the file at neither location is raised as
                                                               // an error naming both paths, instead of being
                                                               // ignored.
                                                               throw new FileNotFoundException(string.Format("File does not exist at either '{0}' or '{1}'", originalFilePath, correctFilePath));
                                                           }
                                                           // Move the file to new path and log it
                                                           MoveFile(originalFilePath, correctFilePath);
                                                       },
                                                   Settings.Default.StorageMutexTimeout);

            // Only a failed acquisition is logged here. A move that fails inside MoveFile has
            // already been logged by MoveFile itself.
            if (false == acquired)
            {
                Logger.Log(this, Level.Warning, "MoveFileIfNeeded: Unable to aquire access to {0} for to move file '{1}'", fileMutex,
                           originalFilePath);
            }
        }

        /// <summary>
        /// Moves the conversation file from one directory to another.
        /// </summary>
        /// <param name="sourceFilePath">The conversation file's existing directory.</param>
        /// <param name="targetFilePath">The conversation file's target directory.</param>
        private void MoveFile(string sourceFilePath, string targetFilePath)
        {
            // Every failure is logged at Critical and swallowed, so callers cannot tell a failed
            // move from a successful one.
            try
            {
                var fileName = Path.GetFileName(sourceFilePath);
                var newDirectory = Path.GetDirectoryName(targetFilePath);
                // Path.GetFileName is empty when the source ends in a separator, and
                // Path.GetDirectoryName returns null for a root or null path. Either case returns
                // silently without moving anything.
                if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(newDirectory))
                {
                    return;
                }

                // If the target file already exists, it is deleted and replaced by the source file
                if (File.Exists(targetFilePath))
                {
                    // File.Move(string, string) throws when the destination already exists, so any
                    // existing target is removed first. The source copy therefore wins.
                    File.Delete(targetFilePath);
                }

                Logger.Log(this, Level.Summary, "Moving file from '{0}' to '{1}'...", sourceFilePath, targetFilePath);
                File.Move(sourceFilePath, targetFilePath);
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Critical, "Error moving the file: {0}", ex.ToString());
            }
        }

        #endregion

        #region Get instances of objects

        /// <summary>
        /// Gets the agent with the specified id
        /// </summary>
        /// <param name="agentId"></param>
        /// <returns></returns>
        private Agent GetAgent(Guid agentId)
        {
            // Any exception from the config query is logged and turned into null, which every
            // handler treats as an agent that could not be found.
            try
            {
                return mConfigProvider.GetAgents().Query(q => q.FirstOrDefault(a => a.ID == agentId));
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return null;
            }
        }

        private Employee GetEmployee(Guid employeeId)
        {
            try
            {
                // Same pattern as GetAgent. A null result makes the transfer handler skip its
                // last-agent update without logging.
                return mConfigProvider.GetEmployees().Query(q => q.FirstOrDefault(a => a.ID == employeeId));
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
                return null;
            }
        }

        /// <summary>
        /// Determines if the specified agent is an MCC agent (and should update the index)
        /// </summary>
        /// <param name="agent"></param>
        /// <returns></returns>
        private static bool IsMccAgent(Agent agent)
        {
            // A null agent is rejected. Otherwise only Email, AttendedTransfer, ChatSession and
            // MCCASR media server types count.
            return agent != null
                   && (agent.MediaServerType == NodeTypes.Email ||
                       agent.MediaServerType == NodeTypes.AttendedTransfer ||
                       agent.MediaServerType == NodeTypes.ChatSession ||
                       agent.MediaServerType == NodeTypes.MCCASR);
        }

        #endregion

        /// <summary>
        /// Updates the Last Agent information associated with the specified agent, including the
        /// date the chat was updated and the chat message action type that occurred
        /// </summary>
        /// <param name="conversationId"></param>
        /// <param name="agent"></param>
        /// <param name="actionType"></param>
        /// <param name="updateLastQueueInfo"></param>
        /// <param name="caseId"></param>
        private void UpdateLastAgentInfo(string conversationId, Agent agent, ActionType actionType, bool updateLastQueueInfo = false, string caseId = "")
        {
            // The agent properties are committed to the conversation first, and only then is the
            // case updated. If reading the case id or updating the case throws, the conversation
            // changes are already stored and the exception is only logged.
            try
            {
                // Retrieve message conversation
                var messageConversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);

                // Retrieve the employee associated with the agent
                var employee = agent.GetEmployee();

                // Update the ES property
                messageConversation.UpdateProperty(PropertyName.LastAgentId, agent.ID.ToString());
                // The name and reporting values are copied as the agent holds them, so the record
                // always shows the latest agent.
                messageConversation.UpdateProperty(PropertyName.LastAgentName, agent.Name);
                messageConversation.UpdateProperty(PropertyName.LastAgentReporting, agent.Reporting);
                if (employee != null)
                {
                    // LastEmployeeId is staged only when the agent resolves to an employee;
                    // otherwise the previous value is kept.
                    messageConversation.UpdateProperty(PropertyName.LastEmployeeId, employee.ID.ToString());
                }

                // Update the date/action type
                if (actionType != ActionType.Routed)
                {
                    // DateTime.Now is the server's local time, converted by
                    // ToElasticsearchDateFormat. For example, a Hold at 14:05 local time stores
                    // Hold with that 14:05 timestamp.
                    messageConversation.UpdateProperty(PropertyName.LastAgentAction, actionType.ToString());
                    messageConversation.UpdateProperty(PropertyName.LastAgentActionDate, DateTime.Now.ToElasticsearchDateFormat());
                }

                // Commit the updates
                messageConversation.Update();

                // An empty caseId, the default, is read from the conversation's Case property. The
                // completion handler avoids this read by passing the case id from its event.
                if (string.IsNullOrEmpty(caseId))
                {
                    caseId = mMessageIndexController.Read(conversationId, PropertyName.Case);
                }

                // Load to append to Case queue information, if specified
                QueueBase queue = null;
                // The queue is loaded only for transfer and completion. A QueueId that is missing
                // or not a valid Guid leaves queue null, and so does Guid.Empty, which
                // GetQueueFromQueueId never looks up.
                if (updateLastQueueInfo)
                {
                    Guid queueId;
                    if (Guid.TryParse(mMessageIndexController.Read(conversationId, PropertyName.QueueId), out queueId))
                    {
                        queue = GetQueueFromQueueId(queueId);
                    }
                }

                // UpdateCase receives the possibly null queue, together with the agent and the
                // conversation id.
                UpdateCase(caseId, queue, agent, conversationId);
            }
            catch (Exception ex)
            {
                // Failures are logged without a level or conversation id, and the event is not
                // retried.
                Logger.Log(ex);
            }
        }

        private void UpdateLastQueueTransferredToInfo(string conversationId, Guid deviceID)
        {
            try
            {
                // The conversation object is created before the queue lookup, but it is committed
                // only when a matching chat queue is found.
                var messageConversation = new MessageConversation(conversationId, mMessageIndexController, mConfigProvider);

                // Only chat queues are searched, by device id. An id belonging to another queue
                // type yields null and leaves CurrentQueue unchanged.
                var queue = mConfigProvider.GetChatQueues().Query(q => q.Where(x => x.ID == deviceID)).FirstOrDefault();
                if (queue != null)
                {
                    messageConversation.UpdateProperty(PropertyName.CurrentQueue, queue.Name);
                    messageConversation.Update();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        private void SetFolder(SearchStorageSetFolder setFolderMessage)
        {
            // This overload matches the single-argument handler shape used by the bus subscription
            // and by most handlers, and it never re-files drafts on hold removal.
            SetFolder(setFolderMessage, false);
        }

        /// <summary>
        /// Sets the folder of the conversation based on how far along the conversation is in the routing process
        /// </summary>
        private void SetFolder(SearchStorageSetFolder setFolderMessage, bool isRemovingHold)
        {
            try
            {
                // Logs at Detail before and after, so a start entry with no matching Done entry
                // points to an exception or a long wait.
                Logger.Log(this, Level.Detail, "Updating folder name for ticket {0} to [{1}]...", setFolderMessage.MessageID, setFolderMessage.FolderName.ToString());
                var messageConversation = new MessageConversation(setFolderMessage.MessageID, mMessageIndexController, mConfigProvider);
                // The new folder is only staged here. It is committed by the Update after the
                // pending-queue wait below.
                messageConversation.UpdateProperty(PropertyName.Folder, setFolderMessage.FolderName.ToString());
                // Drafts are re-filed only when the conversation goes on hold or comes off hold;
                // other folder changes leave drafts where they are.
                if ((setFolderMessage.FolderName == FolderNames.On_Hold) || isRemovingHold)
                {
                    // Need to also move drafts accordingly...
                    var drafts = messageConversation.GetDrafts();
                    if (drafts.Any())
                    {
                        // Several drafts are logged as Critical, but every one of them is still
                        // updated by the loop.
                        if (drafts.Count > 1)
                        {
                            Logger.Log(this, Level.Critical, "There are multiple drafts for ACD item {0}", messageConversation.ConversationId);
                        }
                        foreach (var draftConv in drafts.Select(draftId => new MessageConversation(draftId, mMessageIndexController, mConfigProvider)))
                        {
                            // When a hold is removed, drafts get On_Hold_Drafts; when the
                            // conversation goes on hold, they get Drafts_Folder. Each draft is
                            // committed at once, before the parent conversation.
                            draftConv.UpdateProperty(PropertyName.Folder, isRemovingHold ? FolderNames.On_Hold_Drafts.ToString() : FolderNames.Drafts_Folder.ToString());
                            draftConv.Update();
                        }
                    }
                }
                // A reason of None is not written, so an earlier FailedRouteReason stays on the
                // record.
                if (setFolderMessage.FailedRouteReason != FailedRouteReason.None)
                {
                    messageConversation.UpdateProperty(PropertyName.FailedRouteReason, setFolderMessage.FailedRouteReason.ToString());
                }

                // The handler polls up to 20 times with 250 ms sleeps, blocking for at most about
                // 5 seconds. The loop exits as soon as the id is no longer a key; IsEmpty is
                // checked first, ahead of the key lookup.
                int iterationsOfPendingQueueWaitingAllowed = 0;
                while (!mPendingQueuingItems.IsEmpty && mPendingQueuingItems.ContainsKey(setFolderMessage.MessageID) && iterationsOfPendingQueueWaitingAllowed < 20)
                {
                    // Wait for it to be queued up...
                    Thread.Sleep(250);
                    iterationsOfPendingQueueWaitingAllowed++;
                }

                // The counter reaches 20 only after all 20 sleeps, even if the key disappeared
                // during the last one. In either case the update goes ahead.
                if (iterationsOfPendingQueueWaitingAllowed == 20)
                {
                    //Probably an exception with queuing up to ES, so we'll just assume it doesn't need to be in pending mode anymore and update the queued up state.
                    Logger.Log(this, Level.Warning, "After waiting 5 seconds, ticket {0} is still not queued up... Something's wrong.", setFolderMessage.MessageID);
                }
                // The folder and failure reason are committed together in one update, after any
                // waiting.
                messageConversation.Update();

                Logger.Log(this, Level.Detail, "Done setting folder name for ticket {0} to [{1}]", setFolderMessage.MessageID, setFolderMessage.FolderName.ToString());
            }
            catch (Exception ex)
            {
                // If setFolderMessage is null, the first log line throws, and this guard lets the
                // handler log an empty id instead of throwing again.
                var messageId = setFolderMessage != null ? setFolderMessage.MessageID : String.Empty;
                Logger.Log(this, Level.Critical, "Exception occured in SetFolder [ConversationId: {0}]", messageId);
                Logger.Log(this, ex);
            }
        }

        private QueueBase GetQueueFromQueueId(Guid queueId)
        {
            // The method returns null for Guid.Empty, for an unknown id, and when the query
            // throws.
            QueueBase queue = null;
            try
            {
                if (queueId != Guid.Empty)
                {
                    // All queue types are searched here, unlike UpdateLastQueueTransferredToInfo,
                    // which searches only chat queues.
                    queue = mConfigProvider.GetQueues().Query(a => a.FirstOrDefault(q => q.ID.Equals(queueId)));
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, at Warning, and null is returned to the
                // caller.
                Logger.Log(this, Level.Warning, "Could not find a queue associated with the queueId [{0}], exception: {1}", queueId, ex.Message);
            }

            return queue;
        }

        /// <summary>
        /// Update the elastic search Case record with updated subject
        /// </summary>
        /// <param name="caseId">The case id of the case to a new subject</param>
        /// <param name="subject">The new case subject</param>
        private void UpdateCaseSubject(string caseId, string subject)
        {
            try
            {
                string sDateCreated;
                // When Peek finds no DateCreated for the case, it returns false and nothing is
                // updated or logged.
                if (mCaseIndexController.Peek(caseId, CasePropertyName.DateCreated, out sDateCreated))
                {
                    DateTime? dateCreated = null;
                    DateTime tempDateCreated;
                    // An empty or unparsable date, read in the current culture, leaves dateCreated
                    // null. The null value is passed both to the record and to the notes lookup.
                    if (!String.IsNullOrEmpty(sDateCreated) && DateTime.TryParse(sDateCreated, CultureInfo.CurrentCulture, DateTimeStyles.None, out tempDateCreated))
                    {
                        dateCreated = tempDateCreated;
                    }

                    // The record is built with only the id, date and new subject set.
                    var caseRecord = new CaseRecord(caseId) { DateCreated = dateCreated, Subject = subject };

                    // The subject is written only when no system note already reports an employee
                    // subject change; otherwise the method returns silently.
                    if (ShouldCaseSubjectBeUpdated(caseId, dateCreated))
                    {
                        // Update ES Case Index Record
                        mCaseIndexController.Update(caseRecord);
                        Logger.Log(this, Level.Summary,
                                   "Updated subject of Elasticsearch Case '{0}'",
                                   caseId);
                    }
                }
            }
            catch (Exception ex)
            {
                // This logs the same text as ShouldCaseSubjectBeUpdated's failure, so the log
                // alone does not show which step failed.
                Logger.Log(this, Level.Critical,
                            "The subject of Elasticsearch Case '{0}' could not be updated",
                            caseId);
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Checks the existing notes for the system sentence about an employee updating the subject.
        /// If no such note exists, return true, else return false.
        /// </summary>
        /// <param name="caseId"></param>
        /// <param name="dateCreated"></param>
        /// <returns></returns>
        private bool ShouldCaseSubjectBeUpdated(string caseId, DateTime? dateCreated)
        {
            try
            {
                // Nested notes are fetched using the case's creation date, which may be null.
                var notesRecords = mCaseIndexController.GetNestedNotesRecords(caseId, dateCreated);
                // From must equal the system resource exactly, while the text match ignores case
                // through ToUpper on both sides. For example, a System note whose text contains
                // the resource phrase in lower case still blocks the update.
                if (!notesRecords.Any(n => n.From == Elderix.Routing.Common.Properties.Resources.System
                && n.Text.ToUpper().Contains(Elderix.Routing.Common.Properties.Resources.EmployeeUpdatedSubject.ToUpper())))
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // A null notes list, a note with null Text, or a query failure lands here. All of
                // them result in false, so the subject is not updated.
                Logger.Log(this, Level.Critical,
                            "The subject of Elasticsearch Case '{0}' could not be updated",
                            caseId);
                Logger.Log(this, ex);
            }
            return false;
        }
    }
}
