/*
 * Command to place a consultation call from one device to another. The four-argument constructor
 * passes an empty media-specific string to the five-argument one, which stores the value over the
 * base default. No correlation ID is attached because the class derives directly from
 * ServiceBusMessage.
 */
using System;

using Newtonsoft.Json;

using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class PerformConsultationCall : ServiceBusMessage
    {
        public PerformConsultationCall( string messageID, Guid fromDevice, Guid toDevice, DateTimeOffset eventTime )
            : this(messageID, fromDevice, toDevice, eventTime, "") 
        {
        }

        public PerformConsultationCall( string messageID, Guid fromDevice, Guid toDevice, DateTimeOffset eventTime, string mediaSpecificInfo)
            : base( messageID, eventTime )
        {
            FromDeviceID = fromDevice;
            ToDeviceID = toDevice;
            MediaSpecificInfo = mediaSpecificInfo;
        }

        public Guid FromDeviceID { get; set; }
        public Guid ToDeviceID { get; set; }
    }
}
