using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CloudLinkProxy.Models.Cloudlink.Workflow
{
    /// <summary>
    /// CloudLink workflow model, written from its callers: only the members they use.
    /// </summary>
    public class ActivityPatchOperation
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum OpEnum
        {
            [EnumMember(Value = "replace")]
            REPLACEEnum
        }

        public OpEnum? Op { get; set; }

        public string Path { get; set; }

        public object Value { get; set; }
    }
}
