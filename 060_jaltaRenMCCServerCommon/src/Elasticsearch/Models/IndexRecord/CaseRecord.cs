/*
 * Describes a case as an Elasticsearch document: Nest attributes map each property to a stored
 * index field, and ToRecord hands out the object itself. Date setters pass values through a shared
 * extension before storing them. The State setter stamps DateStateModified when the state truly
 * changes, and also DateClosed when the new state is Closed. One static CaseProperties list, built
 * by reflection, backs both the Properties override and GetProperty, and equality and hashing use
 * only Id.
 */
using Nest;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Models;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    /// <summary>
    /// The document id is read from Id, and the relation name is the same string the constructor
    /// puts in Type.
    /// </summary>
    [ElasticsearchType(RelationName = "caserecord", IdProperty = nameof(Id))]
    public class CaseRecord : RollingRecordBase<CasePropertyName> ,ICaseRecord, IndexableCase
    {
        object IndexableCase.ToRecord() => this;

        /// <summary>
        /// Created once during static initialization and shared by all instances, so the reflection
        /// scan in its constructor runs a single time.
        /// </summary>
        private static readonly CaseProperties mProperties = new CaseProperties();

        /// <summary>
        /// Field names for the nested lists and the state-modified date, kept as constants so the
        /// attributes below and other code in this assembly use the same strings.
        /// </summary>
        internal const string NestedNotesPropertyName = "notes";
        internal const string NestedUserNotesPropertyName = "usernotes";
        internal const string NestedMediaTypesPropertyName = "mediatypes";
        internal const string NestedQueuesPropertyName = "queues";
        internal const string NestedAgentsPropertyName = "agents";
        internal const string DateStateModifiedPropertyName = "datestatemodified";

        private string mState;
        private DateTime? mDateClosed;
        private DateTime? mDateStateModified;
        private DateTime? mNotificationDateTime;
        private DateTime? mDateLastWarned;

        public CaseRecord(string id) : base(id)
        {
            Type = "caserecord";
        }

        [Date(Format = mEsDateTimeFormat, Name = "dateclosed", Store = true)]
        public DateTime? DateClosed
        {
            get { return mDateClosed; }
            // Every assignment, including the ones from the State setter, goes through
            // ToUtcMillisecondsTruncatedToThreeDigits, so the getter returns that extension's
            // result rather than the raw input; the other date properties work the same way.
            set { mDateClosed = value.ToUtcMillisecondsTruncatedToThreeDigits(); }
        }

        [Date(Format = mEsDateTimeFormat, Name = DateStateModifiedPropertyName, Store = true)]
        public DateTime? DateStateModified
        {
            get { return mDateStateModified; }
            set { mDateStateModified = value.ToUtcMillisecondsTruncatedToThreeDigits(); }
        }

        [Text(Name = "state", Store = true)]
        public string State
        {
            get { return mState; }
            set
            {
                // A change is detected only when both the old and the new state are non-null, so
                // the first assignment on a new instance, or clearing the state to null, stamps no
                // dates.
                if (mState != null && value != null)
                {
                    // The comparison ignores case: going from Open to OPEN is no change, while
                    // Open to closed stamps DateStateModified and, matching Closed
                    // case-insensitively, DateClosed as well.
                    if (!mState.Equals(value, StringComparison.OrdinalIgnoreCase))
                    {
                        // state has changed, capture date state modified
                        DateStateModified = DateTime.UtcNow;

                        // but .. if it is closed, we should also capture the date closed for historical purposes
                        if (value.Equals(CaseState.Closed.ToString(), StringComparison.OrdinalIgnoreCase))
                        {
                            // Set only on a transition into Closed, so a later reopen leaves it
                            // untouched. It uses a separate UtcNow call, so it can differ slightly
                            // from DateStateModified.
                            DateClosed = DateTime.UtcNow;
                        }
                    }
                }

                // Stored only after the comparison above, because that comparison needs the
                // previous value; assigning first would make every change look like none.
                mState = value;
            }
        }

        [Boolean(Name = "wasreopened", Store = true)]
        public bool? WasReopened { get; set; }

        [Text(Name = "subject", Store = true)]
        public string Subject { get; set; }

        [Text(Name = "lastmediatype", Store = true)]
        public string LastMediaType { get; set; }

        /// <summary>The folder a case lies in; a closed or resolved case moves to History.</summary>
        [Keyword(Name = "currentfolder", Store = true)]
        public jaltaRen.Storage.Common.Models.FolderNames? CurrentFolder { get; set; }

        [Text(Name = "lastqueuename", Store = true)]
        public string LastQueueName { get; set; }

        /// <summary>
        /// Keyword fields such as this one are indexed whole, for exact matches, while the Text
        /// fields beside them are analyzed into terms.
        /// </summary>
        [Keyword(Name = "lastqueueid", Store = true)]
        public Guid? LastQueueId { get; set; }

        [Text(Name = "lastqueuereporting", Store = true)]
        public string LastQueueReporting { get; set; }

        [Text(Name = "lastagentname", Store = true)]
        public string LastAgentName { get; set; }

        [Keyword(Name = "lastagentid", Store = true)]
        public Guid? LastAgentId { get; set; }

        [Text(Name = "lastagentreporting", Store = true)]
        public string LastAgentReporting { get; set; }

        [Keyword(Name = "agentidtonotify", Store = true)]
        public Guid? AgentIdToNotify { get; set; }

        [Date(Format = mEsDateTimeFormat, Name = "notificationdatetime", Store = true)]
        public DateTime? NotificationDateTime
        {
            get { return mNotificationDateTime; }
            set { mNotificationDateTime = value.ToUtcMillisecondsTruncatedToThreeDigits(); }
        }

        [Number(Name = "likes", Store = true)]
        public int? Likes { get; set; }

        [Number(Name = "reuses", Store = true)]
        public int? Reuses { get; set; }

        [Boolean(Name = "suggestable", Store = true)]
        public bool? Suggestable { get; set; }

        [Text(Name = "lastwarningreason", Store = true)]
        public string LastWarningReason { get; set; }

        [Date(Format = mEsDateTimeFormat, Name = "datelastwarned", Store = true)]
        public DateTime? DateLastWarned
        {
            get { return mDateLastWarned; }
            set { mDateLastWarned = value.ToUtcMillisecondsTruncatedToThreeDigits(); }
        }

        [Text(Name = "lastwarnedby", Store = true)]
        public string LastWarnedBy { get; set; }

        [Text(Name = "globalreplytemplateid", Store = true)]
        public string GlobalReplyTemplateId { get; set; }

        #region Properties of nested objects

        /// <summary>
        /// A nested mapping indexes each list element as its own hidden document, so a query can
        /// require several fields to match within the same element.
        /// </summary>
        [Nested(Name = NestedNotesPropertyName, Store = true)]
        public List<NestedNoteRecord> Notes { get; set; }

        [Nested(Name = NestedUserNotesPropertyName, Store = true)]
        public List<NestedUserNoteRecord> UserNotes { get; set; }

        [Nested(Name = NestedMediaTypesPropertyName, Store = true)]
        public List<NestedMediaTypeRecord> MediaTypes { get; set; }

        [Nested(Name = NestedQueuesPropertyName, Store = true)]
        public List<NestedQueueRecord> Queues { get; set; }

        [Nested(Name = NestedAgentsPropertyName, Store = true)]
        public List<NestedAgentRecord> Agents { get; set; }

        #endregion

        protected override IIndexRecordProperties Properties
        {
            get { return mProperties; }
        }

        /// <summary>
        /// Two records are equal when the other object is a CaseRecord with an equal Id; all other
        /// fields are ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            var compareTo = obj as CaseRecord;

            return compareTo != null && Id.Equals(compareTo.Id);
        }

        /// <summary>
        /// Hashes only Id to stay consistent with Equals, so records with the same Id act as one
        /// key in sets and dictionaries.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Finds the property for a name through IsPropertyName; returns null when none matches and
        /// throws InvalidOperationException when more than one does.
        /// </summary>
        internal static PropertyInfo GetProperty(CasePropertyName propertyName)
        {
            return mProperties.SingleOrDefault(p => p.IsPropertyName(propertyName));
        }
    }
}
