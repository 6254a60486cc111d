using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace JalreNo.Chat.Generated.Model
{
    /// <summary>
    /// CloudLink chat model, written from its callers: only the members they use.
    /// </summary>
    public class TranscriptPostRequest
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ContentTypeEnum
        {
            Text
        }

        public ContentTypeEnum? ContentType { get; set; }

        public System.DateTime? StartDate { get; set; }

        public System.DateTime? EndDate { get; set; }
    }
}
