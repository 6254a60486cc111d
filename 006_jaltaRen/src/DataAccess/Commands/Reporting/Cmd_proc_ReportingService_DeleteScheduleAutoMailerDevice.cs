/*
 * Deletes schedule-to-device links by calling the stored procedure
 * proc_ReportingService_DeleteScheduleAutoMailerDevice. Callers set the connection string and the
 * PIn_ properties, then call Execute. Execute builds a SqlCommand from those values, runs it on a
 * fresh connection, and stores the row count and the procedure's return code for later reads. The
 * static Execute packs all of this into one call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	public class Cmd_proc_ReportingService_DeleteScheduleAutoMailerDevice
	{


		/// <summary>
		/// Stays 0 until a run returns a non-null code; if the instance is reused and a later run
		/// returns none, the earlier value is kept.
		/// </summary>
		protected int _returnValue;


				/// <summary>
				/// Takes its connection string from ConnectionUtilty.GetConnectionString and then
				/// runs the string constructor.
				/// </summary>
				public Cmd_proc_ReportingService_DeleteScheduleAutoMailerDevice()
			: this(ConnectionUtilty.GetConnectionString())
		{
		}

		#region "Parameters"

		protected string _connectionString = String.Empty;
		/// <summary>
		/// Holds -1 until Execute has run, then holds the count that ExecuteNonQuery reports.
		/// </summary>
		protected int _recordsAffected = -1;


		/// <summary>
		/// Each setter turns its flag on, even when it stores a null. This lets Execute send an
		/// explicit null rather than leave the parameter value unassigned.
		/// </summary>
		protected bool _fKReportScheduleSet;
		protected bool _fKDeviceSet;
		protected bool _fKDeviceTypeSet;
		protected bool _fKGuidDeviceSet;


		protected SqlGuid _fKReportSchedule = SqlGuid.Null;
		protected SqlGuid _fKDevice = SqlGuid.Null;
		protected SqlInt32 _fKDeviceType = SqlInt32.Null;
		protected SqlGuid _fKGuidDevice = SqlGuid.Null;

		#endregion

				public Cmd_proc_ReportingService_DeleteScheduleAutoMailerDevice(string connectionString)
		{

			ConnectionString = connectionString;
		}

				public string ConnectionString
		{
			get
			{
				return _connectionString;
			}
			set
			{
				_connectionString = value;
			}
		}


				public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
		}


				public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}


				public SqlGuid PIn_FKReportSchedule
		{
			get
			{
				return _fKReportSchedule;
			}
			set
			{
				_fKReportSchedule = value;
				_fKReportScheduleSet = true;
			}
		}

				public SqlGuid PIn_FKDevice
		{
			get
			{
				return _fKDevice;
			}
			set
			{
				_fKDevice = value;
				_fKDeviceSet = true;
			}
		}

				public SqlInt32 PIn_FKDeviceType
		{
			get
			{
				return _fKDeviceType;
			}
			set
			{
				_fKDeviceType = value;
				_fKDeviceTypeSet = true;
			}
		}

				public SqlGuid PIn_FKGuidDevice
		{
			get
			{
				return _fKGuidDevice;
			}
			set
			{
				_fKGuidDevice = value;
				_fKGuidDeviceSet = true;
			}
		}

				public virtual void Execute()
		{
			System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection db = new System.Data.SqlClient.SqlConnection(ConnectionString);


			try
			{
				cmd.Connection = db;
				cmd.CommandText = "[dbo].[proc_ReportingService_DeleteScheduleAutoMailerDevice]";
				cmd.CommandType = System.Data.CommandType.StoredProcedure;

				System.Data.SqlClient.SqlParameter prmRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmRETURN_VALUE.Direction = ParameterDirection.ReturnValue;


				System.Data.SqlClient.SqlParameter prmFKReportSchedule = cmd.Parameters.Add("@FKReportSchedule", SqlDbType.UniqueIdentifier);
				prmFKReportSchedule.Direction = ParameterDirection.Input;

				// The value is assigned if the setter was called or the value is non-null. Setting
				// SqlGuid.Null gives a true flag, so Value becomes SqlGuid.Null; if the property
				// was never set, Value stays unassigned.
				if (_fKReportScheduleSet || !PIn_FKReportSchedule.IsNull)
				{
					prmFKReportSchedule.Value = PIn_FKReportSchedule;
				}


				System.Data.SqlClient.SqlParameter prmFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				prmFKDevice.Direction = ParameterDirection.Input;

				if (_fKDeviceSet || !PIn_FKDevice.IsNull)
				{
					prmFKDevice.Value = PIn_FKDevice;
				}


				System.Data.SqlClient.SqlParameter prmFKDeviceType = cmd.Parameters.Add("@FKDeviceType", SqlDbType.Int);
				prmFKDeviceType.Direction = ParameterDirection.Input;

				if (_fKDeviceTypeSet || !PIn_FKDeviceType.IsNull)
				{
					prmFKDeviceType.Value = PIn_FKDeviceType;
				}


				System.Data.SqlClient.SqlParameter prmFKGuidDevice = cmd.Parameters.Add("@FKGuidDevice", SqlDbType.UniqueIdentifier);
				prmFKGuidDevice.Direction = ParameterDirection.Input;

				if (_fKGuidDeviceSet || !PIn_FKGuidDevice.IsNull)
				{
					prmFKGuidDevice.Value = PIn_FKGuidDevice;
				}


				// The connection opens only after every parameter is built, so any failure above
				// this line leaves no open connection.
				db.Open();
				_recordsAffected = cmd.ExecuteNonQuery();



				// This check stops the int cast from throwing when the procedure gives no return
				// code.
				if (prmRETURN_VALUE.Value != null && prmRETURN_VALUE.Value != (object)DBNull.Value)
				{
					_returnValue = (int)prmRETURN_VALUE.Value;
				}
			}
			finally
			{
				// The finally block runs on success and on failure, so the connection and command
				// are always released, and any exception still reaches the caller.
				if (db.State == ConnectionState.Open)
				{
					db.Close();
				}
				db.Dispose();
				cmd.Dispose();
			}
		}

		#region "Static Helper Methods"

				/// <summary>
				/// All four arguments go through the setters, so every flag is true and each
				/// parameter gets a value, including nulls.
				/// </summary>
				public static void Execute(string connectionString,
									 SqlGuid fKReportSchedule,
									 SqlGuid fKDevice,
									 SqlInt32 fKDeviceType,
									 SqlGuid fKGuidDevice)
		{
			Cmd_proc_ReportingService_DeleteScheduleAutoMailerDevice cmd = new Cmd_proc_ReportingService_DeleteScheduleAutoMailerDevice();
			// Replaces the connection string that the default constructor fetched.
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKReportSchedule = fKReportSchedule;
			cmd.PIn_FKDevice = fKDevice;
			cmd.PIn_FKDeviceType = fKDeviceType;
			cmd.PIn_FKGuidDevice = fKGuidDevice;
			cmd.Execute();
		}
		#endregion

	}
}
