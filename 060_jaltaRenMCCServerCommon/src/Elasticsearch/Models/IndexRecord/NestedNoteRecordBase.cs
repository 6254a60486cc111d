/*
 * Shared fields of nested note records: an id, a text, an author and two timestamps, each mapped
 * by Nest attributes, with the text fields using the standard analyzer. Both dates are normalized
 * in their setters, and the constructor goes through those setters too.
 */
using Nest;
using System;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public abstract class NestedNoteRecordBase
    {
        /// <summary>
        /// Protected so derived note types can apply the same analyzer to their own fields.
        /// </summary>
        protected const string StandardAnalyzer = "standard";
        private const string EsDateTimeFormat = "date_optional_time";
        private const string IdPropertyName = "id";
        private const string TextPropertyName = "text";
        private const string FromPropertyName = "from";
        private const string CreatedOnPropertyName = "createdon";
        private const string ModifiedOnPropertyName = "modifiedon";

        private DateTime mCreatedOn;
        private DateTime mModifiedOn;

        /// <summary>
        /// Assigns through the properties, so dates passed here are normalized exactly as later
        /// assignments are.
        /// </summary>
        protected NestedNoteRecordBase(string id, string text, string from, DateTime createdOn, DateTime modifiedOn)
        {
            Id = id;
            Text = text;
            From = from;
            CreatedOn = createdOn;
            ModifiedOn = modifiedOn;
        }

        [Text(Name = IdPropertyName, Store = true, Analyzer = StandardAnalyzer)]
        public string Id { get; set; }

        [Text(Name = TextPropertyName, Store = true, Analyzer = StandardAnalyzer)]
        public string Text { get; set; }

        [Text(Name = FromPropertyName, Store = true, Analyzer = StandardAnalyzer)]
        public string From { get; set; }

        [Date(Format = EsDateTimeFormat, Name = CreatedOnPropertyName, Store = true)]
        public DateTime CreatedOn
        {
            get { return mCreatedOn; }
            // ToUniversalTime treats Unspecified values as local time and leaves Utc values
            // unchanged. The result then passes through TruncateMillisecondsToThreeDigits before
            // it is stored; ModifiedOn works the same way.
            set { mCreatedOn = value.ToUniversalTime().TruncateMillisecondsToThreeDigits(); }
        }

        [Date(Format = EsDateTimeFormat, Name = ModifiedOnPropertyName, Store = true)]
        public DateTime ModifiedOn
        {
            get { return mModifiedOn; }
            set { mModifiedOn = value.ToUniversalTime().TruncateMillisecondsToThreeDigits(); }
        }
    }
}
