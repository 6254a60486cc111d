using System;

using Elderix.Routing.Workflow.Common.Telephony;

using Newtonsoft.Json;

using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Marks a finished transfer. The state defaults to Unknown.
    /// </summary>
    [Serializable]
    public class WorkItemTransferComplete : ServiceBusMessage
    {
        public WorkItemTransferComplete( string messageID, Guid fromDeviceID, Guid toDeviceId, DateTimeOffset eventTime, TransferringState transferrringState = TransferringState.Unknown ) 
            : base( messageID, eventTime )
        {
            FromDeviceID = fromDeviceID;
            ToDeviceId = toDeviceId;
            // The parameter name has three r's, and Json.NET matches constructor parameters by
            // name.
            TransferringState = transferrringState;
        }

        /// <summary>
        /// Gets the originating device of where Transfer API was called from
        /// </summary>
        public Guid FromDeviceID { get; set; }

        /// <summary>
        /// Gets the ToDeviceID of the Transfer API call
        /// </summary>
        public Guid ToDeviceId { get; set; }

        public TransferringState TransferringState { get; set; }

        /// <summary>
        /// Not set by the constructor, so it is null unless assigned.
        /// </summary>
        public string SecondCallId { get; set; }
    }
}
