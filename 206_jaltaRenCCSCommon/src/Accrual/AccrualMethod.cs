using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.CCS.Common;


namespace jaltaRen.CCS.Common.Accrual
{
	/// <summary>
	/// The numeric values are explicit, so reordering members does not change stored values.
	/// </summary>
	public enum AccrualMethod
	{
		Weekly					= 0,  //Exact Amount
		BiWeekly				= 1,  //Exact Amount
		Monthly					= 2,  //Exact Amount
		Yearly					= 3   //Exact Amount
	}
}
