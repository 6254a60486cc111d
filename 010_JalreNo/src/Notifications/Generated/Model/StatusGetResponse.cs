using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JalreNo.Notifications.Generated.Model
{
    /// <summary>
    /// CloudLink notifications model, written from its callers: only the members they use.
    /// </summary>
    public class StatusGetResponse
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StatusEnum
        {
            Green
        }

        public StatusEnum? Status { get; set; }
    }
}
