using System.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.WinForms.CustomControls;

namespace jaltaRen.WinForms.Monitors
{
	/// <summary>
	/// Agent data row mask calculator class.
	/// </summary>
	public class AgentDataRowMaskCalculator : IMaskCalculator<DataRow>
	{
		private const string isSecondaryField = "IsSecondary";
		private const string outOfServiceField = "OutOfService";

		#region IMaskCalculator Methods
		/// <summary>
		/// Determines whether the data row is in a masking condition.
		/// </summary>
		/// <param name="data">The data to evaluate.</param>
		/// <returns><c>true</c> if it is in masking condition; <c>false</c> otherwise</returns>
		public bool IsMasking(DataRow data)
		{
			// Out-of-service is checked first and wins; failover is only consulted when the row is
			// in service.
			bool lIsMasked = IsOutOfService(data);

			if ( !lIsMasked ) 
			{
				lIsMasked = IsInFailover(data);
			}

			return lIsMasked;
		}

		private static bool IsInFailover(DataRow data)
		{
			return GetIsEnabled(data, isSecondaryField);
		}

		private static bool IsOutOfService(DataRow data)
		{
			return GetIsEnabled(data, outOfServiceField);
		}

		private static bool GetIsEnabled(DataRow data, string columnName)
		{
			bool lIsFailover = false;
			// Non-bool values, including DBNull, count as not set; a missing column still throws.
			object lValue = data[columnName];
			if (lValue is bool)
			{
				lIsFailover = (bool)lValue;
			}

			return lIsFailover;
		}

		/// <summary>
		/// Calculates the masking column.
		/// </summary>
		/// <param name="data">A data.</param>
		public string MaskingPropertyName(DataRow data)
		{
			// Falls back to IsSecondary whenever the row is not out of service, even if neither
			// condition holds.
			return IsOutOfService(data) ? outOfServiceField : isSecondaryField;
		}
		#endregion
	}
}
