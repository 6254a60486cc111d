/*
 * Event reporting that a work item was transferred from one device to another, with the kind of
 * destination, the reason and the requesting user. Three shorter constructors chain to the full
 * one and fill in defaults: NormalTransfer as the reason, an empty media-specific string, Endpoint
 * as the source device type, an empty user name and "localhost" as the user address.
 */
using System;

using Newtonsoft.Json;

using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class WorkItemTransferred : ServiceBusMessage
    {
        public WorkItemTransferred( string messageID, Guid fromDevice, Guid toDevice, TransferDestination transferDestination, DateTimeOffset eventTime)
            : this(messageID, fromDevice, toDevice, transferDestination, TransferReason.NormalTransfer, eventTime, "", DeviceTypes.Endpoint, string.Empty, "localhost")
        {
        }

        public WorkItemTransferred( string messageID, Guid fromDevice, Guid toDevice, TransferDestination transferDestination, DateTimeOffset eventTime, string mediaSpecificInfo )
            : this(messageID, fromDevice, toDevice, transferDestination, TransferReason.NormalTransfer, eventTime, mediaSpecificInfo, DeviceTypes.Endpoint, string.Empty, "localhost")
        {
        }

        /// <summary>
        /// Used when the reason is not a normal transfer; the other defaults are the same as in the
        /// shorter overloads.
        /// </summary>
        public WorkItemTransferred( string messageID, Guid fromDevice, Guid toDevice, TransferDestination transferDestination, TransferReason reason, DateTimeOffset eventTime, string mediaSpecificInfo )
            : this(messageID, fromDevice, toDevice, transferDestination, reason, eventTime, mediaSpecificInfo, DeviceTypes.Endpoint, string.Empty, "localhost")
        {
        }

        public WorkItemTransferred( string messageID, Guid fromDevice, Guid toDevice, TransferDestination transferDestination, TransferReason reason, DateTimeOffset eventTime, string mediaSpecificInfo, DeviceTypes fromDeviceType, string userName, string userIpAddress )
            : base( messageID, eventTime )
        {
            UserName = userName;
            UserIpAddress = userIpAddress;
            FromDeviceID = fromDevice;
            FromDeviceType = fromDeviceType;
            ToDeviceID = toDevice;
            TransferDestination = transferDestination;
            Reason = reason;
            // Replaces the empty default from the base with the caller's value, which is what
            // IsVoiceConversation tests.
            MediaSpecificInfo = mediaSpecificInfo;
        }

        // These are used to look up Guids from the Guid Lookup service.
        public string UserName { get; set; }
        public string UserIpAddress { get; set; }

        public Guid FromDeviceID { get; set; }
        public Guid ToDeviceID { get; set; }
        public TransferDestination TransferDestination { get; set; }
        public TransferReason Reason { get; set; }

        /// <summary>
        /// Endpoint unless the full constructor is used.
        /// </summary>
        public DeviceTypes FromDeviceType { get; set; }
    }
}
