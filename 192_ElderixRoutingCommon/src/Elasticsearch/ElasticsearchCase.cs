/*
 * Holds one case's fields as plain settable properties. Its related notes, user notes, contacts,
 * directory entries, media types, queues and agents are carried in lists of nested records. The
 * second class extends Contact with a site key, reversed phone fields, an extension and creation
 * and modification dates. Neither type contains logic, so every value is exactly what a caller
 * assigns.
 */
using System;
using System.Collections.Generic;

namespace Elderix.Routing.Common.Elasticsearch
{
    public class ElasticsearchCase
    {
        /// <summary>
        /// The constructor sets nothing and no property has an initializer, so every list here
        /// stays null until assigned. Callers must check for null before iterating or adding.
        /// </summary>
        public ElasticsearchCase()
        {
            
        }
        
        public string Id { get; set; }
        /// <summary>
        /// Nullable Guids and dates let an absent value stay distinct from a set one, unlike the
        /// contact fields below.
        /// </summary>
        public Guid? SiteId { get; set; }
        public DateTime? DateCreated { get; set; }
        public DateTime? DateModified { get; set; }
        public DateTime? DateClosed { get; set; }
        public DateTime? DateStateModified { get; set; }
        public jaltaRen.Framework.ContactCenterManagement.MCC.CaseState State { get; set; }
        public bool? WasReopened { get; set; }
        public string Subject { get; set; }

        public jaltaRen.Storage.Common.Models.MediaType LastMediaType { get; set; }
        public string LastQueueName { get; set; }
        public Guid? LastQueueId { get; set; }
        public string LastQueueReporting { get; set; }
        public string LastAgentName { get; set; }
        public Guid? LastAgentId { get; set; }
        public string LastAgentReporting { get; set; }
        public Guid? AgentIdToNotify { get; set; }
        public DateTime? NotificationDateTime { get; set; }

        /// <summary>
        /// The nested lists use record types from the shared index models. Contacts use the
        /// subclass declared below.
        /// </summary>
        public List<jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.NestedNoteRecord> Notes { get; set; }
        public List<jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.NestedUserNoteRecord> UserNotes { get; set; }
        public List<ElasticsearchContact> Contacts { get; set; }
        public List<DirectoryContact> Directory { get; set; }
        public List<jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.NestedMediaTypeRecord> MediaTypes { get; set; }
        public List<jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.NestedQueueRecord> Queues { get; set; }
        public List<jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.NestedAgentRecord> Agents { get; set; }
    }

    public class ElasticsearchContact : Contact
    {
        /// <summary>
        /// These members are non-nullable, so when unset they read as their type's default value
        /// rather than null.
        /// </summary>
        public Guid SiteKey { get; set; }

        public string ReversePhone { get; set; }
        public string ReverseMobilePhone { get; set; }
        public string Extension { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
    }
}
