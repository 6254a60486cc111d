/*
 * Conversation route states, serialized as lowercase strings. OnPremise is written as "onpremise",
 * with no capital or separator.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace CloudLinkProxy.Models
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ConversationRouteState
    {
        [EnumMember(Value="routed")]
        Routed,

        [EnumMember(Value="onpremise")]
        OnPremise,

        [EnumMember(Value="ended")]
        Ended
    }
}
