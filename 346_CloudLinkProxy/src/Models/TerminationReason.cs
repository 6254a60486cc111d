/*
 * Reasons a conversation ended. Through StringEnumConverter each reason is sent as its spaced
 * EnumMember text, for example EndedByCustomer as "Ended By Customer".
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace CloudLinkProxy.Models
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum TerminationReason
    {
        [EnumMember(Value="Abandoned")]
        Abandoned,

        /// <summary>
        /// Serialized as "Abandoned In Cloudlink", which is kept separate from plain Abandoned.
        /// </summary>
        [EnumMember(Value="Abandoned In Cloudlink")]
        AbandonedInCloudlink,

        [EnumMember(Value="Ended By Google Bot")]
        EndedByGoogleBot,

        [EnumMember(Value="Ended By Bot")]
        EndedByBot,

        [EnumMember(Value="Ended By Customer")]
        EndedByCustomer,

        [EnumMember(Value="Ended By Agent")]
        EndedByAgent,

        [EnumMember(Value="Stale")]
        Stale,

        [EnumMember(Value="Invalid Destination")]
        InvalidDestination,

        /// <summary>
        /// Serialized as "Ended Instead Of Routed".
        /// </summary>
        [EnumMember(Value="Ended Instead Of Routed")]
        EndedInsteadOfRouted
    }
}
