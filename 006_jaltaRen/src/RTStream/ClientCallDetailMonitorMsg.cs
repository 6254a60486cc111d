/*
 * Client request, tagged AddClientCallDetailMonitor, to watch the details of one call, recording a
 * timestamp, the media key and the call id.
 */
using System;

namespace jaltaRen.RTStream
{
    public class ClientCallDetailMonitorMsg : ClientMsg
    {
        #region Properties

        public DateTime TimeStamp { get; set; }

        public Guid Media { get; set; }

        public string MiTAICallID { get; set; }

        public string GlobalCallID { get; set; }

        #endregion

        #region Constructors

        public ClientCallDetailMonitorMsg(Int16 seqNumber, DateTime timeStamp, Guid media, string miTAICallID)
            : base(seqNumber)
        {
            m_type = (byte)ClientMsgType.AddClientCallDetailMonitor;
            TimeStamp = timeStamp;
            Media = media;
            MiTAICallID = miTAICallID;
        }

        /// <summary>
        /// Without a sequence number the message gets INVALID_SEQ_NUMBER; both constructors leave
        /// GlobalCallID null until it is set through its property.
        /// </summary>
        public ClientCallDetailMonitorMsg(DateTime timeStamp, Guid media, string miTAICallID)
            : this(INVALID_SEQ_NUMBER, timeStamp, media, miTAICallID)
        { }

        #endregion

    }
}
