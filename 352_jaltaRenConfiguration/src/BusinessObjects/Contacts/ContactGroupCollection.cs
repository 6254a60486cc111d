/*
 * Holds ContactGroup entities, created empty or from a data reader through Get, with table name
 * and site filtering taken from the entity type and shared helpers.
 */
using System;
using System.Data;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;

namespace jaltaRen.Configuration.BusinessObjects.Contacts
{
	[Serializable]
	public class ContactGroupCollection : EntityCollection<ContactGroupCollection, ContactGroup>
	{
		internal static ContactGroupCollection Get(IDataReader aDataReader)
		{
			return new ContactGroupCollection(aDataReader);
		}

		public ContactGroupCollection() : base() { }

		private ContactGroupCollection(IDataReader aDataReader) : base(aDataReader) { }

		/// <summary>
		/// Reuses the entity's table name so the collection queries the same table as ContactGroup.
		/// </summary>
		protected override String TableName { get { return Entity<ContactGroup>.TableName; } }

		/// <summary>
		/// Applies the standard site clause from Helper to this collection.
		/// </summary>
		protected override ContactGroupCollection WhereAssociatedToSite()
		{
			return Helper.WhereStandardAssociatedToSiteClause(this);
		}

	}
}
