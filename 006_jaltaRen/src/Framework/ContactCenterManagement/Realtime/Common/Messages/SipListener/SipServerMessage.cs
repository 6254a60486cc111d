/*
 * Carries SIP message text as a server message tagged with the SipMessage type and converts it to
 * and from JSON with Newtonsoft. Deserializing runs the constructor, so the tag is set again.
 */
using Newtonsoft.Json;

namespace jaltaRen.Framework.ContactCenterManagement.Realtime.Common.Messages.SipListener
{
    [System.Serializable]
    public class SipServerMessage : jaltaRen.RTStream.SrvrMsg
    {
        public SipServerMessage()
        {
            m_type = (byte)jaltaRen.RTStream.SrvrMsgType.SipMessage;
        }

        public string Message { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static SipServerMessage FromJson(string jsonData)
        {
            return JsonConvert.DeserializeObject<SipServerMessage>(jsonData);
        }
    }
}
