/*
 * Collection of SmsProvider entities that reads from the table name the entity registers. It is
 * built empty for query building, or from a data reader through Get, and it delegates site
 * filtering to a shared helper.
 */
using jaltaRen.Configuration.BusinessObjects.Util;
using System;
using System.Data;
using System.Linq.Expressions;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class SmsProviderCollection : EntityCollection<SmsProviderCollection, SmsProvider>
    {
        #region Constructor

        public SmsProviderCollection()
        {

        }

		private SmsProviderCollection(IDataReader aDataReader) : base(aDataReader) { }
        internal static SmsProviderCollection Get(IDataReader aDataReader) { return new SmsProviderCollection(aDataReader); }

        #endregion

        #region Overrides
        protected override string TableName => Entity<SmsProvider>.TableName;
        /// <summary>
        /// Site filtering uses the same standard clause helper as other entity collections.
        /// </summary>
        protected override SmsProviderCollection WhereAssociatedToSite()
        {
            return Helper.WhereStandardAssociatedToSiteClause<SmsProviderCollection, SmsProvider>(this);
        }
        #endregion
    }
}
