/*
 * Runs [dbo].[proc_ReportingService_AddCustomBenefitAndProviderReport] with fourteen optional
 * inputs: a start and end date, seven bit flags named for the days of the week, two queue
 * identifiers, two hour values and a base-report identifier. Every input lives in a SqlTypes field
 * beside a bool that its PIn_ setter raises, and Execute reads those pairs to decide which
 * parameters to attach. Execute opens a connection for that single call, runs the procedure
 * without reading rows and leaves the return code and row count in fields exposed by ReturnValue
 * and RecordsAffected. The connection string and inputs must be set before Execute; the static
 * overload bundles both steps.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// Wrapper for 'proc_ReportingService_AddCustomBenefitAndProviderReport'. <br/>
	/// <code>
	///  PROCEDURE [dbo].[proc_ReportingService_AddCustomBenefitAndProviderReport](
	///		@StartDate datetime = NULL,
	///		@EndDate datetime = NULL,
	///		@IncludeDataForMon bit = NULL,
	///		@IncludeDataForTue bit = NULL,
	///		@IncludeDataForWed bit = NULL,
	///		@IncludeDataForThu bit = NULL,
	///		@IncludeDataForFri bit = NULL,
	///		@IncludeDataForSat bit = NULL,
	///		@IncludeDataForSun bit = NULL,
	///		@FKQueue_Benefit uniqueidentifier = NULL,
	///		@FKQueue_Provider uniqueidentifier = NULL,
	///		@FKInterval_StartHour int = NULL,
	///		@FKInterval_EndHour int = NULL,
	///		@FKBaseReport uniqueidentifier = NULL
	///	)
	/// </code>
	/// </summary>
	public class Cmd_proc_ReportingService_AddCustomBenefitAndProviderReport
	{
		//********************************************************************************
		/// <summary>
		/// Creates a new instance of the Cmd_proc_ReportingService_AddCustomBenefitAndProviderReport class.
		/// </summary>
		public Cmd_proc_ReportingService_AddCustomBenefitAndProviderReport()
			: this(ConnectionUtilty.GetConnectionString()) {}

		#region Private Declarations

		/// <summary>
		/// Zero by default and overwritten only when the procedure hands back a non-null return
		/// code, so after a failed call or one with a null return it still shows the earlier call's
		/// code.
		/// </summary>
		protected int _returnValue;
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Starts at -1, the value RecordsAffected reports until an Execute call reaches
		/// ExecuteNonQuery and gets a result.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Start of the input pairs: each value begins as its SqlTypes Null and its flag as false,
		/// and the flag is what separates an input deliberately set to Null from one never
		/// assigned.
		/// </summary>
		protected SqlDateTime _startDate = SqlDateTime.Null;
		protected bool _startDateSet = false;
		protected SqlDateTime _endDate = SqlDateTime.Null;
		protected bool _endDateSet = false;
		/// <summary>
		/// The seven day flags are bound independently; no combination of them is checked before
		/// the call, so leaving all seven unset simply sends none of them.
		/// </summary>
		protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
		protected bool _includeDataForMonSet = false;
		protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
		protected bool _includeDataForTueSet = false;
		protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
		protected bool _includeDataForWedSet = false;
		protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
		protected bool _includeDataForThuSet = false;
		protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
		protected bool _includeDataForFriSet = false;
		protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
		protected bool _includeDataForSatSet = false;
		protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
		protected bool _includeDataForSunSet = false;
		protected SqlGuid _fKQueue_Benefit = SqlGuid.Null;
		protected bool _fKQueue_BenefitSet = false;
		protected SqlGuid _fKQueue_Provider = SqlGuid.Null;
		protected bool _fKQueue_ProviderSet = false;
		/// <summary>
		/// The two hour inputs are plain ints with no range or ordering check on this side, so a
		/// start of 18 and an end of 6 reach the procedure exactly as given.
		/// </summary>
		protected SqlInt32 _fKInterval_StartHour = SqlInt32.Null;
		protected bool _fKInterval_StartHourSet = false;
		protected SqlInt32 _fKInterval_EndHour = SqlInt32.Null;
		protected bool _fKInterval_EndHourSet = false;
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		protected bool _fKBaseReportSet = false;
		#endregion
		//********************************************************************************
		/// <summary>
		/// Creates a new instance of the Cmd_proc_ReportingService_AddCustomBenefitAndProviderReport class.
		/// </summary>
		public Cmd_proc_ReportingService_AddCustomBenefitAndProviderReport(string connectionString)
		{
			// Any string is accepted here; whether it is usable is only tested when Execute opens
			// the SqlConnection.
			ConnectionString = connectionString;
		}

		//********************************************************************************
		public string ConnectionString
		{
			// Also settable after construction, which is how the static Execute replaces the
			// default string.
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
			// The count comes from ExecuteNonQuery, so it reflects rows the procedure reported as
			// changed, not rows it selected.
			get { return _recordsAffected; }
		}

		//********************************************************************************
		public SqlDateTime PIn_StartDate
		{
			// Setting a property, even to SqlDateTime.Null, marks it as supplied, and the mark
			// cannot be cleared, so an instance reused for another call still sends every input
			// set before.
			set { _startDate = value; _startDateSet = true;}
			get { return _startDate; }
		}
		
		//********************************************************************************
		public SqlDateTime PIn_EndDate
		{
			set { _endDate = value; _endDateSet = true;}
			get { return _endDate; }
		}
		
		//********************************************************************************
		public SqlBoolean PIn_IncludeDataForMon
		{
			set { _includeDataForMon = value; _includeDataForMonSet = true;}
			get { return _includeDataForMon; }
		}
		
		//********************************************************************************
		public SqlBoolean PIn_IncludeDataForTue
		{
			set { _includeDataForTue = value; _includeDataForTueSet = true;}
			get { return _includeDataForTue; }
		}
		
		//********************************************************************************
		public SqlBoolean PIn_IncludeDataForWed
		{
			set { _includeDataForWed = value; _includeDataForWedSet = true;}
			get { return _includeDataForWed; }
		}
		
		//********************************************************************************
		public SqlBoolean PIn_IncludeDataForThu
		{
			set { _includeDataForThu = value; _includeDataForThuSet = true;}
			get { return _includeDataForThu; }
		}
		
		//********************************************************************************
		public SqlBoolean PIn_IncludeDataForFri
		{
			set { _includeDataForFri = value; _includeDataForFriSet = true;}
			get { return _includeDataForFri; }
		}
		
		//********************************************************************************
		public SqlBoolean PIn_IncludeDataForSat
		{
			set { _includeDataForSat = value; _includeDataForSatSet = true;}
			get { return _includeDataForSat; }
		}
		
		//********************************************************************************
		public SqlBoolean PIn_IncludeDataForSun
		{
			set { _includeDataForSun = value; _includeDataForSunSet = true;}
			get { return _includeDataForSun; }
		}
		
		//********************************************************************************
		public SqlGuid PIn_FKQueue_Benefit
		{
			// Assigning SqlGuid.Null sends an explicit NULL, while never assigning it leaves the
			// parameter out of the call entirely.
			set { _fKQueue_Benefit = value; _fKQueue_BenefitSet = true;}
			get { return _fKQueue_Benefit; }
		}
		
		//********************************************************************************
		public SqlGuid PIn_FKQueue_Provider
		{
			set { _fKQueue_Provider = value; _fKQueue_ProviderSet = true;}
			get { return _fKQueue_Provider; }
		}
		
		//********************************************************************************
		public SqlInt32 PIn_FKInterval_StartHour
		{
			set { _fKInterval_StartHour = value; _fKInterval_StartHourSet = true;}
			get { return _fKInterval_StartHour; }
		}
		
		//********************************************************************************
		public SqlInt32 PIn_FKInterval_EndHour
		{
			set { _fKInterval_EndHour = value; _fKInterval_EndHourSet = true;}
			get { return _fKInterval_EndHour; }
		}
		
		//********************************************************************************
		public SqlGuid PIn_FKBaseReport
		{
			set { _fKBaseReport = value; _fKBaseReportSet = true;}
			get { return _fKBaseReport; }
		}
		
		//********************************************************************************
		/// <summary>
		/// Executes the stored procedure.
		/// Sets RecordsAffected property.
		/// </summary>
		public virtual void Execute()
		{
            // Both ADO.NET objects are created per call and released in the finally block, so an
            // instance holds no open connection between calls.
            SqlCommand command = new SqlCommand();
           SqlConnection conn = new SqlConnection(ConnectionString);

			try
			{
				command.Connection = conn;
				command.CommandText = "[dbo].[proc_ReportingService_AddCustomBenefitAndProviderReport]";
				command.CommandType = CommandType.StoredProcedure;
				
				// The procedure's RETURN code arrives through this ReturnValue-direction
				// parameter, which is filled in once ExecuteNonQuery returns.
				SqlParameter returnParameter = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParameter.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter parameter;
				
				// Parameter names and SqlDbType values mirror the signature in the class summary:
				// DateTime carries the SqlDateTime fields, Bit the SqlBoolean flags,
				// UniqueIdentifier the SqlGuid keys and Int the hour values.
				parameter = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
				parameter.Direction = ParameterDirection.Input;
				// Value is set when the flag is raised or the field holds a value. Worked case:
				// setting only PIn_StartDate and PIn_EndDate binds @StartDate and @EndDate, while
				// the other twelve parameters keep a null Value, are left out by SqlClient and
				// take the procedure's NULL defaults.
				if (_startDateSet || !PIn_StartDate.IsNull)
				{
					parameter.Value = PIn_StartDate;
				}

				parameter = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
				parameter.Direction = ParameterDirection.Input;
				if (_endDateSet || !PIn_EndDate.IsNull)
				{
					parameter.Value = PIn_EndDate;
				}

				// A SqlBoolean true or false goes out as bit 1 or 0, and SqlBoolean.Null assigned
				// through the property goes out as NULL.
				parameter = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)
				{
					parameter.Value = PIn_IncludeDataForMon;
				}

				parameter = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)
				{
					parameter.Value = PIn_IncludeDataForTue;
				}

				parameter = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)
				{
					parameter.Value = PIn_IncludeDataForWed;
				}

				parameter = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)
				{
					parameter.Value = PIn_IncludeDataForThu;
				}

				parameter = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)
				{
					parameter.Value = PIn_IncludeDataForFri;
				}

				parameter = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)
				{
					parameter.Value = PIn_IncludeDataForSat;
				}

				parameter = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				parameter.Direction = ParameterDirection.Input;
				if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)
				{
					parameter.Value = PIn_IncludeDataForSun;
				}

				parameter = command.Parameters.Add("@FKQueue_Benefit", SqlDbType.UniqueIdentifier);
				parameter.Direction = ParameterDirection.Input;
				if (_fKQueue_BenefitSet || !PIn_FKQueue_Benefit.IsNull)
				{
					parameter.Value = PIn_FKQueue_Benefit;
				}

				parameter = command.Parameters.Add("@FKQueue_Provider", SqlDbType.UniqueIdentifier);
				parameter.Direction = ParameterDirection.Input;
				if (_fKQueue_ProviderSet || !PIn_FKQueue_Provider.IsNull)
				{
					parameter.Value = PIn_FKQueue_Provider;
				}

				parameter = command.Parameters.Add("@FKInterval_StartHour", SqlDbType.Int);
				parameter.Direction = ParameterDirection.Input;
				if (_fKInterval_StartHourSet || !PIn_FKInterval_StartHour.IsNull)
				{
					parameter.Value = PIn_FKInterval_StartHour;
				}

				parameter = command.Parameters.Add("@FKInterval_EndHour", SqlDbType.Int);
				parameter.Direction = ParameterDirection.Input;
				if (_fKInterval_EndHourSet || !PIn_FKInterval_EndHour.IsNull)
				{
					parameter.Value = PIn_FKInterval_EndHour;
				}

				parameter = command.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				parameter.Direction = ParameterDirection.Input;
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull)
				{
					parameter.Value = PIn_FKBaseReport;
				}

				// Opening comes after binding, so an exception while adding parameters leaves
				// nothing to clean up beyond the Dispose calls.
				conn.Open();

				_recordsAffected = command.ExecuteNonQuery();
                // The null and DBNull checks keep the int cast from throwing when no return code
                // was filled in; the cast itself holds because the parameter is declared
                // SqlDbType.Int.
                if(returnParameter.Value != null && returnParameter.Value != System.DBNull.Value)
				    _returnValue = (int)returnParameter.Value;
                

			}
			finally
			{
				// Close runs only on an open connection, so a failed Open skips it; Dispose
				// follows in every case for the connection and then the command.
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
			SqlDateTime startDate,
			SqlDateTime endDate,
			SqlBoolean includeDataForMon,
			SqlBoolean includeDataForTue,
			SqlBoolean includeDataForWed,
			SqlBoolean includeDataForThu,
			SqlBoolean includeDataForFri,
			SqlBoolean includeDataForSat,
			SqlBoolean includeDataForSun,
			SqlGuid fKQueue_Benefit,
			SqlGuid fKQueue_Provider,
			SqlInt32 fKInterval_StartHour,
			SqlInt32 fKInterval_EndHour,
			SqlGuid fKBaseReport
		)
		{
			// Creating the instance through the parameterless constructor calls
			// ConnectionUtilty.GetConnectionString before the caller's string overwrites the
			// result on the next line.
			Cmd_proc_ReportingService_AddCustomBenefitAndProviderReport myDC = new Cmd_proc_ReportingService_AddCustomBenefitAndProviderReport();
			myDC.ConnectionString = connectionString;
			// Assigning every property raises all fourteen flags, so every parameter is attached
			// and Null arguments reach the procedure as explicit NULLs.
			myDC.PIn_StartDate = startDate;
			myDC.PIn_EndDate = endDate;
			myDC.PIn_IncludeDataForMon = includeDataForMon;
			myDC.PIn_IncludeDataForTue = includeDataForTue;
			myDC.PIn_IncludeDataForWed = includeDataForWed;
			myDC.PIn_IncludeDataForThu = includeDataForThu;
			myDC.PIn_IncludeDataForFri = includeDataForFri;
			myDC.PIn_IncludeDataForSat = includeDataForSat;
			myDC.PIn_IncludeDataForSun = includeDataForSun;
			myDC.PIn_FKQueue_Benefit = fKQueue_Benefit;
			myDC.PIn_FKQueue_Provider = fKQueue_Provider;
			myDC.PIn_FKInterval_StartHour = fKInterval_StartHour;
			myDC.PIn_FKInterval_EndHour = fKInterval_EndHour;
			myDC.PIn_FKBaseReport = fKBaseReport;

			// The results stay on this local instance and are lost when the method returns;
			// callers who need the return code or row count should create an instance and call its
			// Execute.
			myDC.Execute();
		}
	}
}
