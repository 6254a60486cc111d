/*
 * Maps the result rows of the stored procedure
 * [dbo].[proc_ReportingService_GetSingleStandardGuidDeviceReport] into Sql-typed objects, and runs
 * that procedure with one uniqueidentifier input. The row class copies one reader row into fields
 * by column position, leaving any DBNull column as its type's Null. The command class holds the
 * connection string, the input value with a flag that records whether it was assigned, and the
 * return value and row count left by the last run. It runs the procedure in four ways: an open
 * reader, a new DataSet, a caller's DataSet, or a collection of row objects built while reading.
 * The static helpers make a fresh command, set the connection string and input, and call the
 * matching instance method.
 */
using System;
using System.CodeDom.Compiler;
using System.Data.SqlTypes;
using System.Data;
using jaltaRen.DataAccess;
using System.Data.SqlClient;
using jaltaRen.DataAccess.Commands.Reporting;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// Models a row returned from the proc_ReportingService_GetSingleStandardGuidDeviceReport stored procedure.
	/// </summary>
	[Serializable()]
	public class Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReportRow
	{
		#region Inner Fields
		
		/// <summary>
		/// Every field starts as its type's Null and keeps that value when its column is DBNull or
		/// no usable reader is given, so callers should test IsNull before reading Value.
		/// </summary>
		protected SqlGuid _pkey = SqlGuid.Null;
		protected SqlInt32 _fKReport = SqlInt32.Null;
		protected SqlGuid _fKSchedule = SqlGuid.Null;
		protected SqlDateTime _requestDate = SqlDateTime.Null;
		protected SqlDateTime _flatRequestDate = SqlDateTime.Null;
		protected SqlGuid _fKUser = SqlGuid.Null;
		protected SqlInt32 _fKState = SqlInt32.Null;
		protected SqlInt32 _fKOutputLanguage = SqlInt32.Null;
		protected SqlString _dataSetFileName = SqlString.Null;
		protected SqlBoolean _excelDistIncludeChart = SqlBoolean.Null;
		protected SqlGuid _excelDistFKMailGroup = SqlGuid.Null;
		protected SqlBoolean _excelDistPrintOut = SqlBoolean.Null;
		protected SqlInt32 _excelDistFKPrintState = SqlInt32.Null;
		protected SqlInt32 _excelDistFKMailState = SqlInt32.Null;
		protected SqlGuid _excelDistFKMailContact = SqlGuid.Null;
		protected SqlString _excelDistEmailSpecifiedAddress = SqlString.Null;
		protected SqlDateTime _startDate = SqlDateTime.Null;
		protected SqlDateTime _endDate = SqlDateTime.Null;
		protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
		protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
		protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
		protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
		protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
		protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
		protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
		protected SqlBoolean _overMidnight = SqlBoolean.Null;
		protected SqlGuid _fKDevice = SqlGuid.Null;
		protected SqlInt32 _fKDeviceType = SqlInt32.Null;
		protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
		protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
		protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		protected SqlString _scheduleName = SqlString.Null;
		protected SqlString _loginUserName = SqlString.Null;
		protected SqlString _excelMailGroupName = SqlString.Null;
		protected SqlString _reporting = SqlString.Null;
		protected SqlString _firstName = SqlString.Null;
		protected SqlInt32 _lastName = SqlInt32.Null;
		protected SqlString _mediaServerName = SqlString.Null;
		protected SqlInt32 _fKNodeFamily = SqlInt32.Null;
		protected SqlString _excelMailContactName = SqlString.Null;
		
		#endregion Inner Fields
		
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReportRow class.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReportRow()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReportRow class.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReportRow(SqlDataReader reader)
		{
			// The reader must already sit on a row (Read returned true), because LoadFromReader
			// only reads the current row and never advances the reader.
			LoadFromReader(reader);
		}
		
		/// <summary>
		/// Load the object's fields with data from a Reader.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader is not an error here: the object is returned with every
			// field still Null.
			if (!(reader == null) && !(reader.IsClosed))
			{
				// Columns are bound by position, not by name, so the procedure's select list must
				// keep this exact order; a reordered column lands in the wrong field or makes the
				// typed getter throw InvalidCastException.
				if (!(reader.IsDBNull(0)))
				{
					// Ordinal 0 must be a uniqueidentifier column for GetSqlGuid to succeed.
					_pkey = reader.GetSqlGuid(0);
				}
				if (!(reader.IsDBNull(1)))
				{
					_fKReport = reader.GetSqlInt32(1);
				}
				if (!(reader.IsDBNull(2)))
				{
					_fKSchedule = reader.GetSqlGuid(2);
				}
				if (!(reader.IsDBNull(3)))
				{
					_requestDate = reader.GetSqlDateTime(3);
				}
				if (!(reader.IsDBNull(4)))
				{
					_flatRequestDate = reader.GetSqlDateTime(4);
				}
				if (!(reader.IsDBNull(5)))
				{
					_fKUser = reader.GetSqlGuid(5);
				}
				if (!(reader.IsDBNull(6)))
				{
					_fKState = reader.GetSqlInt32(6);
				}
				if (!(reader.IsDBNull(7)))
				{
					_fKOutputLanguage = reader.GetSqlInt32(7);
				}
				if (!(reader.IsDBNull(8)))
				{
					_dataSetFileName = reader.GetSqlString(8);
				}
				if (!(reader.IsDBNull(9)))
				{
					_excelDistIncludeChart = reader.GetSqlBoolean(9);
				}
				if (!(reader.IsDBNull(10)))
				{
					_excelDistFKMailGroup = reader.GetSqlGuid(10);
				}
				if (!(reader.IsDBNull(11)))
				{
					_excelDistPrintOut = reader.GetSqlBoolean(11);
				}
				if (!(reader.IsDBNull(12)))
				{
					_excelDistFKPrintState = reader.GetSqlInt32(12);
				}
				if (!(reader.IsDBNull(13)))
				{
					_excelDistFKMailState = reader.GetSqlInt32(13);
				}
				if (!(reader.IsDBNull(14)))
				{
					_excelDistFKMailContact = reader.GetSqlGuid(14);
				}
				if (!(reader.IsDBNull(15)))
				{
					_excelDistEmailSpecifiedAddress = reader.GetSqlString(15);
				}
				if (!(reader.IsDBNull(16)))
				{
					_startDate = reader.GetSqlDateTime(16);
				}
				if (!(reader.IsDBNull(17)))
				{
					_endDate = reader.GetSqlDateTime(17);
				}
				if (!(reader.IsDBNull(18)))
				{
					// Ordinals 18 to 24 are read in the order Mon, Tue, Wed, Thu, Fri, Sat, Sun,
					// each as a bit column; a row where ordinal 20 is DBNull leaves only the Wed
					// flag Null.
					_includeDataForMon = reader.GetSqlBoolean(18);
				}
				if (!(reader.IsDBNull(19)))
				{
					_includeDataForTue = reader.GetSqlBoolean(19);
				}
				if (!(reader.IsDBNull(20)))
				{
					_includeDataForWed = reader.GetSqlBoolean(20);
				}
				if (!(reader.IsDBNull(21)))
				{
					_includeDataForThu = reader.GetSqlBoolean(21);
				}
				if (!(reader.IsDBNull(22)))
				{
					_includeDataForFri = reader.GetSqlBoolean(22);
				}
				if (!(reader.IsDBNull(23)))
				{
					_includeDataForSat = reader.GetSqlBoolean(23);
				}
				if (!(reader.IsDBNull(24)))
				{
					_includeDataForSun = reader.GetSqlBoolean(24);
				}
				if (!(reader.IsDBNull(25)))
				{
					_overMidnight = reader.GetSqlBoolean(25);
				}
				if (!(reader.IsDBNull(26)))
				{
					// From ordinal 26 the reader's columns carry on in the same fixed order; each
					// getter must match the column's SQL type exactly.
					_fKDevice = reader.GetSqlGuid(26);
				}
				if (!(reader.IsDBNull(27)))
				{
					_fKDeviceType = reader.GetSqlInt32(27);
				}
				if (!(reader.IsDBNull(28)))
				{
					_fKHighTimeInterval = reader.GetSqlInt32(28);
				}
				if (!(reader.IsDBNull(29)))
				{
					_fKLowTimeInterval = reader.GetSqlInt32(29);
				}
				if (!(reader.IsDBNull(30)))
				{
					_fKReportPeriodInterval = reader.GetSqlInt32(30);
				}
				if (!(reader.IsDBNull(31)))
				{
					_fKBaseReport = reader.GetSqlGuid(31);
				}
				if (!(reader.IsDBNull(32)))
				{
					_scheduleName = reader.GetSqlString(32);
				}
				if (!(reader.IsDBNull(33)))
				{
					_loginUserName = reader.GetSqlString(33);
				}
				if (!(reader.IsDBNull(34)))
				{
					_excelMailGroupName = reader.GetSqlString(34);
				}
				if (!(reader.IsDBNull(35)))
				{
					_reporting = reader.GetSqlString(35);
				}
				if (!(reader.IsDBNull(36)))
				{
					_firstName = reader.GetSqlString(36);
				}
				if (!(reader.IsDBNull(37)))
				{
					_lastName = reader.GetSqlInt32(37);
				}
				if (!(reader.IsDBNull(38)))
				{
					_mediaServerName = reader.GetSqlString(38);
				}
				if (!(reader.IsDBNull(39)))
				{
					_fKNodeFamily = reader.GetSqlInt32(39);
				}
				if (!(reader.IsDBNull(40)))
				{
					// Ordinal 40 is the highest read, so the result set needs at least 41 columns;
					// with fewer, IsDBNull throws for the first missing ordinal, and any columns
					// past 40 are ignored.
					_excelMailContactName = reader.GetSqlString(40);
				}
			}
		}
		#endregion Constructors
		#region Public Properties
		/// <summary>
		/// Gets or Sets _pkey
		/// </summary>
		public SqlGuid Pkey
		{
			// All properties below pass values straight to and from their fields with no checks;
			// assigning one changes only this object and is never written back to the database.
			get
			{
				return _pkey;
			}
			set
			{
				_pkey = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _fKReport
		/// </summary>
		public SqlInt32 FKReport
		{
			get
			{
				return _fKReport;
			}
			set
			{
				_fKReport = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _fKSchedule
		/// </summary>
		public SqlGuid FKSchedule
		{
			get
			{
				return _fKSchedule;
			}
			set
			{
				_fKSchedule = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _requestDate
		/// </summary>
		public SqlDateTime RequestDate
		{
			get
			{
				return _requestDate;
			}
			set
			{
				_requestDate = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _flatRequestDate
		/// </summary>
		public SqlDateTime FlatRequestDate
		{
			get
			{
				return _flatRequestDate;
			}
			set
			{
				_flatRequestDate = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _fKUser
		/// </summary>
		public SqlGuid FKUser
		{
			get
			{
				return _fKUser;
			}
			set
			{
				_fKUser = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _fKState
		/// </summary>
		public SqlInt32 FKState
		{
			get
			{
				return _fKState;
			}
			set
			{
				_fKState = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _fKOutputLanguage
		/// </summary>
		public SqlInt32 FKOutputLanguage
		{
			get
			{
				return _fKOutputLanguage;
			}
			set
			{
				_fKOutputLanguage = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _dataSetFileName
		/// </summary>
		public SqlString DataSetFileName
		{
			get
			{
				return _dataSetFileName;
			}
			set
			{
				_dataSetFileName = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _excelDistIncludeChart
		/// </summary>
		public SqlBoolean ExcelDistIncludeChart
		{
			get
			{
				return _excelDistIncludeChart;
			}
			set
			{
				_excelDistIncludeChart = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _excelDistFKMailGroup
		/// </summary>
		public SqlGuid ExcelDistFKMailGroup
		{
			get
			{
				return _excelDistFKMailGroup;
			}
			set
			{
				_excelDistFKMailGroup = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _excelDistPrintOut
		/// </summary>
		public SqlBoolean ExcelDistPrintOut
		{
			get
			{
				return _excelDistPrintOut;
			}
			set
			{
				_excelDistPrintOut = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _excelDistFKPrintState
		/// </summary>
		public SqlInt32 ExcelDistFKPrintState
		{
			get
			{
				return _excelDistFKPrintState;
			}
			set
			{
				_excelDistFKPrintState = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _excelDistFKMailState
		/// </summary>
		public SqlInt32 ExcelDistFKMailState
		{
			get
			{
				return _excelDistFKMailState;
			}
			set
			{
				_excelDistFKMailState = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _excelDistFKMailContact
		/// </summary>
		public SqlGuid ExcelDistFKMailContact
		{
			get
			{
				return _excelDistFKMailContact;
			}
			set
			{
				_excelDistFKMailContact = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _excelDistEmailSpecifiedAddress
		/// </summary>
		public SqlString ExcelDistEmailSpecifiedAddress
		{
			get
			{
				return _excelDistEmailSpecifiedAddress;
			}
			set
			{
				_excelDistEmailSpecifiedAddress = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _startDate
		/// </summary>
		public SqlDateTime StartDate
		{
			get
			{
				return _startDate;
			}
			set
			{
				_startDate = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _endDate
		/// </summary>
		public SqlDateTime EndDate
		{
			get
			{
				return _endDate;
			}
			set
			{
				_endDate = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _includeDataForMon
		/// </summary>
		public SqlBoolean IncludeDataForMon
		{
			get
			{
				return _includeDataForMon;
			}
			set
			{
				_includeDataForMon = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _includeDataForTue
		/// </summary>
		public SqlBoolean IncludeDataForTue
		{
			get
			{
				return _includeDataForTue;
			}
			set
			{
				_includeDataForTue = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _includeDataForWed
		/// </summary>
		public SqlBoolean IncludeDataForWed
		{
			get
			{
				return _includeDataForWed;
			}
			set
			{
				_includeDataForWed = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _includeDataForThu
		/// </summary>
		public SqlBoolean IncludeDataForThu
		{
			get
			{
				return _includeDataForThu;
			}
			set
			{
				_includeDataForThu = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _includeDataForFri
		/// </summary>
		public SqlBoolean IncludeDataForFri
		{
			get
			{
				return _includeDataForFri;
			}
			set
			{
				_includeDataForFri = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _includeDataForSat
		/// </summary>
		public SqlBoolean IncludeDataForSat
		{
			get
			{
				return _includeDataForSat;
			}
			set
			{
				_includeDataForSat = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _includeDataForSun
		/// </summary>
		public SqlBoolean IncludeDataForSun
		{
			get
			{
				return _includeDataForSun;
			}
			set
			{
				_includeDataForSun = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _overMidnight
		/// </summary>
		public SqlBoolean OverMidnight
		{
			get
			{
				return _overMidnight;
			}
			set
			{
				_overMidnight = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _fKDevice
		/// </summary>
		public SqlGuid FKDevice
		{
			get
			{
				return _fKDevice;
			}
			set
			{
				_fKDevice = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _fKDeviceType
		/// </summary>
		public SqlInt32 FKDeviceType
		{
			get
			{
				return _fKDeviceType;
			}
			set
			{
				_fKDeviceType = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _fKHighTimeInterval
		/// </summary>
		public SqlInt32 FKHighTimeInterval
		{
			get
			{
				return _fKHighTimeInterval;
			}
			set
			{
				_fKHighTimeInterval = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _fKLowTimeInterval
		/// </summary>
		public SqlInt32 FKLowTimeInterval
		{
			get
			{
				return _fKLowTimeInterval;
			}
			set
			{
				_fKLowTimeInterval = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _fKReportPeriodInterval
		/// </summary>
		public SqlInt32 FKReportPeriodInterval
		{
			get
			{
				return _fKReportPeriodInterval;
			}
			set
			{
				_fKReportPeriodInterval = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _fKBaseReport
		/// </summary>
		public SqlGuid FKBaseReport
		{
			get
			{
				return _fKBaseReport;
			}
			set
			{
				_fKBaseReport = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _scheduleName
		/// </summary>
		public SqlString ScheduleName
		{
			get
			{
				return _scheduleName;
			}
			set
			{
				_scheduleName = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _loginUserName
		/// </summary>
		public SqlString LoginUserName
		{
			get
			{
				return _loginUserName;
			}
			set
			{
				_loginUserName = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _excelMailGroupName
		/// </summary>
		public SqlString ExcelMailGroupName
		{
			get
			{
				return _excelMailGroupName;
			}
			set
			{
				_excelMailGroupName = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _reporting
		/// </summary>
		public SqlString Reporting
		{
			get
			{
				return _reporting;
			}
			set
			{
				_reporting = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _firstName
		/// </summary>
		public SqlString FirstName
		{
			get
			{
				return _firstName;
			}
			set
			{
				_firstName = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _lastName
		/// </summary>
		public SqlInt32 LastName
		{
			get
			{
				return _lastName;
			}
			set
			{
				_lastName = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _mediaServerName
		/// </summary>
		public SqlString MediaServerName
		{
			get
			{
				return _mediaServerName;
			}
			set
			{
				_mediaServerName = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _fKNodeFamily
		/// </summary>
		public SqlInt32 FKNodeFamily
		{
			get
			{
				return _fKNodeFamily;
			}
			set
			{
				_fKNodeFamily = value;
			}
		}
		
		/// <summary>
		/// Gets or Sets _excelMailContactName
		/// </summary>
		public SqlString ExcelMailContactName
		{
			get
			{
				return _excelMailContactName;
			}
			set
			{
				_excelMailContactName = value;
			}
		}
		#endregion Public Properties
	}
	
	//------------------------------------------------------
	
	/// <summary>
	/// This Command Runs the [proc_ReportingService_GetSingleStandardGuidDeviceReport] command.Executes the proc_ReportingService_GetSingleStandardGuidDeviceReport stored procedure.
	/// </summary>
	public class Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReport
	{
		#region Inner Fields
		
		/// <summary>
		/// Stays 0 until a run finds a non-null return value; a run that finds none keeps the
		/// previous run's value.
		/// </summary>
		protected int _returnValue;
		
		/// <summary>
		/// Read by every execute method when it creates its SqlConnection; changing it affects only
		/// later calls.
		/// </summary>
		protected string _connectionString = string.Empty;
		
		/// <summary>
		/// -1 until some run sets it; ExecuteReader never changes it, so after ExecuteReader it
		/// still shows an earlier run's count or -1.
		/// </summary>
		protected int _recordsAffected = -1;

		/// <summary>
		/// Held as SqlGuid so a database NULL can be passed to the procedure.
		/// </summary>
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		/// <summary>
		/// Tells an explicit assignment of SqlGuid.Null apart from never having assigned the input
		/// at all.
		/// </summary>
		protected bool _fKBaseReportSet = false;
		#endregion Inner Fields
		
		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReport class.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReport() : 
				this(ConnectionUtilty.GetConnectionString())
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReport class.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReport(string connectionString)
		{
			// The value is not checked here; a null or bad connection string only fails later,
			// when an execute method opens the connection.
			ConnectionString  = connectionString;
		}
		
		#endregion Constructors
		
		#region Public Properties
		
		/// <summary>
		/// Gets or Sets ConnectionString
		/// </summary>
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
		
		/// <summary>
		/// ReturnValue. 
		/// </summary>
		public int ReturnValue
		{
			// Read-only; only the execute methods set it, from the @RETURN_VALUE parameter.
			get
			{
				return _returnValue;
			}
		}
		
		/// <summary>
		/// RecordsAffected. 
		/// </summary>
		public int RecordsAffected
		{
			// Its meaning depends on the method that last ran: ExecuteDataSet and FillDataSet
			// store a row count, Execute stores the reader's RecordsAffected.
			get
			{
				return _recordsAffected;
			}
		}
		
		/// <summary>
		/// PIn_FKBaseReport. 
		/// </summary>
		public SqlGuid PIn_FKBaseReport
		{
			get
			{
				return _fKBaseReport;
			}
			// Setting the input raises the flag, and nothing in this class lowers it again, so it
			// stays raised for the life of the object.
			set
			{
				_fKBaseReport = value;
				_fKBaseReportSet = true;
			}
		}
		
		#endregion Public Properties
		
		#region ExecuteReader Method
		
		/// <summary>
		/// Executes the command and returns a DataReader.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			// Remains null unless ExecuteReader succeeds; the finally block uses that to decide
			// who disposes the connection.
			SqlDataReader reader = null;
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);
			
			try
			{
				command.Connection  = connection;
				// Schema-qualified and bracketed name, run as a stored procedure rather than as
				// SQL text.
				command.CommandText  = "[dbo].[proc_ReportingService_GetSingleStandardGuidDeviceReport]";
				command.CommandType  = CommandType.StoredProcedure;

				// Added first so SqlClient can fill it with the procedure's RETURN value after
				// execution.
				SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction  = ParameterDirection.ReturnValue;

				SqlParameter parameterFKBaseReport = command.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				parameterFKBaseReport.Direction  = ParameterDirection.Input;
				
				// Three cases: never assigned and Null leaves Value unassigned; assigned
				// SqlGuid.Null raises the flag, so SQL NULL is passed explicitly; any non-null
				// Guid is always passed.
				if (_fKBaseReportSet || !(PIn_FKBaseReport.IsNull))
				{
					parameterFKBaseReport.Value  = PIn_FKBaseReport;
				}
				
				// The connection must be open before ExecuteReader; Open throws for an invalid
				// connection string or unreachable server, and reader stays null.
				connection.Open();
				// With CloseConnection, closing the returned reader also closes the connection, so
				// the caller owns the reader and must close or dispose it.
				reader  = command.ExecuteReader(CommandBehavior.CloseConnection);
				// Guards the cast: unboxing null or DBNull to int would throw, so _returnValue is
				// only changed when a real value is present.
				if (!(parameterReturnValue.Value == null) && !(parameterReturnValue.Value == System.DBNull.Value))
				{
					_returnValue  = ((int)(parameterReturnValue.Value));
				}
			}
			finally
			{
				// Only the command is disposed here; the connection must stay open for the reader
				// being returned. If Open or ExecuteReader throws, no reader exists and the
				// connection is disposed by this method.
				if (reader == null)
				{
					connection.Dispose();
				}
				command.Dispose();
			}
			// The reader is returned positioned before the first row; callers must call Read
			// before building a row object from it.
			return reader;
		}
		#endregion ExecuteReader Method
		
		#region ExecuteDataSet Method
		
		/// <summary>
		/// Executes the command and returns a DataSet.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			// A new DataSet on every call, so results never mix with an earlier run's.
			DataSet dataSet = new DataSet();
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);
			
			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetSingleStandardGuidDeviceReport]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterFKBaseReport = command.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				parameterFKBaseReport.Direction = ParameterDirection.Input;
				
				// Same input rule as in ExecuteReader: assign the value only when it was set or is
				// not Null.
				if (_fKBaseReportSet || !(PIn_FKBaseReport.IsNull))
				{
					parameterFKBaseReport.Value = PIn_FKBaseReport;
				}
				
				// Opened before Fill, so the adapter leaves it open afterwards; the finally block
				// is what closes it.
				connection.Open();
				SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
				
				// Each result set becomes its own table, named Table, Table1 and so on.
				dataAdapter.Fill(dataSet);
				// Only the first result set is counted: 3 rows in the first set and 5 in a second
				// give 3; a procedure returning no result set makes Tables[0] throw.
				_recordsAffected = dataSet.Tables[0].Rows.Count;
				if (!(parameterReturnValue.Value == null) && !(parameterReturnValue.Value == System.DBNull.Value))
				{
					_returnValue = ((int)(parameterReturnValue.Value));
				}
			}
			finally
			{
				// Closes only when open, because a failed Open leaves the connection closed;
				// Dispose then runs in both cases.
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
				connection.Dispose();
				command.Dispose();
			}
			return dataSet;
		}
		#endregion ExecuteDataSet Method
		
		#region FillDataSet Method
		
		/// <summary>
		/// Fills a DataSet with the return values from the procedure.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			// Arguments are checked before any command or connection is created, so invalid input
			// allocates no database resources.
			if (ds == null)
			{
				throw new ArgumentNullException("ds is null");
			}
			// An empty table name is rejected the same way as a null one.
			if (tableName == null || tableName.Length == 0)
			{
				throw new ArgumentNullException("tableName is null or not specified");
			}
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);
			
			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetSingleStandardGuidDeviceReport]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterFKBaseReport = command.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				parameterFKBaseReport.Direction = ParameterDirection.Input;
				
				if (_fKBaseReportSet || !(PIn_FKBaseReport.IsNull))
				{
					parameterFKBaseReport.Value = PIn_FKBaseReport;
				}
				
				connection.Open();
				SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
				
				// Rows are added to any existing table of this name rather than replacing it, and
				// further result sets go to tables named tableName1, tableName2 and so on.
				dataAdapter.Fill(ds, tableName);
				// This counts rows in the filled tableName table, whatever other tables ds
				// already held.
				_recordsAffected = ds.Tables[tableName].Rows.Count;
				if (!(parameterReturnValue.Value == null) && !(parameterReturnValue.Value == System.DBNull.Value))
				{
					_returnValue = ((int)(parameterReturnValue.Value));
				}
			}
			finally
			{
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
				connection.Dispose();
				command.Dispose();
			}
		}
		#endregion FillDataSet Method
		
		#region Execute Method
		
		/// <summary>
		/// Executes the command.
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReportRowCollection Execute()
		{
			// An empty collection is returned, not null, when the procedure yields no rows.
			Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReportRowCollection collection = new Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReportRowCollection();
			SqlCommand command = new SqlCommand();
			SqlConnection connection = new SqlConnection(ConnectionString);
			
			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetSingleStandardGuidDeviceReport]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameterReturnValue.Direction = ParameterDirection.ReturnValue;

				SqlParameter parameterFKBaseReport = command.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				parameterFKBaseReport.Direction = ParameterDirection.Input;
				
				if (_fKBaseReportSet || !(PIn_FKBaseReport.IsNull))
				{
					parameterFKBaseReport.Value = PIn_FKBaseReport;
				}
				
				connection.Open();
				// Plain ExecuteReader without CloseConnection; the outer finally closes the
				// connection after the reader is done.
				SqlDataReader reader = command.ExecuteReader();

				try
				{
					// Each Read moves to the next row, and the row constructor copies that row
					// before the loop moves on, so no row object keeps a link to the reader.
					while (reader.Read())
					{
						Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReportRow row = new Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReportRow(reader);
						collection.Add(row);
					}
				}
				finally
				{
					// The reader is closed before RecordsAffected and the return value are read,
					// because SqlClient fills output and return values only once the reader is
					// closed.
					if (!(reader.IsClosed))
					{
						reader.Close();
						// For a procedure that only selects, RecordsAffected is -1, so this value
						// is not the number of rows read; use the collection's contents for that.
						_recordsAffected = reader.RecordsAffected;
					}
				}
				// Read after the inner finally has closed the reader, which is when @RETURN_VALUE
				// has been filled.
				if (!(parameterReturnValue.Value == null) && !(parameterReturnValue.Value == System.DBNull.Value))
				{
					_returnValue = ((int)(parameterReturnValue.Value));
				}
			}
			finally
			{
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
				connection.Dispose();
				command.Dispose();
			}
			// The rows hold copied values only, so the collection stays usable after the
			// connection is disposed.
			return collection;
		}
		#endregion Execute Method
		
		#region Static Helpers
		
		#region ExecuteReader Static Method
		
		/// <summary>
		/// Executes the command and returns a DataReader.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKBaseReport)
		{
			// The parameterless constructor still calls ConnectionUtilty.GetConnectionString(),
			// and the next line then overwrites that value with the argument.
			Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReport theCmd_proc_ReportingService_GetSingleStandardGuidDeviceReport = new Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReport();
			theCmd_proc_ReportingService_GetSingleStandardGuidDeviceReport.ConnectionString  = connectionString;
			// Going through the property raises the set flag, so passing SqlGuid.Null here sends
			// an explicit SQL NULL.
			theCmd_proc_ReportingService_GetSingleStandardGuidDeviceReport.PIn_FKBaseReport  = fKBaseReport;
			// The caller receives the reader together with its open connection and must close it;
			// the command instance itself is discarded.
			return theCmd_proc_ReportingService_GetSingleStandardGuidDeviceReport.ExecuteReader();
		}
		#endregion ExecuteReader Static Method
		
		#region ExecuteDataSet Static Method
		
		/// <summary>
		/// Executes the command and returns a DataSet.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKBaseReport)
		{
			// A fresh command per call, so ReturnValue and RecordsAffected from this run are not
			// visible to the caller.
			Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReport theCmd_proc_ReportingService_GetSingleStandardGuidDeviceReport = new Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReport();
			theCmd_proc_ReportingService_GetSingleStandardGuidDeviceReport.ConnectionString = connectionString;
			theCmd_proc_ReportingService_GetSingleStandardGuidDeviceReport.PIn_FKBaseReport = fKBaseReport;
			// Returns the new DataSet built by the instance method, with the same first-table row
			// counting.
			return theCmd_proc_ReportingService_GetSingleStandardGuidDeviceReport.ExecuteDataSet();
		}
		#endregion ExecuteDataSet Static Method
		
		#region Execute Method
		
		/// <summary>
		/// Executes the command.
		/// </summary>
		public static Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReportRowCollection Execute(string connectionString, SqlGuid fKBaseReport)
		{
			// Same pattern as the other helpers; any exception from opening or reading passes
			// straight to the caller.
			Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReport theCmd_proc_ReportingService_GetSingleStandardGuidDeviceReport = new Cmd_proc_ReportingService_GetSingleStandardGuidDeviceReport();
			theCmd_proc_ReportingService_GetSingleStandardGuidDeviceReport.ConnectionString = connectionString;
			theCmd_proc_ReportingService_GetSingleStandardGuidDeviceReport.PIn_FKBaseReport = fKBaseReport;
			// The connection is closed and disposed before this returns, leaving only the
			// collection of copied rows.
			return theCmd_proc_ReportingService_GetSingleStandardGuidDeviceReport.Execute();
		}
		#endregion Execute Method
		
		#endregion Static Helpers
	}
}
