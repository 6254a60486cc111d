/*
 * The single sort field, written to JSON as camel-case "createdOn".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace CloudLinkProxy.Models
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum OrderBy
    {
        [EnumMember(Value = "createdOn")]
        CreatedOn
    }
}
