/*
 * Builds chat event records in the shared base record format, stamped with the chat header
 * version. A second constructor takes a header, so a derived generator can keep this chat layout
 * under its own header. Ringing and connected item-status records go through a local eight-field
 * builder that has no hold-start field. Asking for a holding-status record throws, because the
 * chat path has no hold state.
 */
using System;

namespace jaltaRen.Services.EnterpriseServer.MCC
{
    public class MCCChatEventGenerator : MCCEventGenerator
    {
        public MCCChatEventGenerator()
            : base(MCCEventGenerator.m_PFCH1_HEADER_VERSION)
        {

        }

        /// <summary>
        /// Lets a derived generator keep every chat override below while writing its own header
        /// version into each record.
        /// </summary>
        public MCCChatEventGenerator(string header) : base(header)
        {
        }

        /// <summary>
        /// Hides the base nine-field overload; callerId has its commas turned into semicolons,
        /// as in the base version.
        /// </summary>
        protected string MakeEventAgentItemStatus(
            System.DateTime eventTime,
            string agentId,
            System.DateTime ItemStartedTime,
            string queueId,
            string callerId,
            string caseId,
            string messageId,
            string messageState)
        {
            // A null callerId becomes empty, and its commas become semicolons so the value stays
            // one field. The record has one field fewer than the base item-status layout because
            // no hold-start time is written.
            mEvent = string.Format("{0}{1},{2},{3},{4},{5},{6},{7},\r\n",
                MakeEventHeader(eventTime, "AGENT_MSGSTATUS"),
                agentId,
                ItemStartedTime.ToString("yyyy'/'MM'/'dd HH':'mm':'ss"),
                queueId,
                (callerId ?? string.Empty).Replace(',', ';'),
                caseId,
                messageId,
                messageState);

            return mEvent;
        }

        /// <summary>
        /// Always throws, for chat and for any subclass such as SMS, so callers must not request a
        /// holding-status record through this generator.
        /// </summary>
        public override string MakeEventAgentItemHoldingStatus(
            System.DateTime eventTime,
            string agentId,
            System.DateTime ItemStartedTime,
            string queueId,
            string callerId,
            string caseId,
            string messageId,
            System.DateTime HoldStartedTime)
        {
            // chat cannot have hold
            throw new Exception("CPFSMDR_ChatRecordGenerator::MakeEventAgentItemHoldingStatus() should not be called");
        }

        public override string MakeEventAgentItemConnectedStatus(
            System.DateTime eventTime,
            string agentId,
            System.DateTime ItemStartedTime,
            string queueId,
            string callerId,
            string caseId,
            string messageId)
        {
            // callerId is passed unchanged, so the local builder turns its commas into semicolons,
            // where the base override strips them. Ringing below does the same with the "Ringing"
            // state.
            return MakeEventAgentItemStatus(
                eventTime,
                agentId,
                ItemStartedTime,
                queueId,
                callerId,
                caseId,
                messageId,
                "Connected");
        }

        public override string MakeEventAgentItemRingingStatus(
            System.DateTime eventTime,
            string agentId,
            System.DateTime ItemRingingStartedTime,
            string queueId,
            string callerId,
            string caseId,
            string messageId)
        {
            return MakeEventAgentItemStatus(
                eventTime,
                agentId,
                ItemRingingStartedTime,
                queueId,
                callerId,
                caseId,
                messageId,
                "Ringing");
        }
    }
}
