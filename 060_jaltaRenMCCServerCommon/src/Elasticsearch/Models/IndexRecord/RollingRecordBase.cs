/*
 * Adds nested contact and directory lists between the base record and the media records. The
 * constants give the field names that the mapping attributes use.
 */
using System;
using System.Collections.Generic;
using Nest;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord
{
    public abstract class RollingRecordBase<TPropertyName> : IndexRecordBase<TPropertyName> 
        where TPropertyName : struct, IConvertible
    {
        #region Constructors

        protected RollingRecordBase(string id)
            : base(id)
        {
        }

        #endregion

        #region Private Members

        internal const string NestedContactsPropertyName = "contacts";
        internal const string NestedDirectoryPropertyName = "directory";

        #endregion

        /// <summary>
        /// Each entry is indexed as a nested document, so its fields match together. The list is
        /// null until assigned.
        /// </summary>
        [Nested(Name = NestedContactsPropertyName, Store = true)]
        public List<NestedContactRecord> Contacts  { get; set; }

        [Nested(Name = NestedDirectoryPropertyName, Store = true)]
        public List<NestedDirectoryRecord> Directory { get; set; }
    }
}
