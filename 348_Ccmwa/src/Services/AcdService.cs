using System;
using System.Linq;
using Ccmwa.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Lookup;
using MassTransit;
using jaltaRen.Storage.Common.Models;
using jaltaRen.Ccmwa.ViewModels;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.EnterpriseServices;
using System.Collections.Generic;

namespace Ccmwa.Services
{
    /// <summary>
    /// Service to publish enterprise messages
    /// </summary>
    public class AcdService : IAcdActions
    {
        private IServiceBus mBus;
        private readonly MemoryCacheProvider mConversationIdCache;
        private readonly object mLockObject = new object();

        #region Constructor

        public AcdService(IServiceBus bus)
        {
            // Set our service bus
            mBus = bus;

            // Create our conversation in cache
            mConversationIdCache = new MemoryCacheProvider();
            // Repeated RouterComplete calls for the same room name are ignored until its cache
            // entry expires, so this setting sets the duplicate-suppression window.
            mConversationIdCache.CacheExpiration = Properties.Settings.Default.RouterCompleteDuplicateTimeout;
        }

        #endregion

        /// <summary>
        /// Publish our accepted message
        /// </summary>
        public void Accepted(string room, Guid agentId)
        {
            // Our work item accepted
            var workItemAccepted = new AgentAcceptedWorkItem(Guid.Empty, room, agentId, DateTime.Now);
            // The work-item event is published before the folder change. If it throws, the folder
            // message is never sent.
            mBus.Publish(workItemAccepted);

            // Folder to active
            mBus.Publish(new SearchStorageSetFolder(room, FolderNames.ChatActive));

            // Logger
            Logger.Log(Level.Debug, "Published Accept Message. room:{0} id:{1}", room, agentId);
        }

        /// <summary>
        /// Publish our declined message
        /// </summary>
        public void Declined(string room, Guid agentId)
        {
            // Our work item declined
            var workItemDeclined = new AgentDeclinedWorkItem(room, agentId, Guid.Empty, AgentDeclinedReason.Timeout, DateTime.Now);
            mBus.Publish(workItemDeclined);

            // Logger
            Logger.Log(Level.Debug, "Published Decline Message. room:{0} id:{1}", room, agentId);
        }

        /// <summary>
        /// Publish our hold message
        /// </summary>
        public void Hold(string room, Guid agentId)
        {
            // Our work item hold
            var workItemHold = new AgentHoldWorkItem(room, agentId, DateTime.Now);
            mBus.Publish(workItemHold);

            // Folder to hold
            mBus.Publish(new SearchStorageSetFolder(room, FolderNames.Hold));

            // Logger
            Logger.Log(Level.Debug, "Published Hold Message. room:{0} id:{1}", room, agentId);
        }

        /// <summary>
        /// Publish our remove hold message
        /// </summary>
        public void RemoveHold(string room, Guid agentId)
        {
            // Our work item hold off
            var workItemHoldOff = new AgentRemoveHoldOnWorkItem(room, agentId, DateTime.Now);
            mBus.Publish(workItemHoldOff);

            // Leaving hold moves the room back to the Active folder, mirroring Accepted.
            mBus.Publish(new SearchStorageSetFolder(room, FolderNames.ChatActive));

            // Logger
            Logger.Log(Level.Debug, "Published Remove Hold Message. room:{0} id:{1}", room, agentId);
        }

        /// <summary>
        /// Publish our complete meesage
        /// </summary>
        public void Completed(ChatRoom room, WorkItemCompletedReason reason, NodeTypes mediaType, Guid agentId, bool agentInitiated)
        {
            // An empty agent id falls back to the agent found in the room. If there is none, the
            // empty id is published unchanged.
            if (agentId == Guid.Empty)
            {
                var agent = Chat.GetAgentInRoom(room);
                if (agent != null)
                    agentId = Guid.Parse(agent.Id);
            }
            // Our work item completed
            var workItemCompleted = new WorkItemCompleting(room.Name, reason, mediaType, DateTime.Now)
            {
                AgentID = agentId,
                AgentInitiated = agentInitiated
            };
            // Unlike the Router methods, the agent work-item methods have no try/catch, so a
            // publish failure propagates to the caller.
            mBus.Publish(workItemCompleted);

            // Logger
            Logger.Log(Level.Debug, "Published Completing Message. room:{0} id:{1} reason:{2}", room.Name, agentId, reason);
        }

        /// <summary>
        /// Publish our ringing message
        /// </summary>
        public void Ringing(string caseId, string messageId, Guid mediaId, string fromAddress, string fromName, string toAddress, string toName)
        {
            var originatedMessage = new OriginatedMessage(caseId, messageId, mediaId, fromAddress, fromName, toAddress, toName, DateTime.Now);
            mBus.Publish(originatedMessage);

            // Logger
            Logger.Log(Level.Debug, "Published Ringing Message. case:{0} messageid:{1} mediaId:{2} fromAddress:{3} fromName:{4} toAddress:{5} toName:{6}",
                caseId, messageId, mediaId, fromAddress, fromName, toAddress, toName);
        }

