/*
 * Holds BusinessSchedule entities in a collection built on the generic EntityCollection base,
 * either empty or filled from a data reader through the internal Get factory. It gives the base
 * the schedule table name and a site-association filter from a shared helper.
 */
using System.Data;
using System;
using System.Data.SqlClient;

using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects
{
	/// <summary>
	/// Summary description for BusinessScheduleCollection.
	/// </summary>
	[System.Serializable()] 
	public class BusinessScheduleCollection : EntityCollection<BusinessScheduleCollection, BusinessSchedule>
	{		
		/// <summary>
		/// Used by the Child Factory Method.
		/// </summary>
		internal static BusinessScheduleCollection Get(System.Data.IDataReader aDataReader)
		{
			// The reader constructor is private, so code outside the class reaches it only through
			// this method.
			return new BusinessScheduleCollection(aDataReader);
		}
 
		public BusinessScheduleCollection()
		{ 
		}

		private BusinessScheduleCollection(System.Data.IDataReader aDataReader) : base(aDataReader)
		{
		}

        protected override string TableName
        {
            // Reads the table name from the entity type, so the collection and its entity name the
            // same table.
            get { return Entity<BusinessSchedule>.TableName; }
        }

        protected override BusinessScheduleCollection WhereAssociatedToSite()
        {
            return Helper.WhereStandardAssociatedToSiteClause(this);
        }
	}
}
