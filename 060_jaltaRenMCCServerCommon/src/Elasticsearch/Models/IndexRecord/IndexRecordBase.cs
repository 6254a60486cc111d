/*
 * Provides the base classes for indexed records. The non-generic class holds the fields every
 * record shares: id, type, site key and the created and modified dates, which are normalized by an
 * extension when set. The generic class adds access to properties by enum name through reflection.
 * Each subclass supplies its Properties collection, GetProperty finds the one PropertyInfo that
 * matches a name, and SetPropertyValues parses strings to the property's type and stamps
 * DateModified once anything changes. ClearProperties follows the same path with null values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Nest;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public abstract class IndexRecordBase : IIndexRecord
    {
        #region Constructors

        protected IndexRecordBase(string id)
        {
            Id = id;
        }

        #endregion

        #region Protected Members

        /// <summary>
        /// The Date mapping attributes use this format name here and in the media records.
        /// </summary>
        protected const string mEsDateTimeFormat = "date_optional_time";

        #endregion

        #region Private Members

        private DateTime? mDateCreated;
        private DateTime? mDateModified;

        #endregion
        #region IIndexRecord Members

        /* Note: DO NOT FORGET TO ADD THE PROPERTY TO THE MAPPING IN ElasticsearchContext.CreateIndices!!! */

        [Keyword(Name = "id", Store = true)]
        public string Id { get; set; }

        [Keyword(Name = "type", Store = true)]
        public string Type { get; set; }

        [Keyword(Name = "sitekey", Store = true)]
        public Guid? SiteKey { get; set; }

        [Date(Format = mEsDateTimeFormat, Name = "datecreated", Store = true)]
        public DateTime? DateCreated
        {
            get { return mDateCreated; }
            // The getter returns the value as the extension normalized it, which may differ from
            // the value assigned.
            set { mDateCreated = value.ToUtcMillisecondsTruncatedToThreeDigits(); }
        }

        [Date(Format = mEsDateTimeFormat, Name = "datemodified", Store = true)]
        public DateTime? DateModified
        {
            get { return mDateModified; }
            set { mDateModified = value.ToUtcMillisecondsTruncatedToThreeDigits(); }
        }

        #endregion

        internal void SetDateCreatedToNow()
        {
            // Assigning through the property applies the same normalization as any other
            // assignment.
            DateCreated = DateTime.UtcNow;
        }

        internal void SetDateModifiedToNow()
        {
            DateModified = DateTime.UtcNow;
        }
    }

    /// <summary>
    /// The constraint limits TPropertyName to value types such as enums, so each record type is
    /// keyed by its own name set.
    /// </summary>
    public abstract class IndexRecordBase<TPropertyName> : IndexRecordBase where TPropertyName : struct, IConvertible
    {
        #region Constructors

        protected IndexRecordBase(string id)
            : base(id)
        {
        }

        #endregion

        /// <summary>
        /// Each concrete record returns one static instance here, so the lookup is shared across
        /// all its records.
        /// </summary>
        protected abstract IIndexRecordProperties Properties { get; }

        public void SetPropertyValues(IEnumerable<KeyValuePair<TPropertyName, string>> propertyValuePairs)
        {
            // Counts only the names that were found, so DateModified is stamped only when at least
            // one property was actually set.
            var numPropertyUpdated = 0;
            foreach (var propertyValuePair in propertyValuePairs)
            {
                var propertyInfo = GetProperty(propertyValuePair.Key);
                if (propertyInfo == null)
                {
                    // An unknown name is logged as a warning and skipped, and the rest of the
                    // batch still applies.
                    Logger.Log(this, Level.Warning, "Cannot find {0} {1} in {2}", typeof (TPropertyName).Name, propertyValuePair.Key, GetType().Name);
                    continue;
                }

                var true_value = propertyInfo.ParseToPropertyType(propertyValuePair.Value);
                propertyInfo.SetValue(this, true_value);

                ++numPropertyUpdated;
            }

            // With three pairs of which one is unknown, two values are set and DateModified
            // becomes now. Empty input, or input where every name is unknown, leaves DateModified
            // unchanged.
            if (numPropertyUpdated > 0) SetDateModifiedToNow();
        }

        public object GetPropertyValue(TPropertyName propertyName)
        {
            var propertyInfo = GetProperty(propertyName);
            // Returns null both for an unknown name and for a property that holds null.
            return propertyInfo?.GetValue(this);
        }

        public void SetPropertyValue(TPropertyName propertyName, object value)
        {
            var propertyInfo = GetProperty(propertyName);
            // The value is assigned as given, not parsed. An unknown name yields a null
            // PropertyInfo, so this call throws NullReferenceException.
            propertyInfo.SetValue(this, value);
        }

        internal void ClearProperties(IEnumerable<TPropertyName> propertyNames)
        {
            // Each name is paired with a null string, so clearing takes the same parse-and-set
            // path and counts as a modification.
            var propertyValuePairs = propertyNames.Select(p => new KeyValuePair<TPropertyName, string>(p, null));
            SetPropertyValues(propertyValuePairs);
        }

        private PropertyInfo GetProperty(TPropertyName propertyName)
        {
            // SingleOrDefault throws InvalidOperationException if two properties match the same
            // name.
            return Properties.SingleOrDefault(p => p.IsPropertyName(propertyName));
        }
    }
}
