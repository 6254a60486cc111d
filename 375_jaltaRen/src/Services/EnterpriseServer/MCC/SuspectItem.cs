/*
 * Holds what is recorded about one item in an MCC agent's inbox: its media, agent, queue key,
 * ticket ID, earlier state and why it is suspect, all set once in the constructor.
 */
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.Interfaces;
using System;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// Contains information on the inbox item in agent's MCC inbox
    /// </summary>
    internal class SuspectItem
    {
        public int Media { get; private set; }
        public SuspectCause Cause { get; private set; }
        public MCCAgent Agent { get; private set; }
        public Guid QueuePkey { get; private set; }
        public string TicketID { get; private set; }
        public InboxItemState PreviousState { get; private set; }

        public IAgentInboxItem InboxItem
        {
            get
            {
                // Looks the ticket up in the agent's live inbox on each read and yields null once
                // the inbox no longer contains it.
                return Agent.Inbox.Contains(TicketID) ? Agent.Inbox[TicketID] : null;
            }
        }

        public SuspectItem(int media, MCCAgent agent, Guid queue, string ticketId, InboxItemState state, SuspectCause cause)
        {
            Media = media;
            Agent = agent;
            TicketID = ticketId;
            PreviousState = state;
            Cause = cause;
            QueuePkey = queue;
        }
    }
}
