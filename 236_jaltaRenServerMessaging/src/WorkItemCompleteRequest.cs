using System;
using jaltaRen.Storage.Common.Models;

namespace jaltaRen.Server.Messaging
{

    /// <summary>
    /// Request that a work item be completed; the two constructors differ only in whether CaseId is
    /// set, and neither sets AgentID, MailItem or the flags.
    /// </summary>
    [Serializable]
    public class WorkItemCompleteRequest : ServiceBusMessage
    {
        /// <summary>
        /// cotr
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="reason"></param>
        /// <param name="nodeType"></param>
        /// <param name="eventTime"></param>
        public WorkItemCompleteRequest(string messageID, WorkItemCompletedReason reason, jaltaRen.Lookup.NodeTypes nodeType, DateTimeOffset eventTime)
            : base(messageID, eventTime)
        {
            // Without a case ID, CaseId stays null here, unlike WorkItemCompleted which defaults
            // it to an empty string.
            Reason = reason;
            NodeType = nodeType;
        }

        /// <summary>
        /// Cotr
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="reason"></param>
        /// <param name="nodeType"></param>
        /// <param name="eventTime"></param>
        /// <param name="caseId"></param>
        public WorkItemCompleteRequest(string messageID, WorkItemCompletedReason reason, jaltaRen.Lookup.NodeTypes nodeType, DateTimeOffset eventTime,
            string caseId)
            : base(messageID, eventTime)
        {
            // Same as the shorter constructor with CaseId also assigned.
            Reason = reason;
            NodeType = nodeType;
            CaseId = caseId;
        }

        /// <summary>  Agent PKEY </summary>
        public Guid AgentID { get; set; }

        /// <summary>  The employee who completed the item (the agent's employee), Guid.Empty when unknown </summary>
        public Guid EmployeeID { get; set; }
        /// <summary>  Reason </summary>
        public jaltaRen.Server.Messaging.WorkItemCompletedReason Reason { get; set; }
        /// <summary>  MailItem </summary>
        public IMailItem MailItem { get; set; }

        /// <summary>  IsConference </summary>
        public bool IsConference { get; set; }
        /// <summary>
        /// Is the agent on hold
        /// </summary>
        public bool IsOnHold { get; set; }
        /// <summary>
        /// Case Id
        /// </summary>
        public string CaseId { get; set; }

    }
}
