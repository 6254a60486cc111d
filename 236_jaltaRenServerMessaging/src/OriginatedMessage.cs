/*
 * Event describing a message originated for a case, with sender and recipient addresses and
 * display names. Every value comes from a constructor argument. MediaID is a Guid here, unlike the
 * integer MediaID of IVREnteredExitMessage.
 */
using System;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class OriginatedMessage : ServiceBusMessage
    {
        public OriginatedMessage( string caseID, string messageID, Guid mediaID, string fromAddress,
                                string fromName, string toAddress, string toName, DateTimeOffset eventTime )
            : base( messageID, eventTime )
        {
            MediaID = mediaID;
            CaseID = caseID;
            FromAddress = fromAddress;
            FromName = fromName;
            ToAddress = toAddress;
            ToName = toName;
        }

        public string CaseID { get; set; }

        public Guid MediaID { get; set; }

        public string FromAddress { get; set; }
        public string FromName { get; set; }

        public string ToAddress { get; set; }
        public string ToName { get; set; }
    }
}
