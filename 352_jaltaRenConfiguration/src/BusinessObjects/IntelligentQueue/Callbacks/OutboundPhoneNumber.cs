using Csla;
using jaltaRen.Lookup;
using System;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callbacks
{
    /// <summary>
    /// Region and time zone of an outbound number. The time zone starts at TimeZoneRegion.UTC,
    /// so it is never null after construction.
    /// </summary>
    public class OutboundPhoneNumber
    {
        public OutboundPhoneNumber()
        {
            TimeZone = TimeZoneRegion.UTC;
        }

        public Guid RegionId { get; set; }
        public Guid CountryId { get; set; }
        public Guid AreaCityId { get; set; }
        public TimeZoneRegion TimeZone { get; set; }
    }
}
