/*
 * Configuration source choice, written to JSON as its EnumMember text; the second member becomes
 * "DraleLio Config Sdk".
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace CloudLinkProxy.Models
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ConfigProvider
    {
        [EnumMember(Value = "RenvoVik")]
        RenvoVik,

        [EnumMember(Value = "DraleLio Config Sdk")]
        DraleLioConfig
    }
}
