/*
 * Describes a popularity entry as an Elasticsearch document whose id comes from Id. The entry ties
 * an employee to an interaction and a case, with like and reuse fields. Date setters normalize
 * values through a shared extension, a static PopularityProperties list backs Properties and
 * GetProperty, and equality depends only on Id.
 */
using Nest;
using System;
using System.Linq;
using System.Reflection;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    [ElasticsearchType(RelationName = "popularityrecord", IdProperty = nameof(Id))]
    public class PopularityRecord : IndexRecordBase<PopularityPropertyName>, IPopularityRecord, IndexablePopularity
    {
        object IndexablePopularity.ToRecord() => this;

        /// <summary>
        /// Built once during static initialization and shared by all instances.
        /// </summary>
        private static readonly PopularityProperties mProperties = new PopularityProperties();
        private DateTime? mDateLiked;
        private DateTime? mDateLastReused;

        public PopularityRecord(string id) : base(id)
        {
            Type = "popularityrecord";
        }

        [Keyword(Name = "employeeid", Store = true)]
        public Guid EmployeeId { get; set; }

        [Text(Name = "employeename", Store = true)]
        public string EmployeeName { get; set; }

        /// <summary>
        /// InteractionId is a keyword for exact matching, while CaseId is analyzed text.
        /// </summary>
        [Keyword(Name = "interactionid", Store = true)]
        public string InteractionId { get; set; }

        [Text(Name = "caseid", Store = true)]
        public string CaseId { get; set; }

        [Boolean(Name = "liked", Store = true)]
        public bool? Liked { get; set; }

        [Date(Format = mEsDateTimeFormat, Name = "dateliked", Store = true)]
        public DateTime? DateLiked
        {
            get { return mDateLiked; }
            // Every assignment goes through ToUtcMillisecondsTruncatedToThreeDigits, so the getter
            // returns that result, not the raw value; DateLastReused works the same way.
            set { mDateLiked = value.ToUtcMillisecondsTruncatedToThreeDigits(); }
        }

        [Number(Name = "reuses", Store = true)]
        public int? Reuses { get; set; }

        [Date(Format = mEsDateTimeFormat, Name = "datelastreused", Store = true)]
        public DateTime? DateLastReused
        {
            get { return mDateLastReused; }
            set { mDateLastReused = value.ToUtcMillisecondsTruncatedToThreeDigits(); }
        }

        protected override IIndexRecordProperties Properties
        {
            get { return mProperties; }
        }

        /// <summary>
        /// Equal only to another PopularityRecord with an equal Id; GetHashCode hashes Id alone to
        /// match.
        /// </summary>
        public override bool Equals(object obj)
        {
            var compareTo = obj as PopularityRecord;

            return compareTo != null && Id.Equals(compareTo.Id);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        internal static PropertyInfo GetProperty(PopularityPropertyName propertyName)
        {
            // Null when no property matches; InvalidOperationException when several do.
            return mProperties.SingleOrDefault(p => p.IsPropertyName(propertyName));
        }
    }
}
