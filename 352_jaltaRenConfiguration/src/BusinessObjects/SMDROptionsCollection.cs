using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;

using Csla;
using Csla.Data;

using jaltaRen.Framework.Common;
using jaltaRen.Data;

using eSupportCollection = jaltaRen.Configuration.BusinessObjects.SMDROptionsCollection;
using eSupport = jaltaRen.Configuration.BusinessObjects.SMDROptions;

namespace jaltaRen.Configuration.BusinessObjects
{
    #region Business Object for Collection
    /// <summary>
    /// Serializable so CSLA can copy or move the collection by serialization; every child
    /// SMDROptions must be serializable too.
    /// </summary>
    [Serializable()]
    public class SMDROptionsCollection : EntityCollection<eSupportCollection, eSupport>
    {

        #region Constructor

        public SMDROptionsCollection() { }
        #endregion

        #region Constructor with DataReader parameter
        /// <summary>
        /// Private so a reader-filled collection is only made through Get; the base class reads the
        /// rows.
        /// </summary>
        private SMDROptionsCollection(IDataReader aDataReader) : base(aDataReader) { }
        #endregion

        #region Get Records
        /// <summary>
        /// To get all the records from the corresponding entity table of the database
        /// </summary>       
        internal static SMDROptionsCollection Get(IDataReader aDataReader)
        {
            return new SMDROptionsCollection(aDataReader);
        }

        #endregion

        #region Other Overriden Methods

        /// <summary>
        /// This function gives the information about the child entity object of entity collection.
        /// </summary>
        protected override string TableName
        {
            get
            {
                // The table name comes from the child entity type, so the collection and its
                // entries always report the same table.
                return Entity<eSupport>.TableName;
            }
        }
        #endregion

    }
    #endregion

}
