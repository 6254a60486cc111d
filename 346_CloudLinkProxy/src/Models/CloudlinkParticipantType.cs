/*
 * Participant roles. StringEnumConverter makes Newtonsoft.Json write each member as its EnumMember
 * text rather than its number 0 to 6.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace CloudLinkProxy.Models
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum CloudlinkParticipantType
    {
        [EnumMember(Value="Unknown")]
        Unknown,

        [EnumMember(Value="Agent")]
        Agent,

        [EnumMember(Value="Supervisor")]
        Supervisor,

        [EnumMember(Value="Client")]
        Client,

        [EnumMember(Value="Device")]
        Device,

        [EnumMember(Value="Guest")]
        Guest,

        /// <summary>
        /// Serialized with a space, as "Account Admin", unlike the member name.
        /// </summary>
        [EnumMember(Value="Account Admin")]
        AccountAdmin
    }
}
