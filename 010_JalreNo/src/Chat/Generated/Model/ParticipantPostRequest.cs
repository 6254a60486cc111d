using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JalreNo.Chat.Generated.Model
{
    /// <summary>
    /// CloudLink chat model, written from its callers: only the members they use.
    /// </summary>
    public class ParticipantPostRequest
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StatusEnum
        {
            Joined
        }

        public string UserId { get; set; }

        public StatusEnum? Status { get; set; }
    }
}
