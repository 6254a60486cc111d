// Sms.Common models, written from their callers in 355 and the providers: the first commit
// does not hold the Sms.Common library.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sms.Common.Models
{
    /// <summary>
    /// One SMS, outgoing (sent through a connection) or incoming (stored by the gateway).
    /// </summary>
    public class MessageEntity
    {
        public string Id { get; set; }
        public string To { get; set; }
        public string From { get; set; }
        public string Body { get; set; }
        public DateTime DateSent { get; set; }
        public bool Outgoing { get; set; }
        public bool Read { get; set; }

        public override string ToString()
        {
            return $"From [{From}] To [{To}] DateSent [{DateSent}] Body [{Body}] Id [{Id}]";
        }
    }

    /// <summary>
    /// One connection of the configuration: every element of its XML node stands in PropertyList,
    /// the common ones also in their own properties.
    /// </summary>
    public class ConnectionEntity
    {
        public string ProviderTypeName { get; set; }
        public string PhoneNumber { get; set; }
        public string GroupId { get; set; }
        public bool ProcessIncoming { get; set; }
        public Dictionary<string, string> PropertyList { get; set; } = new Dictionary<string, string>();

        public override string ToString()
        {
            return $"[{PhoneNumber} | {ProviderTypeName}]";
        }

        public string ToStringFull()
        {
            return $"ProviderTypeName [{ProviderTypeName}] PhoneNumber [{PhoneNumber}] GroupId [{GroupId}] ProcessIncoming [{ProcessIncoming}] Properties [{string.Join(", ", PropertyList.Select(p => p.Key + "=" + p.Value))}]";
        }
    }
}
