using System;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Message from IM to AM connections to indicate
    /// workitem completion for the agent with the
    /// specified ID
    /// </summary>
    [Serializable]
    public class WorkItemCompleted : ServiceBusMessage
    {
        /// <summary>
        /// Delegates with isConference false, so MediaSpecificInfo and CaseId both end up as empty
        /// strings.
        /// </summary>
        public WorkItemCompleted(string messageID, WorkItemCompletedReason reason, jaltaRen.Lookup.NodeTypes nodeType, DateTimeOffset eventTime)
            : this(messageID, reason, nodeType, eventTime, false)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="reason"></param>
        /// <param name="nodeType"></param>
        /// <param name="eventTime"></param>
        /// <param name="caseId"></param>
        public WorkItemCompleted(string messageID, WorkItemCompletedReason reason, jaltaRen.Lookup.NodeTypes nodeType, DateTimeOffset eventTime,
            string caseId)
            : this(messageID, reason, nodeType, eventTime, false, "", caseId)
        {
        }

        /// <summary>
        /// The defaults leave MediaSpecificInfo and CaseId as empty strings rather than null;
        /// AgentID, MailItem, ReleasingDevice and AgentInitiated must be set after construction.
        /// </summary>
        public WorkItemCompleted(string messageID, WorkItemCompletedReason reason, jaltaRen.Lookup.NodeTypes nodeType, DateTimeOffset eventTime, bool isConference, string mediaSpecificInfo = "", string caseId = "") : base(messageID, eventTime)
        {
            Reason = reason;
            NodeType = nodeType;
            IsConference = isConference;
            MediaSpecificInfo = mediaSpecificInfo;
            CaseId = caseId;
        }

        /// <summary>  Agent PKEY </summary>
        public Guid AgentID { get; set; }
        /// <summary>  Reason </summary>
        public jaltaRen.Server.Messaging.WorkItemCompletedReason Reason { get; set; }
        /// <summary>  MailItem </summary>
        public IMailItem MailItem { get; set; }

        /// <summary>  IsConference </summary>
        public bool IsConference { get; set; }

        /// <summary> The Releasing Device ...for Transferred Calls </summary>
        public string ReleasingDevice { get; set; }

        /// <summary>
        /// Whether the agent initated close or not
        /// </summary>
        public bool AgentInitiated { get; set; }
        /// <summary>
        /// Identifier of the case tied to the work item; empty when no case ID was given to the
        /// constructor.
        /// </summary>
        public string CaseId { get; set; }
    }
}
