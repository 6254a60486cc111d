/*
 * Client message, tagged AddClientCallDetail, that adds a detail to a call, keeping the timestamp,
 * media key, reporting extension, call id and the detail text in CallInfo. The two constructor
 * pairs differ only in how CallInfo is filled: from a name and a value written as one XML element,
 * or from text stored as given.
 */
using System;
using System.Xml;
using System.Text;

namespace jaltaRen.RTStream
{
    public class ClientCallDetailMsg : jaltaRen.RTStream.ClientMsg
    {
        #region Properties

        public DateTime TimeStamp { get; set; }

        public Guid Media { get; set; }

        public string ExtnReporting { get; set; }

        public string MiTAICallID { get; set; }

        public string CallInfo { get; set; }

        public string GlobalCallID { get; set; }

        #endregion
        #region Constructors

        public ClientCallDetailMsg(Int16 seqNumber, DateTime timeStamp, Guid media, String extnReporting, string miTAICallID, string valueName, string valueData)
            : base(seqNumber)
        {
            m_type = (byte)ClientMsgType.AddClientCallDetail;
            TimeStamp = timeStamp;
            Media = media;
            ExtnReporting = extnReporting;
            MiTAICallID = miTAICallID;
            // Example: valueName "Note" and valueData "a<b" give an element named Note whose
            // content is a&lt;b, because the writer escapes element text.
            StringBuilder sb = new StringBuilder();
            XmlWriter writer = XmlWriter.Create(sb);
            writer.WriteElementString(valueName, valueData);
            // Closing the writer flushes its buffered output into the StringBuilder; reading sb
            // before this could miss part of the element.
            writer.Close();
            CallInfo = sb.ToString();
        }

        public ClientCallDetailMsg(DateTime timeStamp, Guid media, String extnReporting, string miTAICallID, string valueName, string valueData)
            : this(INVALID_SEQ_NUMBER, timeStamp, media, extnReporting, miTAICallID, valueName, valueData)
        { }

        public ClientCallDetailMsg(Int16 seqNumber, DateTime timeStamp, Guid media, String extnReporting, string miTAICallID, string callInfo)
            : base(seqNumber)
        {
            m_type = (byte)ClientMsgType.AddClientCallDetail;
            TimeStamp = timeStamp;
            Media = media;
            ExtnReporting = extnReporting;
            MiTAICallID = miTAICallID;
            // CallInfo is taken verbatim here, with no escaping or wrapping, unlike the
            // name-and-value constructor.
            CallInfo = callInfo;
        }

        public ClientCallDetailMsg(DateTime timeStamp, Guid media, String extnReporting, string miTAICallID, string callInfo)
            : this(INVALID_SEQ_NUMBER, timeStamp, media, extnReporting, miTAICallID, callInfo)
        { }

        #endregion

    }
}
