/*
 * A collection of DNDReasonCode entities, built either through the public constructor and then
 * filtered and loaded (as the uniqueness rule does with Where(...).Load()) or from an IDataReader
 * via Get. It reads its table name from the entity, adds Reporting to the mandatory CSV fields,
 * and passes site filtering to a shared helper.
 */
using jaltaRen.Configuration.BusinessObjects.Util;
using System;
using System.Collections.Generic;
using System.Data;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class DNDReasonCodeCollection : EntityCollection<DNDReasonCodeCollection, DNDReasonCode>
    {
        #region Static

        internal static DNDReasonCodeCollection Get( IDataReader aDataReader )
        {
            return new DNDReasonCodeCollection( aDataReader );
        }

        #endregion Static

        #region Constructor

        public DNDReasonCodeCollection()
        {
        }

        private DNDReasonCodeCollection( IDataReader aDataReader ) : base(aDataReader) {}

        #endregion Constructor

        #region Methods
        public override List<Csla.Core.IPropertyInfo> GetMandatoryCSVFields()
        {
            var lRetVal = base.GetMandatoryCSVFields();
            // Appended after the base fields, so an import without a Reporting column does not
            // meet this mandatory-field list.
            lRetVal.Add( DNDReasonCode.Properties.Reporting );
            return lRetVal;
        }

        protected override string TableName
        {
            get { return Entity<DNDReasonCode>.TableName; }
        }

        protected override DNDReasonCodeCollection WhereAssociatedToSite()
        {
            return Helper.WhereStandardAssociatedToSiteClause<DNDReasonCodeCollection, DNDReasonCode>( this );
        }
        #endregion Methods
    }
}
