/*
 * Calls the stored procedure [dbo].[proc_ReportingService_AddBaseReport] with up to sixteen input
 * values and keeps its integer return code and affected-row count. Each input sits in a SqlTypes
 * field paired with a bool that its PIn_ setter raises, so Execute can tell an input the caller
 * assigned, even to Null, from one never touched. Execute builds a fresh SqlCommand and
 * SqlConnection for each call, binds the parameters in the order the procedure declares them, runs
 * it with ExecuteNonQuery and stores the results for ReturnValue and RecordsAffected. Callers set
 * ConnectionString and the PIn_ properties first and call Execute after; the static Execute
 * overload does all of that in one call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// Wrapper for 'proc_ReportingService_AddBaseReport'. <br/>
	/// <code>
	///  PROCEDURE [dbo].[proc_ReportingService_AddBaseReport](
	///		@Pkey uniqueidentifier = NULL,
	///		@FKReport int = NULL,
	///		@FKSchedule uniqueidentifier = NULL,
	///		@RequestDate datetime = NULL,
	///		@FlatRequestDate datetime = NULL,
	///		@FKUser uniqueidentifier = NULL,
	///		@FKState int = NULL,
	///		@FKOutputLanguage int = NULL,
	///		@DataSetFileName nvarchar(255) = NULL,
	///		@ExcelDistIncludeChart bit = NULL,
	///		@ExcelDistFKMailGroup uniqueidentifier = NULL,
	///		@ExcelDistPrintOut bit = NULL,
	///		@ExcelDistFKPrintState int = NULL,
	///		@ExcelDistFKMailState int = NULL,
	///		@ExcelDistFKMailContact uniqueidentifier = NULL,
	///		@ExcelDistEmailSpecifiedAddress varchar(255) = NULL
	///	)
	/// </code>
	/// </summary>
	public class Cmd_proc_ReportingService_AddBaseReport
	{
		//********************************************************************************
		/// <summary>
		/// Creates a new instance of the Cmd_proc_ReportingService_AddBaseReport class.
		/// </summary>
		public Cmd_proc_ReportingService_AddBaseReport()
			: this(ConnectionUtilty.GetConnectionString()) {}

		#region Private Declarations

		/// <summary>
		/// Stays 0 until an Execute call gets a non-null return code, and the field is never reset,
		/// so a later call whose return code is null or DBNull leaves the previous value in place.
		/// </summary>
		protected int _returnValue;
		protected string _connectionString = string.Empty;
		/// <summary>
		/// -1 means Execute has not completed on this instance, but ExecuteNonQuery can itself
		/// return -1, for example when the procedure turns row counting off with SET NOCOUNT ON, so
		/// -1 alone does not prove the call never ran.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Each input is a nullable SqlTypes value that starts at its type's Null, followed by a
		/// Set flag that only the matching PIn_ setter turns true; every pair below follows the
		/// same pattern.
		/// </summary>
		protected SqlGuid _pkey = SqlGuid.Null;
		/// <summary>
		/// Once true the flag stays true, even if Null is assigned later, because nothing in this
		/// class clears it; reusing an instance therefore carries every earlier assignment into the
		/// next Execute.
		/// </summary>
		protected bool _pkeySet = false;
		protected SqlInt32 _fKReport = SqlInt32.Null;
		protected bool _fKReportSet = false;
		protected SqlGuid _fKSchedule = SqlGuid.Null;
		protected bool _fKScheduleSet = false;
		protected SqlDateTime _requestDate = SqlDateTime.Null;
		protected bool _requestDateSet = false;
		protected SqlDateTime _flatRequestDate = SqlDateTime.Null;
		protected bool _flatRequestDateSet = false;
		protected SqlGuid _fKUser = SqlGuid.Null;
		protected bool _fKUserSet = false;
		protected SqlInt32 _fKState = SqlInt32.Null;
		protected bool _fKStateSet = false;
		protected SqlInt32 _fKOutputLanguage = SqlInt32.Null;
		protected bool _fKOutputLanguageSet = false;
		protected SqlString _dataSetFileName = SqlString.Null;
		protected bool _dataSetFileNameSet = false;
		protected SqlBoolean _excelDistIncludeChart = SqlBoolean.Null;
		protected bool _excelDistIncludeChartSet = false;
		protected SqlGuid _excelDistFKMailGroup = SqlGuid.Null;
		protected bool _excelDistFKMailGroupSet = false;
		protected SqlBoolean _excelDistPrintOut = SqlBoolean.Null;
		protected bool _excelDistPrintOutSet = false;
		protected SqlInt32 _excelDistFKPrintState = SqlInt32.Null;
		protected bool _excelDistFKPrintStateSet = false;
		protected SqlInt32 _excelDistFKMailState = SqlInt32.Null;
		protected bool _excelDistFKMailStateSet = false;
		protected SqlGuid _excelDistFKMailContact = SqlGuid.Null;
		protected bool _excelDistFKMailContactSet = false;
		protected SqlString _excelDistEmailSpecifiedAddress = SqlString.Null;
		protected bool _excelDistEmailSpecifiedAddressSet = false;
		#endregion
		//********************************************************************************
		/// <summary>
		/// Creates a new instance of the Cmd_proc_ReportingService_AddBaseReport class.
		/// </summary>
		public Cmd_proc_ReportingService_AddBaseReport(string connectionString)
		{
			// Goes through the property so Execute later reads the same stored string; nothing is
			// checked here, so an empty or null string only shows up as a problem once Execute
			// tries to open the connection.
			ConnectionString = connectionString;
		}

		//********************************************************************************
		public string ConnectionString
		{
			// Read once per Execute call, when that call creates its SqlConnection.
			set { _connectionString = value; }
			get { return _connectionString; }
		}

		//********************************************************************************
		public int ReturnValue
		{
			get { return _returnValue; }
		}

		//********************************************************************************
		public int RecordsAffected
		{
			// Holds what ExecuteNonQuery returned on the last Execute that got that far, or -1
			// before any such call.
			get { return _recordsAffected; }
		}

		//********************************************************************************
		public SqlGuid PIn_Pkey
		{
			// Assigning SqlGuid.Null still raises the flag, so Execute sends an explicit NULL
			// instead of leaving the parameter unsupplied; every other PIn_ setter behaves the
			// same way.
			set { _pkey = value; _pkeySet = true;}
			get { return _pkey; }
		}
		
		//********************************************************************************
		public SqlInt32 PIn_FKReport
		{
			set { _fKReport = value; _fKReportSet = true;}
			get { return _fKReport; }
		}
		
		//********************************************************************************
		public SqlGuid PIn_FKSchedule
		{
			set { _fKSchedule = value; _fKScheduleSet = true;}
			get { return _fKSchedule; }
		}
		
		//********************************************************************************
		public SqlDateTime PIn_RequestDate
		{
			set { _requestDate = value; _requestDateSet = true;}
			get { return _requestDate; }
		}
		
		//********************************************************************************
		public SqlDateTime PIn_FlatRequestDate
		{
			set { _flatRequestDate = value; _flatRequestDateSet = true;}
			get { return _flatRequestDate; }
		}
		
		//********************************************************************************
		public SqlGuid PIn_FKUser
		{
			set { _fKUser = value; _fKUserSet = true;}
			get { return _fKUser; }
		}
		
		//********************************************************************************
		public SqlInt32 PIn_FKState
		{
			set { _fKState = value; _fKStateSet = true;}
			get { return _fKState; }
		}
		
		//********************************************************************************
		public SqlInt32 PIn_FKOutputLanguage
		{
			set { _fKOutputLanguage = value; _fKOutputLanguageSet = true;}
			get { return _fKOutputLanguage; }
		}
		
		//********************************************************************************
		public SqlString PIn_DataSetFileName
		{
			set { _dataSetFileName = value; _dataSetFileNameSet = true;}
			get { return _dataSetFileName; }
		}
		
		//********************************************************************************
		public SqlBoolean PIn_ExcelDistIncludeChart
		{
			set { _excelDistIncludeChart = value; _excelDistIncludeChartSet = true;}
			get { return _excelDistIncludeChart; }
		}
		
		//********************************************************************************
		public SqlGuid PIn_ExcelDistFKMailGroup
		{
			set { _excelDistFKMailGroup = value; _excelDistFKMailGroupSet = true;}
			get { return _excelDistFKMailGroup; }
		}
		
		//********************************************************************************
		public SqlBoolean PIn_ExcelDistPrintOut
		{
			set { _excelDistPrintOut = value; _excelDistPrintOutSet = true;}
			get { return _excelDistPrintOut; }
		}
		
		//********************************************************************************
		public SqlInt32 PIn_ExcelDistFKPrintState
		{
			set { _excelDistFKPrintState = value; _excelDistFKPrintStateSet = true;}
			get { return _excelDistFKPrintState; }
		}
		
		//********************************************************************************
		public SqlInt32 PIn_ExcelDistFKMailState
		{
			set { _excelDistFKMailState = value; _excelDistFKMailStateSet = true;}
			get { return _excelDistFKMailState; }
		}
		
		//********************************************************************************
		public SqlGuid PIn_ExcelDistFKMailContact
		{
			set { _excelDistFKMailContact = value; _excelDistFKMailContactSet = true;}
			get { return _excelDistFKMailContact; }
		}
		
		//********************************************************************************
		public SqlString PIn_ExcelDistEmailSpecifiedAddress
		{
			// Unlike DataSetFileName this value goes out as non-Unicode VarChar, matching the
			// procedure's varchar(255) declaration.
			set { _excelDistEmailSpecifiedAddress = value; _excelDistEmailSpecifiedAddressSet = true;}
			get { return _excelDistEmailSpecifiedAddress; }
		}
		
		//********************************************************************************
		/// <summary>
		/// Executes the stored procedure.
		/// Sets RecordsAffected property.
		/// </summary>
		public virtual void Execute()
		{
            // Command and connection are local to each call, so the only state shared between
            // Execute calls is the fields that hold inputs and results.
            SqlCommand command = new SqlCommand();
           SqlConnection conn = new SqlConnection(ConnectionString);

			// The finally block below releases both objects whether binding, Open or the procedure
			// throws; the exception still reaches the caller, and the result fields keep their
			// earlier values.
			try
			{
				command.Connection = conn;
				command.CommandText = "[dbo].[proc_ReportingService_AddBaseReport]";
				command.CommandType = CommandType.StoredProcedure;
				
				// Registered with ReturnValue direction so SqlClient fills it with the procedure's
				// RETURN code once the call completes.
				SqlParameter returnParameter = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParameter.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter parameter;
				
				// Each block below adds one input typed to match the procedure signature:
				// UniqueIdentifier for the SqlGuid fields, Int for SqlInt32, DateTime for
				// SqlDateTime and Bit for SqlBoolean.
				parameter = command.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier);
				parameter.Direction = ParameterDirection.Input;
				// The value is attached only if the property was assigned or holds a non-null
				// value; otherwise Value stays null, SqlClient does not send the parameter and the
				// procedure falls back to its declared NULL default. Example: a caller that sets
				// only PIn_FKReport = 5 sends @FKReport = 5 and leaves the other fifteen inputs to
				// their defaults.
				if (_pkeySet || !PIn_Pkey.IsNull)
				{
					parameter.Value = PIn_Pkey;
				}

				parameter = command.Parameters.Add("@FKReport", SqlDbType.Int);
				parameter.Direction = ParameterDirection.Input;
				if (_fKReportSet || !PIn_FKReport.IsNull)
				{
					parameter.Value = PIn_FKReport;
				}

				parameter = command.Parameters.Add("@FKSchedule", SqlDbType.UniqueIdentifier);
				parameter.Direction = ParameterDirection.Input;
				if (_fKScheduleSet || !PIn_FKSchedule.IsNull)
				{
					parameter.Value = PIn_FKSchedule;
				}

				parameter = command.Parameters.Add("@RequestDate", SqlDbType.DateTime);
				parameter.Direction = ParameterDirection.Input;
				if (_requestDateSet || !PIn_RequestDate.IsNull)
				{
					parameter.Value = PIn_RequestDate;
				}

				parameter = command.Parameters.Add("@FlatRequestDate", SqlDbType.DateTime);
				parameter.Direction = ParameterDirection.Input;
				if (_flatRequestDateSet || !PIn_FlatRequestDate.IsNull)
				{
					parameter.Value = PIn_FlatRequestDate;
				}

				parameter = command.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
				parameter.Direction = ParameterDirection.Input;
				if (_fKUserSet || !PIn_FKUser.IsNull)
				{
					parameter.Value = PIn_FKUser;
				}

				parameter = command.Parameters.Add("@FKState", SqlDbType.Int);
				parameter.Direction = ParameterDirection.Input;
				if (_fKStateSet || !PIn_FKState.IsNull)
				{
					parameter.Value = PIn_FKState;
				}

				parameter = command.Parameters.Add("@FKOutputLanguage", SqlDbType.Int);
				parameter.Direction = ParameterDirection.Input;
				if (_fKOutputLanguageSet || !PIn_FKOutputLanguage.IsNull)
				{
					parameter.Value = PIn_FKOutputLanguage;
				}

				parameter = command.Parameters.Add("@DataSetFileName", SqlDbType.NVarChar);
				parameter.Direction = ParameterDirection.Input;
				// Size 255 matches nvarchar(255); a longer DataSetFileName is sent as its first
				// 255 characters rather than rejected.
				parameter.Size = 255;
				if (_dataSetFileNameSet || !PIn_DataSetFileName.IsNull)
				{
					parameter.Value = PIn_DataSetFileName;
				}

				parameter = command.Parameters.Add("@ExcelDistIncludeChart", SqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				if (_excelDistIncludeChartSet || !PIn_ExcelDistIncludeChart.IsNull)
				{
					parameter.Value = PIn_ExcelDistIncludeChart;
				}

				parameter = command.Parameters.Add("@ExcelDistFKMailGroup", SqlDbType.UniqueIdentifier);
				parameter.Direction = ParameterDirection.Input;
				if (_excelDistFKMailGroupSet || !PIn_ExcelDistFKMailGroup.IsNull)
				{
					parameter.Value = PIn_ExcelDistFKMailGroup;
				}

				parameter = command.Parameters.Add("@ExcelDistPrintOut", SqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				if (_excelDistPrintOutSet || !PIn_ExcelDistPrintOut.IsNull)
				{
					parameter.Value = PIn_ExcelDistPrintOut;
				}

				parameter = command.Parameters.Add("@ExcelDistFKPrintState", SqlDbType.Int);
				parameter.Direction = ParameterDirection.Input;
				if (_excelDistFKPrintStateSet || !PIn_ExcelDistFKPrintState.IsNull)
				{
					parameter.Value = PIn_ExcelDistFKPrintState;
				}

				parameter = command.Parameters.Add("@ExcelDistFKMailState", SqlDbType.Int);
				parameter.Direction = ParameterDirection.Input;
				if (_excelDistFKMailStateSet || !PIn_ExcelDistFKMailState.IsNull)
				{
					parameter.Value = PIn_ExcelDistFKMailState;
				}

				parameter = command.Parameters.Add("@ExcelDistFKMailContact", SqlDbType.UniqueIdentifier);
				parameter.Direction = ParameterDirection.Input;
				if (_excelDistFKMailContactSet || !PIn_ExcelDistFKMailContact.IsNull)
				{
					parameter.Value = PIn_ExcelDistFKMailContact;
				}

				parameter = command.Parameters.Add("@ExcelDistEmailSpecifiedAddress", SqlDbType.VarChar);
				parameter.Direction = ParameterDirection.Input;
				// The same 255 limit, here applied to the varchar(255) declaration.
				parameter.Size = 255;
				if (_excelDistEmailSpecifiedAddressSet || !PIn_ExcelDistEmailSpecifiedAddress.IsNull)
				{
					parameter.Value = PIn_ExcelDistEmailSpecifiedAddress;
				}

				// The connection opens only after every parameter is bound, so an exception while
				// building the command never leaves an opened connection behind.
				conn.Open();

				// ExecuteNonQuery runs the procedure without reading rows and returns the
				// affected-row count, which replaces the -1 in _recordsAffected.
				_recordsAffected = command.ExecuteNonQuery();
                // The return code is copied only when SqlClient supplied a real value; the int
                // cast holds because the parameter is declared SqlDbType.Int, so the boxed value
                // is an Int32.
                if(returnParameter.Value != null && returnParameter.Value != System.DBNull.Value)
				    _returnValue = (int)returnParameter.Value;
                

			}
			finally
			{
				// Close is called only on an open connection, so a failed Open skips it; Dispose
				// then runs in every case, first for the connection and then for the command.
				if (conn.State == ConnectionState.Open)
				{
					conn.Close();
				}
				conn.Dispose();
				command.Dispose();
			}
		}
		
		//********************************************************************************
		/// <summary>
		/// Convenience method to execute the stored procedure.
		/// Sets RecordsAffected property.
		/// </summary>
		public static void Execute(
			string connectionString,
			SqlGuid pkey,
			SqlInt32 fKReport,
			SqlGuid fKSchedule,
			SqlDateTime requestDate,
			SqlDateTime flatRequestDate,
			SqlGuid fKUser,
			SqlInt32 fKState,
			SqlInt32 fKOutputLanguage,
			SqlString dataSetFileName,
			SqlBoolean excelDistIncludeChart,
			SqlGuid excelDistFKMailGroup,
			SqlBoolean excelDistPrintOut,
			SqlInt32 excelDistFKPrintState,
			SqlInt32 excelDistFKMailState,
			SqlGuid excelDistFKMailContact,
			SqlString excelDistEmailSpecifiedAddress
		)
		{
			// The parameterless constructor runs first and fetches a default connection string
			// through ConnectionUtilty, which the next line then replaces with the caller's value.
			Cmd_proc_ReportingService_AddBaseReport myDC = new Cmd_proc_ReportingService_AddBaseReport();
			myDC.ConnectionString = connectionString;
			// Every property gets assigned, so all sixteen Set flags become true and all
			// parameters are sent, with any SqlTypes Null argument going out as an explicit NULL
			// rather than an omitted parameter.
			myDC.PIn_Pkey = pkey;
			myDC.PIn_FKReport = fKReport;
			myDC.PIn_FKSchedule = fKSchedule;
			myDC.PIn_RequestDate = requestDate;
			myDC.PIn_FlatRequestDate = flatRequestDate;
			myDC.PIn_FKUser = fKUser;
			myDC.PIn_FKState = fKState;
			myDC.PIn_FKOutputLanguage = fKOutputLanguage;
			myDC.PIn_DataSetFileName = dataSetFileName;
			myDC.PIn_ExcelDistIncludeChart = excelDistIncludeChart;
			myDC.PIn_ExcelDistFKMailGroup = excelDistFKMailGroup;
			myDC.PIn_ExcelDistPrintOut = excelDistPrintOut;
			myDC.PIn_ExcelDistFKPrintState = excelDistFKPrintState;
			myDC.PIn_ExcelDistFKMailState = excelDistFKMailState;
			myDC.PIn_ExcelDistFKMailContact = excelDistFKMailContact;
			myDC.PIn_ExcelDistEmailSpecifiedAddress = excelDistEmailSpecifiedAddress;

			// The instance is discarded after this call, so callers who need ReturnValue or
			// RecordsAffected must create an instance and call its Execute themselves.
			myDC.Execute();
		}
	}
}
