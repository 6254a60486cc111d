/*
 * Holds one extension's current statistics as state data identified by a Guid key and tagged as
 * ExtensionNow. It only carries values set from outside: counts with matching durations for ACD,
 * non-ACD, external, outbound, hold and do-not-disturb activity, plus failover, occupancy, rate,
 * percentage and timestamp values.
 */
using System;
using jaltaRen.Realtime;

namespace jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData
{
    public class ExtensionNowData : BaseStateData
    {
        /// <summary>
        /// Counts are 16-bit, so each holds at most 32767.
        /// </summary>
        public short ACDCount { get; set; }

        public short ShortACDCount { get; set; }

        public TimeSpan ACDDuration { get; set; }

        public short ExternalACDCount { get; set; }

        public TimeSpan ExternalACDDuration { get; set; }

        public short NonACDCount { get; set; }

        public TimeSpan NonACDDuration { get; set; }

        public short ExternalNonACDCount { get; set; }

        public TimeSpan ExternalNonACDDuration { get; set; }

        public short ACDHoldCount { get; set; }

        public TimeSpan ACDHoldDuration { get; set; }

        public short NonACDHoldCount { get; set; }

        public TimeSpan NonACDHoldDuration { get; set; }

        public short OutboundCount { get; set; }
        
        public short ExternalOutboundCount { get; set; }

        public TimeSpan ExternalOutboundDuration { get; set; }
        
        public TimeSpan OutboundDuration { get; set; }

        public short OutHoldCount { get; set; }

        public TimeSpan OutHoldDuration { get; set; }

        public short DNDCount { get; set; }

        public TimeSpan DNDDuration { get; set; }

        public Boolean OnFailover { get; set; }

        public TimeSpan NotPresentTime { get; set; }

        public TimeSpan Occupancy { get; set; }

        public Single ContactsPerHour { get; set; }

        public TimeSpan AvgHandleTime { get; set; }

        public DateTime LastEventReceived { get; set; }

        public Int32 UnavailablePercent { get; set; }

        public String BaseExtension { get; set; }

        public DateTime FirstContactReceived { get; set; }

        /// <summary>
        /// The key goes to BaseStateData together with StateDataType.ExtensionNow, which fixes the
        /// kind of this object.
        /// </summary>
        public ExtensionNowData(Guid pKey)
            : base(pKey, StateDataType.ExtensionNow) { }
    }
}
