/*
 * Event reporting that a work item was transferred from a device to an outside destination, given
 * as a string rather than a device Guid. The short constructor fills the same defaults as
 * WorkItemTransferred: empty media-specific text, Endpoint as the device type, an empty user name
 * and "localhost" as the address.
 */
using System;

using Newtonsoft.Json;

using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class WorkItemTransferredExternally : ServiceBusMessage
    {
        public WorkItemTransferredExternally( string messageID, Guid fromDevice, string destination, DateTimeOffset eventTime )
            : this(messageID, fromDevice, destination, eventTime, "", DeviceTypes.Endpoint, string.Empty, "localhost")
        {
        }

        public WorkItemTransferredExternally( string messageID, Guid fromDevice, string destination, DateTimeOffset eventTime, string mediaSpecificInfo, DeviceTypes fromDeviceType, string userName, string userIpAddress )
            : base( messageID, eventTime )
        {
            UserName = userName;
            UserIpAddress = userIpAddress;
            Destination = destination;
            FromDeviceID = fromDevice;

            // Replaces the base default, so IsVoiceConversation tests the value passed here.
            MediaSpecificInfo = mediaSpecificInfo;

            FromDeviceType = fromDeviceType;
        }

        // These are used to look up Guids from the Guid Lookup service.
        public string UserName { get; set; }
        public string UserIpAddress { get; set; }

        // This is the true Guid of the device to transfer from.
        public Guid FromDeviceID { get; set; }
        public string Destination { get; set; }

        public DeviceTypes FromDeviceType { get; set; }
    }
}
