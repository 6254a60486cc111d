using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JalreNo.Presence.Generated.Model
{
    /// <summary>
    /// The kind of a presentity, sent by its name (the proxy creates and lists external ones).
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PresentityTypes
    {
        external
    }
}
