/*
 * Declares the read-only shape shared by media records in the index. It covers routing fields such
 * as folder, handling state, case and ticket, along with sender and recipient text. It also holds
 * the last queue, agent and employee that handled the item, the receipt and completion dates, and
 * nested contact and directory lists. Every member is get-only, so code that holds this interface
 * can read a record but cannot change it.
 */
using System;
using System.Collections.Generic;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public interface IMediaRecordBase : IIndexRecord
    {
        string Media { get; }
        string Folder { get; }
        string HandlingState { get; }
        string Case { get; }
        string Ticket { get; }
        string Subject { get; }
        string To { get; }
        string ToNames { get; }
        string From { get; }
        string FromName { get; }
        int? RingAttempts { get; }
        string FailedRouteReason { get; }
        /// <summary>
        /// The receipt time appears twice, as a nullable DateTime here and as the string
        /// LongDateReceived below.
        /// </summary>
        DateTime? DateReceived { get; }
        string LongDateReceived { get; }
        DateTime? DateAnswered { get; }
        DateTime? DateCompleted { get; }
        Guid? LastQueueId { get; }
        string LastQueueReporting { get; }
        string LastQueueName { get; }
        Guid? LastAgentId { get; }
        string LastAgentReporting { get; }
        string LastAgentAction { get; }
        DateTime? LastAgentActionDate { get; }
        Guid? HandlingEmployeeId { get; }
        string LastEmployeeName { get; }
        /// <summary>
        /// Keys are ImplicitlyLowerCasedKey rather than string, and values are untyped objects, so
        /// readers must cast each one.
        /// </summary>
        Dictionary<ImplicitlyLowerCasedKey, object> Variables { get; }
        List<NestedContactRecord> Contacts { get; }
        List<NestedDirectoryRecord> Directory { get; }
        string Temporary { get; }


    }

}
