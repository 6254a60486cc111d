/*
 * Server message, tagged ClientCallDetails, with the detail text of one call, keyed by media and
 * call id and stamped with a time; the global call id is optional and defaults to null.
 */
using System;

namespace jaltaRen.RTStream
{
    public class ClientCallDetailsServerMsg : SrvrMsg
    {
        #region Properties

        public DateTime TimeStamp { get; set; }

        public Guid Media { get; set; }

        public string MiTAICallID { get; set; }

        public string CallInfo { get; set; }

        public string GlobalCallId { get; set; }

        #endregion

        #region Constructors

        public ClientCallDetailsServerMsg(Int16 seqNo, DateTime timeStamp, Guid media, string miTAICallID, string callInfo, string globalCallId = null)
            : base(seqNo)
        {
            m_type = (byte)SrvrMsgType.ClientCallDetails;
            TimeStamp = timeStamp;
            Media = media;
            MiTAICallID = miTAICallID;
            CallInfo = callInfo;
            GlobalCallId = globalCallId;

        }

        /// <summary>
        /// Omitting the sequence number fills it with INVALID_ACK_SEQ_NUMBER, where the client-side
        /// messages use INVALID_SEQ_NUMBER.
        /// </summary>
        public ClientCallDetailsServerMsg(DateTime timeStamp, Guid media, string miTAICallID, string callInfo, string globalCallId = null)
            : this(INVALID_ACK_SEQ_NUMBER, timeStamp, media, miTAICallID, callInfo, globalCallId)
        { }
         
        #endregion
    }
}
