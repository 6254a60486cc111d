/*
 * Plain data holder implementing IIVRRecord, with settable properties for one IVR call's ids,
 * parties, supplemental details, state, timing, transfer count and direction, and no logic of its
 * own.
 */
using System;
using System.Collections.Generic;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
using IVRCallEventState = jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData.IVRCallEventState;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.Statistics.IVR
{
    public class IVRCall : IIVRRecord
    {
        public string ConversationId { get; set; }

        public string CollectedInfo { get; set; }

        public string FromAddress { get; set; }

        public string FromName { get; set; }

        public Guid MediaServerId { get; set; }

        public string Subject { get; set; }

        public IDictionary<string, string> SupplementalDetails { get; set; }

        public string ToAddress { get; set; }

        public string ToName { get; set; }

        public ConverastionState ConversationState { get; set; }

        /// <summary>
        /// Offered time of the call as an offset-aware timestamp.
        /// </summary>
        public DateTimeOffset TimeOfferedToSystem { get; set; }

        public int TransferCount { get; set; }

        public Lookup.CallDirection Direction { get; set; }

        /// <summary>
        /// Event kind this record reports, separate from ConversationState, which describes the
        /// call itself.
        /// </summary>
        public IVRCallEventState RecordState { get; set; }
    }
}
