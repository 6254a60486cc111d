/*
 * Holds a list of QueueGroupMember entities. It can be created empty or filled from an IDataReader
 * through the internal Get factory, and it reports the table name registered on the entity base
 * type.
 */
using System;
using System.Data;
using Csla;
using Csla.Serialization;
using Csla.Validation;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.MediaEntities
{
    [Serializable]
    public class QueueGroupMemberCollection : EntityCollection<QueueGroupMemberCollection, QueueGroupMember>
    {
        public QueueGroupMemberCollection() { }

        /// <summary>
        /// Private, so a reader-backed collection can only be created through Get.
        /// </summary>
        private QueueGroupMemberCollection(IDataReader aDataReader) : base(aDataReader) { }

        internal static QueueGroupMemberCollection Get(IDataReader aDataReader)
        {
            return new QueueGroupMemberCollection(aDataReader);
        }

        protected override string TableName
        {
            get { return Entity<QueueGroupMember>.TableName; }
        }
    }
}
