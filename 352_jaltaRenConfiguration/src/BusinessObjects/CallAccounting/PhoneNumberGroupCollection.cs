/*
 * Loads and lists phone number groups. It takes its table name from Entity<PhoneNumberGroup>
 * instead of repeating a literal, so the collection and the group type share one name.
 */
using System; 
using System.Transactions;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using Csla;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
	[Serializable]
	public class PhoneNumberGroupCollection : EntityCollection<PhoneNumberGroupCollection, PhoneNumberGroup>
	{
		#region Constructor
		public PhoneNumberGroupCollection() { }

		internal PhoneNumberGroupCollection(System.Data.IDataReader aDataReader) : base(aDataReader) { }
		
		#endregion

		#region Properties
		
		protected override string TableName
		{
			get { return Entity<PhoneNumberGroup>.TableName; }
		}
		
		#endregion
	}
}
