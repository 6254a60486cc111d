/*
 * Adds the fields shared by media records on top of the rolling record's nested contacts and
 * directory: routing state, addressing, ring attempts, queue and agent details, timestamps and a
 * variables object. Every date setter normalizes its value through the same extension as the base
 * dates. Setting DateReceived also writes LongDateReceived, a formatted text copy, so both can be
 * searched.
 */
using System;
using System.Collections.Generic;
using Nest;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public abstract class MediaRecordBase<TPropertyName> : RollingRecordBase<TPropertyName>, IMediaRecordBase
        where TPropertyName : struct, IConvertible
    {
        #region Constructors

        protected MediaRecordBase(string id)
            : base(id)
        {
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Each backing field holds the normalized value that its property's getter returns.
        /// </summary>
        private DateTime? mLastAgentActionDate;
        private DateTime? mDateReceived;
        private DateTime? mDateAnswered;
        private DateTime? mDateCompleted;
        /// <summary>
        /// The attribute on Variables and other code share this constant as the field name.
        /// </summary>
        internal const string VariablesPropertyName = "variables";

        #endregion

        #region IMediaRecordBase Members

        /* Note: DO NOT FORGET TO ADD THE PROPERTY TO THE MAPPING IN ElasticsearchContext.CreateIndices!!! */

        [Text(Name = "media", Store = true, Fielddata = true)]
        public string Media { get; set; }

        /// <summary>
        /// With Fielddata = true, Elasticsearch can sort and aggregate on these text fields, not
        /// only search them.
        /// </summary>
        [Text(Name = "folder", Store = true, Fielddata = true)]
        public string Folder { get; set; }

        [Text(Name = "handlingstate", Store = true, Fielddata = true)]
        public string HandlingState { get; set; }

        [Text(Name = "case", Store = true, Fielddata = true)]
        public string Case { get; set; }

        [Text(Name = "ticket", Store = true, Fielddata = true)]
        public string Ticket { get; set; }

        [Text(Name = "subject", Store = true, Fielddata = true)]
        public string Subject { get; set; }

        [Text(Name = "to", Store = true, Fielddata = true)]
        public string To { get; set; }

        [Text(Name = "tonames", Store = true, Fielddata = true)]
        public string ToNames { get; set; }

        [Text(Name = "from", Store = true, Fielddata = true)]
        public string From { get; set; }

        [Text(Name = "fromname", Store = true, Fielddata = true)]
        public string FromName { get; set; }

        /// <summary>
        /// Nullable, so an unset count is left out rather than stored as zero.
        /// </summary>
        [Number(Name = "ringattempts", Store = true)]
        public int? RingAttempts { get; set; }

        [Text(Name = "failedroutereason", Store = true, Fielddata = true)]
        public string FailedRouteReason { get; set; }

        [Date(Format = mEsDateTimeFormat, Name = "datereceived", Store = true)]
        public DateTime? DateReceived
        {
            get { return mDateReceived; }
            set
            {
                // The value is normalized first, so LongDateReceived is derived from the stored
                // value, not the raw input.
                mDateReceived = value.ToUtcMillisecondsTruncatedToThreeDigits();

                // Assigning null clears DateReceived but leaves LongDateReceived at its previous
                // text.
                if (mDateReceived.HasValue)
                {
                    // The conversion to the server's local time before formatting means the text
                    // depends on the machine's time zone.
                    LongDateReceived = Util.FormatDate(mDateReceived.Value.ToLocalTime());
                }
            }
        }

        /// <summary>
        /// The public setter allows this field to be written directly, but the next DateReceived
        /// assignment overwrites it.
        /// </summary>
        [Text(Name = "longdatereceived", Store = true, Fielddata = true)]
        public string LongDateReceived { get; set; }

        [Date(Format = mEsDateTimeFormat, Name = "dateanswered", Store = true)]
        public DateTime? DateAnswered
        {
            get { return mDateAnswered; }
            set { mDateAnswered = value.ToUtcMillisecondsTruncatedToThreeDigits(); }
        }

        [Date(Format = mEsDateTimeFormat, Name = "datecompleted", Store = true)]
        public DateTime? DateCompleted
        {
            get { return mDateCompleted; }
            set { mDateCompleted = value.ToUtcMillisecondsTruncatedToThreeDigits(); }
        }

        [Text(Name = "temporary", Store = true)]
        public string Temporary { get; set; }

        /// <summary>
        /// The Guid ids here and below are mapped as keywords, so they are matched exactly rather
        /// than analyzed.
        /// </summary>
        [Keyword(Name = "lastqueueid", Store = true)]
        public Guid? LastQueueId { get; set; }

        [Text(Name = "lastqueuereporting", Store = true, Fielddata = true)]
        public string LastQueueReporting { get; set; }

        [Text(Name = "lastqueuename", Store = true, Fielddata = true)]
        public string LastQueueName { get; set; }

        [Keyword(Name = "lastagentid", Store = true)]
        public Guid? LastAgentId { get; set; }

        [Text(Name = "lastagentreporting", Store = true, Fielddata = true)]
        public string LastAgentReporting { get; set; }

        [Text(Name = "lastagentaction", Store = true, Fielddata = true)]
        public string LastAgentAction { get; set; }

        [Date(Name = "lastagentactiondate", Store = true, Format = mEsDateTimeFormat)]
        public DateTime? LastAgentActionDate
        {
            get { return mLastAgentActionDate; }
            set { mLastAgentActionDate = value.ToUtcMillisecondsTruncatedToThreeDigits(); }
        }

        [Keyword(Name = "handlingemployeeid", Store = true)]
        public Guid? HandlingEmployeeId { get; set; }

        [Text(Name = "lastemployeename", Store = true, Fielddata = true)]
        public string LastEmployeeName { get; set; }

        /// <summary>
        /// Keys converted from strings are lowercased, so variable names match whatever their
        /// casing.
        /// </summary>
        [Object(Name = VariablesPropertyName, Store = true)]
        public Dictionary<ImplicitlyLowerCasedKey, object> Variables { get; set; }

        #endregion
    }
}
