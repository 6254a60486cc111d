using System;
using Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Performs an action on a conference member
    /// </summary>
    [Serializable]
    public class PerformConferenceAction : ServiceBusMessage
    {
        /// <summary>
        /// The conference member to perform conference action on
        /// </summary>

        public string ConferenceMember { get; set; }


        /// <summary>
        /// The conference Action 
        /// </summary>

        public ConferenceActionType ConferenceAction { get; set; }

        /// <summary>
        /// Employee Pkey
        /// </summary>

        public Guid EmployeeId
        { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="messageId"></param>
        /// <param name="employeeId"></param>
        /// <param name="conferenceMember"></param>
        /// <param name="conferenceAction"></param>
        public PerformConferenceAction(string messageId, Guid employeeId,
            string conferenceMember, ConferenceActionType conferenceAction)
            : base(messageId, DateTimeOffset.Now)
        {
            // The event time is always the local clock at construction; callers cannot set it.
            ConferenceMember = conferenceMember;
            ConferenceAction = conferenceAction;
            EmployeeId = employeeId;
        }
    }
}
