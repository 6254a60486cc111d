/*
 * Holds a list of subscriber–extension link entities, built from an IDataReader through Get, and
 * reports the entity's table name to its base collection.
 */
using System;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using Csla;
using Csla.Reflection;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    [Serializable]
    public class SubscriberExtensionMemberCollection : EntityCollection<SubscriberExtensionMemberCollection, SubscriberExtensionMember>
    {
        public SubscriberExtensionMemberCollection()
        {

        }

        private SubscriberExtensionMemberCollection(IDataReader aDataReader) : base(aDataReader) { }

        /// <summary>
        /// The reader constructor is private, so reader-based loading goes through this factory.
        /// </summary>
        internal static SubscriberExtensionMemberCollection Get(IDataReader aDataReader)
        {
            return new SubscriberExtensionMemberCollection(aDataReader);
        }

        /// <summary>
        /// Reads Entity&lt;SubscriberExtensionMember&gt;.TableName so the name is kept only on the
        /// entity.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return Entity<SubscriberExtensionMember>.TableName;
            }
        }


        
    }
}
