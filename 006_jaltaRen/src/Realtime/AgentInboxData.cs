using System;
using System.Collections.Generic;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// State Data class that encapsulates data regarding an agent inbox
    /// </summary>
    public class AgentInboxData : BaseStateData, jaltaRen.Interfaces.IAgentInboxData
    {
        #region Constructors and Destructors...

        /// <summary>
        /// Constructor to initialize all member variables
        /// </summary>
        /// <param name="pkey">Primary key of the entity that is the owner of the inbox (ContactCenterManagement UUID)</param>
        /// <param name="inboxItems">A collection of Agent Inbox Items that represent a snapshot of the messages currently in the Inbox</param>
        public AgentInboxData(Guid pkey, List<jaltaRen.Interfaces.IAgentInboxItem> inboxItems)
            : base(pkey, StateDataType.AgentInbox)
        {
            // Items may be null. ToString then throws, because it reads Items.Count.
            Items = inboxItems;
            Version = 1;
            // New instances default to deltas. A caller has to set IsSnapshot to mark a full list.
            IsSnapshot = false;
        }

        #endregion
        #region IAgentIndbox members

        /// <summary>
        /// The UUID of the employee (agent) responsible for this inbox
        /// </summary>
        public Guid AgentPkey { get { return PKey; } }

        /// <summary>
        /// For a snapshot, this represents the entire list of agent inbox items
        /// For a delta, this represents the updated and/or added items. Deleted 
        /// items are classed as items with a State of [Completed]
        /// </summary>
        public List<jaltaRen.Interfaces.IAgentInboxItem> Items { get; set; }

        /// <summary>
        /// Not in use
        /// </summary>
        public int Version { get; set; }

        #endregion

        /// <summary>
        /// Indicates if this instance is a snapshot or delta
        /// </summary>
        public bool IsSnapshot { get; set; }


        public override string ToString()
        {
            // Items.Count dereferences the list, so a null Items throws here.
            return string.Format("AgentInboxData - AgentPkey [{0}], IsSnapshot [{1}], Items [{2}]",
                AgentPkey, IsSnapshot, Items.Count);
        }
    }

    /// <summary>
    /// Represents the state of a single message that is in an agent's inbox
    /// </summary>
    public class AgentInboxItem : jaltaRen.Interfaces.IAgentInboxItem
    {
        #region Constructors and Destructors...

        /// <summary>
        /// Constructor for an existing item
        /// </summary>
        /// <param name="messageID">Unique identifier for the item (Work Queue transaction ID)</param>
        /// <param name="messageState">New state</param>
        public AgentInboxItem(string messageID, jaltaRen.Interfaces.InboxItemState messageState)
        {
            MessageID = messageID;
            State = messageState;
            // Only this constructor sets Native to true. The new-item constructor leaves it false.
            Native = true;
            UiState=new System.Collections.Generic.HashSet<jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData.AgentInboxUiAction>();
            // Both constructors set this flag to true, so an item starts out as already processed.
            IsWorktimerDeltaProcessed = true;
        }

        /// <summary>
        /// Constructor for a new item
        /// </summary>
        /// <param name="messageID">Unique identifier for the item (Work Queue transaction ID)</param>
        public AgentInboxItem(string messageID)
        {
            MessageID = messageID;
            // A new item starts in the Unknown state until a real state is assigned.
            State = jaltaRen.Interfaces.InboxItemState.Unknown;
            // UiState is always a fresh set, never null, so callers can add actions without
            // checking.
            UiState = new System.Collections.Generic.HashSet<jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData.AgentInboxUiAction>();
            IsWorktimerDeltaProcessed = true;
        }

        #endregion

        #region IAgentInboxItem members

        /// <summary>
        /// Unique identifier for this item - used to track the message across multiple messages
        /// </summary>
        public string MessageID { get; set; }

        /// <summary>
        /// Represents the current 'state' of the message
        /// </summary>
        public jaltaRen.Interfaces.InboxItemState State { get; set; }

        /// <summary>
        /// Work queue ID
        /// </summary>
        public Guid QueueID { get; set; }

        /// <summary>
        /// Time the item was offered at the workqueue server
        /// </summary>
        public DateTime TimeOfferedToSystem { get; set; }

        /// <summary>
        /// Time the item was offered to a group of agents
        /// </summary>
        public DateTime TimeOfferedToQueue { get; set; }

        /// <summary>
        /// Time of the last offer of this item to the logged in agent
        /// </summary>
        public DateTime TimeOfferedToAgent { get; set; }

        /// <summary>
        /// Time of the last transition of this item's 'state'
        /// </summary>
        public DateTime TimeOfLastTransition { get; set; }

        /// <summary>
        /// Time the communication started between customer and agent
        /// </summary>
        public DateTime TimeEstablishedByAgent { get; set; }

        /// <summary>
        /// Time of the last agent response to a customer sent message
        /// </summary>
        public DateTime TimeOfLastAgentResponse { get; set; }

        /// <summary>
        /// Time of the last customer message eg. mail received
        /// </summary>
        public DateTime TimeOfLastCustomerResponse { get; set; }

        /// <summary>
        /// Used for an email message to populate the 'Comments' tab in the inbox UI
        /// </summary>
        public string CollectedInfo { get; set; }

        /// <summary>
        /// Used to populate email 'From' field in the inbox UI
        /// </summary>
        public string FromAddress { get; set; }

        /// <summary>
        /// Used to populate email 'From' name field in the inbox UI
        /// </summary>
        public string FromName { get; set; }

        /// <summary>
        /// Used to populate email 'To' field in the inbox UI
        /// </summary>
        public string ToAddress { get; set; }

        /// <summary>
        /// Used to populate email 'To' name field in the inbox UI
        /// </summary>
        public string ToName { get; set; }

        /// <summary>
        /// Number of times the item has been sent to another agent (unused)
        /// </summary>
        public int TransferCount { get; set; }

        /// <summary>
        /// Used to populate the 'Subject' field in the inbox UI
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// Not used
        /// </summary>
        public string ClientInfo { get; set; }

        /// <summary>
        /// Varies on the modality. For some items this will represent the body of a message
        /// </summary>
        public string MediaSpecificInfo { get; set; }

        /// <summary>
        /// Flag to determine whether the UI should prompt the agent to select a class code before replying to an inbox item
        /// </summary>
        public bool ClassCodeRequired { get; set; }

        /// <summary>
        /// In Micro Applications the agent should alwayss handle the item. In this FACTORS 6.7 environment it is configurable. Setting to native means the agent will handle the item.
        /// </summary>
        public bool Native { get; set; }

        #endregion

        /// <summary>
        /// Represents the UI State of the message (ie. block/enable certain agent actions - reply by email, etc).
        /// </summary>
        public HashSet<jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData.AgentInboxUiAction> UiState { get; set; }
        public bool IsWorktimerDeltaProcessed { get; set; }
    }
}
