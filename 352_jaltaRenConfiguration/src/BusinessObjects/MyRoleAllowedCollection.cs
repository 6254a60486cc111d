using System;
using jaltaRen.Configuration;

namespace jaltaRen.Configuration.BusinessObjects
{
	/// <summary>
	/// Implements a collection of <see cref="MyRoleAllowed"/>.
	/// </summary>
	[Serializable]
	public class MyRoleAllowedCollection : EntityCollection<MyRoleAllowedCollection, MyRoleAllowed>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MyRoleAllowedCollection"/> class.
		/// </summary>
		public MyRoleAllowedCollection()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MyRoleAllowedCollection"/> class.
		/// </summary>
		/// <param name="aDataReader">The <see cref="System.Data.IDataReader"/> to create the collection from.</param>
		private MyRoleAllowedCollection(System.Data.IDataReader aDataReader) : base(aDataReader)
		{ 
		}

		/// <summary>
		/// Gets a <see cref="MyRoleAllowedCollection"/> object based on a given <see cref="System.Data.IDataReader"/>.
		/// </summary>
		/// <param name="aDataReader">A given <see cref="System.Data.IDataReader"/>.</param>
		/// <returns>A <see cref="MyRoleAllowedCollection"/> object.</returns>
		static internal MyRoleAllowedCollection Get(System.Data.IDataReader aDataReader)
		{
			// Builds the collection straight from the reader's current rows. The reader stays
			// owned by the caller, who must keep it open during this call and dispose it
			// afterwards.
			return new MyRoleAllowedCollection(aDataReader);
		}
        
		/// <summary>
		/// Gets the table name to be used for SmartSql join operations.
		/// </summary>
		/// <value>The table name.</value>
		protected override string TableName
		{
			get
			{
				// Takes the table name from the element entity, so joins target the table of the
				// items rather than a name of the collection's own.
				return Entity<MyRoleAllowed>.TableName;
			}
		}		
	}
}