        /// <summary>
        ///  Publish our transfer to agent message
        /// </summary>
        public void TransferToAgent(string room, Guid fromAgentId, Guid toAgentId)
        {
            // Our work item transferred
            var workItemTransferred = new WorkItemTransferred(room, fromAgentId, toAgentId, TransferDestination.Agent, DateTime.Now);
            mBus.Publish(workItemTransferred);

            // Logger
            Logger.Log(Level.Debug, "Published Transfer to Agent Message. room:{0} fromid:{1} toId:{2}", room, fromAgentId, toAgentId);
        }

        /// <summary>
        /// Publish our transfer to queue message
        /// </summary>
        public void TransferToQueue(string room, Guid agentId, Guid toQueueId)
        {
            // Our work item transferred
            var workItemTransferred = new WorkItemTransferred(room, agentId, toQueueId, TransferDestination.Queue, DateTime.Now);
            mBus.Publish(workItemTransferred);

            // Logger
            Logger.Log(Level.Debug, "Published Transfer to Queue Message. room:{0} id:{1} toQueue:{2}", room, agentId, toQueueId);
        }

        /// <summary>
        /// Publish our ringing message
        /// </summary>
        public void RouterRinging(SupportRequestViewModel requestViewModel)
        {
            // Router publishes are wrapped so bus or logging failures are logged and swallowed
            // instead of reaching the caller.
            try
            {
                // Our Router Model
                mBus.Publish(requestViewModel);

                // Logger
                Logger.Log(Level.Debug, "Published Router Ringing Event. messageid:{0} from:{1} ", requestViewModel.Id, requestViewModel.From);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
            }
        }

        /// <summary>
        /// Publish our router message
        /// </summary>
        public void RouterMessage(MessageViewModel messageViewModel)
        {
            try
            {
                // Our Router Model
                mBus.Publish(messageViewModel);

                // Logger
                Logger.Log(Level.Verbose, "Published Router Message. From:{0}", messageViewModel.User.Name);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
            }
        }

        /// <summary>
        /// Publish our complete message
        /// </summary>
        public void RouterComplete(SupportCompleteViewModel supportComplete)
        {
            // The room is marked as completed before publishing, so if Publish throws, later calls
            // within the window are still treated as duplicates and the completion is not retried.
            try
            {
                // Ensure our conversation id cache contains the given cache. We can receive both User Left and User Logout calls from SignalR
                lock (mLockObject)
                {
                    // Check and insert run under one lock so two concurrent calls for the same
                    // room cannot both see a miss and both publish. The room name is both the key
                    // and the stored value; only its presence matters.
                    if (mConversationIdCache.Get(supportComplete.Room.Name) == null)
                    {
                        // Add our active conversation id into the cache
                        mConversationIdCache.Insert(supportComplete.Room.Name, supportComplete.Room.Name);
                    }
                    else
                    {
                        // Log that we're skipping the routercomplete event.
                        Logger.Log(Level.Informational, "Received a duplicate RouterComplete request for [{0}] within [{1}]. Ignoring.", supportComplete.Room.Name, mConversationIdCache.CacheExpiration.ToString());
                        // Returning here publishes nothing, so the first call inside the window is
                        // the only one that reaches the bus.
                        return;
                    }
                }

                // Our Router Model
                mBus.Publish(supportComplete);

                // Logger
                Logger.Log(Level.Debug, "Published Router Completed Event. Room:{0}", supportComplete.Room.Name);
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
            }
        }

        /// <summary>
        /// Broadcast all of our active chat sessions into any listeners
        /// </summary>
        public void BroadcastActiveChatRooms(IEnumerable<string> activeChatRoomGuids)
        {
            // Count() enumerates the sequence a second time after publishing, so a lazy source is
            // evaluated twice.
            try
            {
                // Broadcast it
                mBus.Publish(new ActiveChatConversations(string.Empty, activeChatRoomGuids));

                // Logger
                Logger.Log(Level.Debug, "Published active chat sessions message. Count [{0}].", activeChatRoomGuids.Count());
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
            }
        }

        /// <summary>
        /// Broadcast all of our chat sessions into any listeners
        /// </summary>
        public void BroadcastAllChatRooms(IEnumerable<string> allRoomGuids)
        {
            try
            {
                // Broadcast it
                mBus.Publish(new AllChatConversations(string.Empty, allRoomGuids));

                // Logger
                Logger.Log(Level.Debug, "Published all chat sessions message. Count [{0}].", allRoomGuids.Count());
            }
            catch (Exception exception)
            {
                Logger.Log(this, exception);
            }
        }
    }
}
