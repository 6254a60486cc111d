using System;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// A DTMF digit pressed during a conversation
    /// </summary>
    [Serializable]
    public class Dtmf : ServiceBusMessage
    {
        /// <summary>
        /// DTMF digit
        /// </summary>
        public string DtmfDigit { get; set; }

        /// <summary>
        /// The AgentKey
        /// </summary>

        public Guid AgentId { get; set; }

        /// <summary>
        /// Employee Pkey
        /// </summary>

        public Guid EmployeeId
        { get; set; }

        /// <summary>
        /// last time that digit was pressed.
        /// </summary>

        public System.DateTime LastTimeDigitPressed { get;  set; }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="conversationId"></param>
        /// <param name="agentId"></param>
        /// <param name="employeeId"></param>
        /// <param name="mediaSpecificInfo"></param>
        /// <param name="dtmfDigit"></param>
        /// <param name="lastTimeDigitPressed"></param>

        public Dtmf(string conversationId, Guid agentId,
            Guid employeeId, string mediaSpecificInfo, string dtmfDigit, System.DateTime lastTimeDigitPressed) : base(conversationId, DateTimeOffset.UtcNow)
        {
            // The conversation ID is used as the message ID and the UTC clock as event time;
            // DtmfDigit is assigned again below with the same value.
            DtmfDigit = dtmfDigit;
            AgentId = agentId;
            EmployeeId = employeeId;
            MediaSpecificInfo = mediaSpecificInfo;
            DtmfDigit = dtmfDigit;
            LastTimeDigitPressed = lastTimeDigitPressed;
        }

    }
}
