/*
 * Carries one search result as plain settable properties: addressing and subject text, folder,
 * owner and case ids, timestamps, attempt counters, routing outcome and last-agent details. It
 * inherits Resource, so links and embedded content can be attached to each result.
 */
using jaltaRen.Storage.Common;
using jaltaRen.Storage.Common.Models;
using System;

namespace Elderix.RenvoVik.Models
{
    public class SearchResultModel : Resource
    {
        /// <summary>
        /// This is a static, writable field shared by all instances. Json.NET does not serialize
        /// static fields, so it never appears in a result's JSON.
        /// </summary>
        public static string MoreItemsString = "MORE ITEMS AVAILABLE";

        public string Id { get; set; }


        public string Subject { get; set; }

        public string To { get; set; }

        public string From { get; set; }

        public string Cc { get; set; }

        public string Bcc { get; set; }

        public string FolderId { get; set; }

        public string OwnerId { get; set; }

        public string CaseId { get; set; }

        public string Keywords { get; set; }

        public MediaType Media { get; set; }

        /// <summary>
        /// DateTimeOffset and Guid properties are value types, so unset ones keep their defaults
        /// rather than null.
        /// </summary>
        public DateTimeOffset DateReceived { get; set; }

        public DateTimeOffset DateModified { get; set; }

        public int SendAttempts { get; set; }

        public int PublishedAttempts { get; set; }

        public int RingAttempts { get; set; }

        public bool Published { get; set; }

        public Guid SmtpId { get; set; }

        public Guid LastAgentId { get; set; }

        public string LastAgentName { get; set; }

        public string LastAgentReporting { get; set; }

        public ActionType LastAgentAction { get; set; }

        public DateTimeOffset LastAgentActionDate { get; set; }



      
        public string Ticket { get; set; }

        public Guid LastKnownQueueId { get; set; }

        public string DuplicateOf { get; set; }

        public FailedRouteReason FailedRouteReason { get; set; }
    }
}
