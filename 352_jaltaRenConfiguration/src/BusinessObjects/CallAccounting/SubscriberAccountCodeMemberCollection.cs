/*
 * Holds a list of subscriber–account-code link entities, built from an IDataReader through the
 * static Get factory, and gives its base the entity's table name.
 */
using System;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using Csla;
using Csla.Reflection;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    [Serializable]
    public class SubscriberAccountCodeMemberCollection : EntityCollection<SubscriberAccountCodeMemberCollection, SubscriberAccountCodeMember>
    {
        public SubscriberAccountCodeMemberCollection()
        {

        }

        private SubscriberAccountCodeMemberCollection(IDataReader aDataReader) : base(aDataReader) { }

        /// <summary>
        /// The reader constructor is private, so Get is the way to load from a reader.
        /// </summary>
        internal static SubscriberAccountCodeMemberCollection Get(IDataReader aDataReader)
        {
            return new SubscriberAccountCodeMemberCollection(aDataReader);
        }

        /// <summary>
        /// Reuses Entity&lt;SubscriberAccountCodeMember&gt;.TableName so the table name is defined
        /// only on the entity.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return Entity<SubscriberAccountCodeMember>.TableName;
            }
        }


        
    }
}
