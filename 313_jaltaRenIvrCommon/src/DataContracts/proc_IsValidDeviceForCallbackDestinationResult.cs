/*
 * A result row for a stored procedure, mapped by LINQ to SQL. Its single unnamed Int column is
 * stored in _Column1 and exposed as Column1, which is also a data member. Warning 1591 is
 * suppressed around the type.
 */
#pragma warning disable 1591

namespace jaltaRen.Ivr.Common.DataContracts
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Runtime.Serialization.DataContractAttribute()]
	public partial class proc_IsValidDeviceForCallbackDestinationResult
	{
		
		private System.Nullable<int> _Column1;

		public proc_IsValidDeviceForCallbackDestinationResult()
		{
		}
		
		[global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="", Storage="_Column1", DbType="Int")]
		public System.Nullable<int> Column1
		{
			get
			{
				return this._Column1;
			}
			set
			{
				// Column1 is written only when the value differs; null is allowed because the
				// column is nullable.
				if ((this._Column1 != value))
				{
					this._Column1 = value;
				}
			}
		}
	}

}

#pragma warning restore 1591
