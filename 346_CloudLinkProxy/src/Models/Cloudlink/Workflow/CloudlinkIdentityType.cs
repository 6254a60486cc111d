/*
 * Defines three identity kinds that Newtonsoft.Json writes and reads as the strings
 * CloudlinkOwner, CloudlinkCaller and CloudlinkIdentity instead of their numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;
using System.Web;
namespace CloudLinkProxy.Models.Cloudlink.Workflow
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum CloudlinkIdentityType
    {
        [EnumMember(Value = "CloudlinkOwner")] Owner = 0,
        [EnumMember(Value = "CloudlinkCaller")] Caller = 1,
        [EnumMember(Value = "CloudlinkIdentity")] Identity = 2
    }
}
