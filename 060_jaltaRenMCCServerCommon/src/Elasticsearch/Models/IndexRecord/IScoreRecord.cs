/*
 * Shape of a scored search hit. It carries a numeric score with likes, reuses, warning details,
 * subject, case, media, last agent and queue, user notes, contacts, body and folder. Unlike the
 * other record interfaces here, every member has a setter, so one instance can be filled in step
 * by step.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public interface IScoreRecord : IIndexRecord
    {
        double Score { get; set; }
        int Likes { get; set; }
        int Reuses { get; set; }
        string LastWarningReason { get; set; }
        DateTime? DateLastWarned { get; set; }
        string LastWarnedBy { get; set; }
        string Subject { get; set; }
        string CaseId { get; set; }
        string Media { get; set; }
        Guid? LastAgentId { get; set; }
        string LastAgentReporting { get; set; }
        string LastAgentName { get; set; }
        Guid? LastQueueId { get; set; }
        string LastQueueReporting { get; set; }
        string LastQueueName { get; set; }
        /// <summary>
        /// The nested collections are typed as IList here, whereas the other records use List.
        /// </summary>
        IList<NestedUserNoteRecord> UserNotes { get; set; }
        IList<NestedContactRecord> Contacts { get; set; }
        string Body { get; set; }
        string BodyText { get; set; }
        string Folder { get; set; }
    }

}
