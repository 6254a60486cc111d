using System;

using jaltaRen.Application.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.WinForms.CustomControls;

namespace jaltaRen.WinForms.Monitors.VisualQ
{
	public class EmployeeLookupViewer : LookupViewer
	{
		#region Methods

		/// <summary>
		/// Returns "FullName [Reporting]", e.g. "Name [42]". The row is found in EmployeeState of
		/// m_dt's DataSet. Null if m_dt is another table, the cell is not a Guid or no row matches.
		/// </summary>
		public override Object GetLookupValue(Object cellValue)
		{
			Object retVal = null;

			// this guy must by tblConfig_EmployeeDataTable, it is set as dataSource
			if(m_dt is ApplicationData.tblConfig_EmployeeDataTable && cellValue != null && cellValue != System.DBNull.Value && cellValue is Guid)
			{
				// it is deliberately hardcoded with ']' to put the caller id for styling and filtering purpose.
				ApplicationData.EmployeeStateRow row = null;
				row = ((ApplicationData)m_dt.DataSet).EmployeeState.FindByPkey((Guid)cellValue);
				if(row != null)
				{
					retVal = String.Format("{0} [{1}]", row.FullName, row.Reporting);
				}
			}

			return retVal;
		}

		#endregion
	}
}
