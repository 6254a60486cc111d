/*
 * Defines the reply template document stored under the "replytemplaterecord" relation:
 * customer-facing text, the template and its plain text, media, tags and a nested list of queues.
 * Lookup by ReplyTemplatePropertyName goes through one static ReplyTemplateProperties instance
 * shared by the instance and static paths. Two records are equal when their Ids are equal.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Nest;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    [ElasticsearchType(RelationName = "replytemplaterecord", IdProperty = nameof(ReplyTemplateRecord.Id))]
    public class ReplyTemplateRecord : IndexRecordBase<ReplyTemplatePropertyName>, IReplyTemplateRecord, IndexableReplyTemplate
    {
        object IndexableReplyTemplate.ToRecord() => this;

        #region Constructors

        public ReplyTemplateRecord(string id)
            : base(id)
        {
            // Every new template carries its relation name in Type without the caller setting it.
            Type = "replytemplaterecord";
        }

        #endregion

        #region Private Members

        private static readonly ReplyTemplateProperties mProperties = new ReplyTemplateProperties();
        /// <summary>
        /// The Nested attribute on Queues and other code share this constant as the field name.
        /// </summary>
        internal const string NestedQueuesPropertyName = "queues";

        #endregion

        #region IReplyTemplateRecord Members

        /* Note: DO NOT FORGET TO ADD THE PROPERTY TO THE MAPPING IN ElasticsearchContext.CreateIndices!!! */

        protected override IIndexRecordProperties Properties { get { return mProperties; } }

        [Text(Name = "customertext", Store = true, Fielddata = true)]
        public string CustomerText { get; set; }

        [Text(Name = "template", Store = true)]
        public string Template { get; set; }

        [Text(Name = "templatetext", Store = true)]
        public string TemplateText { get; set; }

        [Text(Name = "media", Store = true)]
        public string Media { get; set; }

        /// <summary>
        /// Tags are held in one string rather than a list.
        /// </summary>
        [Text(Name = "tags", Store = true, Fielddata = true)]
        public string Tags { get; set; }

        /// <summary>
        /// The nested mapping keeps each queue's fields together, so a query matches conditions
        /// within a single queue entry.
        /// </summary>
        [Nested(Name = NestedQueuesPropertyName, Store = true)]
        public List<NestedQueueRecord> Queues { get; set; }

        #endregion

        #region [ IEquatable Implementation ]

        /// <summary>
        /// Only the Id is compared, so two copies with different text still count as equal, and the
        /// hash matches.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as ReplyTemplateRecord;
            return other != null && Id.Equals(other.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #endregion

        internal static PropertyInfo GetProperty(ReplyTemplatePropertyName propertyName)
        {
            // Static counterpart of the inherited lookup, usable without a record instance.
            return mProperties.SingleOrDefault(p => p.IsPropertyName(propertyName));
        }
    }
}
