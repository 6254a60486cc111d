using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JalreNo.Presence.Generated.Model {
    /// <summary>
    /// The general availability of a presence source, sent by its wire name (the proxy's
    /// CloudlinkPresenceWrapper opens its sources; ModelExtensions sets the business-hours and
    /// queue-limit sources).
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum Status {
        [EnumMember(Value = "open")]
        open,
        WithinBusinessHours,
        OutsideBusinessHours,
        WithinLimit,
        OutsideLimit,
        Offline
    }
}
