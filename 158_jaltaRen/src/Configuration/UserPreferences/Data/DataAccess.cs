/*
 * Provides data access for user preferences. update builds its own stored-procedure command on a
 * new connection, opens it, runs it and closes it. Delete and the get calls go through the base
 * class using the names getStoredProc returns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using jaltaRen.Configuration.Data;

namespace jaltaRen.Configuration.UserPreferences.Data
{
	public class DataAccess : BaseDeviceData
	{
		private string m_ConnectionString;
		#region "Constructors"
		public DataAccess(string sConnectionString) : base(sConnectionString)
		{
			m_ConnectionString = sConnectionString;
		}
		#endregion

		#region "Update"
		public void update(Guid iUserKey, Lookup.Languages eLanguage, int ItemsToList, bool HammerEmployeeAssociations)
		{
			// The command gets a new SqlConnection from the saved string rather than sharing the
			// base class connection.
			SqlCommand objCommand = new SqlCommand("legacy_proc_Config_UpdateUserPreferences", new SqlConnection(m_ConnectionString));
			objCommand.CommandType = System.Data.CommandType.StoredProcedure;
			objCommand.Parameters.Add("@User", System.Data.SqlDbType.UniqueIdentifier).Value = iUserKey;
			// The enum value is sent as its underlying integer.
			objCommand.Parameters.Add("@Language", System.Data.SqlDbType.Int).Value = eLanguage;
			// With no type given, the parameter type is inferred from the int value.
			objCommand.Parameters.Add("@ItemsToList", ItemsToList);
			// Convert.ToInt32 on a bool gives 1 or 0, so the procedure receives 1 for true and 0
			// for false; System.Math.Abs leaves both unchanged.
			objCommand.Parameters.Add("@HammerEmployeeAssociations", System.Math.Abs(Convert.ToInt32(HammerEmployeeAssociations)));
			try
			{
				objCommand.Connection.Open();
				objCommand.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				// The finally block closes the connection whether the procedure succeeds or fails.
				// It skips Close when the connection is already closed.
				if (objCommand.Connection.State != ConnectionState.Closed)
				{
					objCommand.Connection.Close();
				}
			}

			objCommand = null;
		}
		#endregion

		#region "getStoredProc"
		/// <summary>
		/// getAll and getIndividual map to the same procedure. Update and any other value give
		/// null, which is why update names its procedure itself.
		/// </summary>
		protected override string getStoredProc(BaseDeviceData.enuStoredProcName vintStoredProc)
		{
			string functionReturnValue = null;

			switch (vintStoredProc)
			{
				case BaseDeviceData.enuStoredProcName.Delete:
					functionReturnValue = "proc_Config_Employee_Attributes_Preferences_Delete";
					break;
				case BaseDeviceData.enuStoredProcName.getAll:
					functionReturnValue = "proc_Config_Employee_Attributes_Preferences_Get";
					break;
				case BaseDeviceData.enuStoredProcName.getIndividual:
					functionReturnValue = "proc_Config_Employee_Attributes_Preferences_Get";
					break;
			}

			return functionReturnValue;
		}
		#endregion

	}
}
