/*
 * Server message tagged MCC that also holds its own MCC sub-type next to a key, a ticket number
 * and a body, so one SrvrMsg tag carries several kinds of MCC server message, told apart by
 * MCCMsgType.
 */
using System;

namespace jaltaRen.RTStream
{
    public class MCCSrvrMsg : jaltaRen.RTStream.SrvrMsg
    {
        #region Protected member variables

        protected MCCSrvrMsgTypes m_MCCMsgType;
        protected Guid m_pkey;
        protected Int32 m_ticketNumber;
        protected string m_msgBody;

        #endregion

        #region Public properties

        public MCCSrvrMsgTypes MCCMsgType
        {
            get { return this.m_MCCMsgType; }
        }

        public Guid Pkey
        {
            get { return this.m_pkey; }
        }

        public Int32 TicketNumber
        {
            get { return this.m_ticketNumber; }
        }

        public string MsgBody
        {
            get { return this.m_msgBody; }
        }

        #endregion

        #region Constructors

        public MCCSrvrMsg(Int16 seqNumber, MCCSrvrMsgTypes MCCMsgType, Guid pkey, Int32 ticketNumber, string msgBody)
            : base(seqNumber)
        {
            this.m_type = (byte)SrvrMsgType.MCC;

            this.m_MCCMsgType = MCCMsgType;
            this.m_pkey = pkey;
            this.m_ticketNumber = ticketNumber;
            this.m_msgBody = msgBody;
        }

        /// <summary>
        /// Omitting the sequence number uses INVALID_ACK_SEQ_NUMBER; the ticket number and body are
        /// stored unchecked, so negative numbers or a null body pass through.
        /// </summary>
        public MCCSrvrMsg(MCCSrvrMsgTypes MCCMsgType, Guid pkey, Int32 ticketNumber, string msgBody) : 
            this( INVALID_ACK_SEQ_NUMBER, MCCMsgType, pkey, ticketNumber, msgBody)
        { }

        #endregion
    }
}
