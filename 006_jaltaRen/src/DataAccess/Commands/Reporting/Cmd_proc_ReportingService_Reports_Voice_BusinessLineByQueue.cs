/*
 * Wraps one stored procedure, holding its fifteen input arguments as SqlTypes properties and
 * running it in one of three ways: as an open data reader, as a filled DataSet, or as a list of
 * row objects. Each argument pairs a value field with a flag that records whether its setter was
 * called, and every execute method builds a new command from those fields, so arguments must be
 * set before the call. After a run, ReturnValue and, on the DataSet and list paths,
 * RecordsAffected hold results on the instance. The static overloads create an instance, assign
 * every argument and forward to the matching instance method.
 */
namespace jaltaRen.DataAccess.Commands.Reporting 
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	using System.Collections.Generic;


	#region Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue Class

	/// <summary>
	/// Encapsulates the 'proc_ReportingService_Reports_Voice_BusinessLineByQueue' Stored Procedure
	/// </summary>

 
	public class Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue
	{
		#region Constructors

		/// <summary>
		/// Gets its connection string from ConnectionUtilty.GetConnectionString() and chains to the
		/// string constructor, so both constructors store the string the same way.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		public Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue(string connectionString)
		{
			// The string is stored unchecked; a null, empty or malformed value only causes an
			// error when an execute method opens the connection.
			ConnectionString = connectionString;
		}

		#endregion // Constructors

		// Member Variables
		#region Private Variables

		protected string _connectionString = string.Empty;
		/// <summary>
		/// Starts at -1 and is changed only by ExecuteDataSet and Execute; ExecuteReader never
		/// writes it, so after a reader-only run it still holds -1 or the value from an earlier
		/// run.
		/// </summary>
		protected int _recordsAffected  = -1; 
		/// <summary>
		/// Defaults to 0 and is assigned only when the return parameter holds a non-null value, so
		/// a run that yields none leaves the value from the previous run.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Each argument has a flag like this one, set to true by its property setter and never
		/// reset, so once an argument has been assigned, even to Null, every later run on this
		/// instance gives its parameter a value.
		/// </summary>
		protected bool _queuegroupSet;
		/// <summary>
		/// Every value field starts as its type's Null, which is what lets the execute methods tell
		/// a never-assigned argument from one holding a real value.
		/// </summary>
		protected SqlGuid _queuegroup = SqlGuid.Null; 
		protected bool _teamSet;
		protected SqlGuid _team = SqlGuid.Null; 
		protected bool _start_dateSet;
		protected SqlDateTime _start_date = SqlDateTime.Null; 
		protected bool _end_DateSet;
		protected SqlDateTime _end_Date = SqlDateTime.Null; 
		protected bool _start_RegDaySet;
		protected SqlInt32 _start_RegDay = SqlInt32.Null; 
		protected bool _end_RegDaySet;
		protected SqlInt32 _end_RegDay = SqlInt32.Null; 
		/// <summary>
		/// Boolan is an SqlInt32 and is sent as an Int parameter; nothing here limits it to 0 or 1.
		/// </summary>
		protected bool _boolanSet;
		protected SqlInt32 _boolan = SqlInt32.Null; 
		protected bool _extendedEndSet;
		protected SqlInt32 _extendedEnd = SqlInt32.Null; 
		/// <summary>
		/// The seven per-weekday fields that follow use the same flag-and-value pattern, each an
		/// SqlInt32 sent as an Int parameter.
		/// </summary>
		protected bool _includeDataForSunSet;
		protected SqlInt32 _includeDataForSun = SqlInt32.Null; 
		protected bool _includeDataForMonSet;
		protected SqlInt32 _includeDataForMon = SqlInt32.Null; 
		protected bool _includeDataForTueSet;
		protected SqlInt32 _includeDataForTue = SqlInt32.Null; 
		protected bool _includeDataForWedSet;
		protected SqlInt32 _includeDataForWed = SqlInt32.Null; 
		protected bool _includeDataForThuSet;
		protected SqlInt32 _includeDataForThu = SqlInt32.Null; 
		protected bool _includeDataForFriSet;
		protected SqlInt32 _includeDataForFri = SqlInt32.Null; 
		protected bool _includeDataForSatSet;
		protected SqlInt32 _includeDataForSat = SqlInt32.Null; 

		#endregion

		#region Public Properties
		

		/// <summary>
		/// Gets or sets the ConnectionString to be used for this DataAccess Method
		/// </summary>
		public string ConnectionString
		{
			get
			{
				// Read at the start of each execute method, so changing it between runs sends the
				// next run to a different database.
				return _connectionString;
			}
			
			set
			{
				_connectionString = value;
			}
		}


		/// <summary>
		/// Gets the Return Value of the underlying Stored Procedure
		/// </summary>
		public int ReturnValue
		{
			// Holds the return status of the last run that produced one; a new instance reports 0.
			get { return _returnValue; }
		}

		/// <summary>
		/// Gets the Number of Records Affected
		/// </summary>
		public int RecordsAffected
		{
			// The count means different things per path: on ExecuteDataSet it is the row count of
			// the first result table, on Execute it is the reader's RecordsAffected after closing,
			// and ExecuteReader leaves it unchanged.
			get { return _recordsAffected; }
		}

		/// <summary>
		/// Gets or sets the queuegroup.
		/// </summary>
		public SqlGuid queuegroup
		{
			get { return _queuegroup; }
			// Setting the flag here is what makes assigning SqlGuid.Null differ from never
			// assigning: an assigned Null is sent as an explicit database NULL, while an
			// unassigned one leaves the parameter without a value.
			set
			{ 
				_queuegroup = value;
				_queuegroupSet = true;
			}
		}

		/// <summary>
		/// Gets or sets the Team.
		/// </summary>
		public SqlGuid Team
		{
			get { return _team; }
			set
			{ 
				_team = value;
				_teamSet = true;
			}
		}

		/// <summary>
		/// Gets or sets the Start_date.
		/// </summary>
		public SqlDateTime Start_date
		{
			get { return _start_date; }
			// SqlDateTime covers a narrower range than DateTime, so converting an out-of-range
			// DateTime into this property throws before the setter runs.
			set
			{ 
				_start_date = value;
				_start_dateSet = true;
			}
		}

		/// <summary>
		/// Gets or sets the End_Date.
		/// </summary>
		public SqlDateTime End_Date
		{
			get { return _end_Date; }
			set
			{ 
				_end_Date = value;
				_end_DateSet = true;
			}
		}

		/// <summary>
		/// Gets or sets the Start_RegDay.
		/// </summary>
		public SqlInt32 Start_RegDay
		{
			get { return _start_RegDay; }
			set
			{ 
				// No range check is made; any Int32 or Null is passed to the procedure as given,
				// and the same holds for every SqlInt32 argument below.
				_start_RegDay = value;
				_start_RegDaySet = true;
			}
		}

		/// <summary>
		/// Gets or sets the End_RegDay.
		/// </summary>
		public SqlInt32 End_RegDay
		{
			get { return _end_RegDay; }
			set
			{ 
				_end_RegDay = value;
				_end_RegDaySet = true;
			}
		}

		/// <summary>
		/// Gets or sets the Boolan.
		/// </summary>
		public SqlInt32 Boolan
		{
			get { return _boolan; }
			set
			{ 
				_boolan = value;
				_boolanSet = true;
			}
		}

		/// <summary>
		/// Gets or sets the ExtendedEnd.
		/// </summary>
		public SqlInt32 ExtendedEnd
		{
			get { return _extendedEnd; }
			set
			{ 
				_extendedEnd = value;
				_extendedEndSet = true;
			}
		}

		/// <summary>
		/// Gets or sets the IncludeDataForSun.
		/// </summary>
		public SqlInt32 IncludeDataForSun
		{
			get { return _includeDataForSun; }
			// The day setters work like the others; assigning SqlInt32.Null still marks the
			// argument as set.
			set
			{ 
				_includeDataForSun = value;
				_includeDataForSunSet = true;
			}
		}

		/// <summary>
		/// Gets or sets the IncludeDataForMon.
		/// </summary>
		public SqlInt32 IncludeDataForMon
		{
			get { return _includeDataForMon; }
			set
			{ 
				_includeDataForMon = value;
				_includeDataForMonSet = true;
			}
		}

		/// <summary>
		/// Gets or sets the IncludeDataForTue.
		/// </summary>
		public SqlInt32 IncludeDataForTue
		{
			get { return _includeDataForTue; }
			set
			{ 
				_includeDataForTue = value;
				_includeDataForTueSet = true;
			}
		}

		/// <summary>
		/// Gets or sets the IncludeDataForWed.
		/// </summary>
		public SqlInt32 IncludeDataForWed
		{
			get { return _includeDataForWed; }
			set
			{ 
				_includeDataForWed = value;
				_includeDataForWedSet = true;
			}
		}

		/// <summary>
		/// Gets or sets the IncludeDataForThu.
		/// </summary>
		public SqlInt32 IncludeDataForThu
		{
			get { return _includeDataForThu; }
			set
			{ 
				_includeDataForThu = value;
				_includeDataForThuSet = true;
			}
		}

		/// <summary>
		/// Gets or sets the IncludeDataForFri.
		/// </summary>
		public SqlInt32 IncludeDataForFri
		{
			get { return _includeDataForFri; }
			set
			{ 
				_includeDataForFri = value;
				_includeDataForFriSet = true;
			}
		}

		/// <summary>
		/// Gets or sets the IncludeDataForSat.
		/// </summary>
		public SqlInt32 IncludeDataForSat
		{
			get { return _includeDataForSat; }
			set
			{ 
				_includeDataForSat = value;
				_includeDataForSatSet = true;
			}
		}


		#endregion
		
		#region Public Methods

		/// <summary>
		/// Collect the data for this method and returns an IDataReader
		/// </summary>
		/// <returns>An open and valid IDataReader</returns>
		/// <example> 
		/// <code>
		///				SqlDataReader myReader = myDb.ExecuteReader();
		///				
		///				while(myReader.Read())
		///				{
		///					Console.WriteLine("Status : {0}", (int) myReader["Status"]);
		///				
		///				}
		///				if (!myReader.IsClosed) {myReader.Close();}
		/// </code>
		/// </example>		
		public virtual SqlDataReader ExecuteReader()
		{
			// Remains null only when ExecuteReader throws, and the exception is rethrown, so a
			// normal return never hands back null.
			SqlDataReader myReader = null;
			// Only the command is disposed at the end of this block; the connection is left open
			// on purpose because the returned reader still needs it and closes it through
			// CommandBehavior.CloseConnection.
			using (SqlCommand myCommand = new SqlCommand())
			{
				SqlConnection myConnection = new SqlConnection(ConnectionString);
				myCommand.Connection = myConnection;

				// With CommandType.StoredProcedure, SqlClient binds parameters by name, so every
				// name added below must match the procedure's own parameter names; the order of
				// Add calls does not matter.
				myCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_BusinessLineByQueue]";
				myCommand.CommandType = CommandType.StoredProcedure;

				// Receives the integer status from the procedure's RETURN statement;
				// ParameterDirection.ReturnValue keeps it from being sent as an input.
				SqlParameter returnValue = myCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				
				
				
				SqlParameter _queuegroupParameter = myCommand.Parameters.Add("@queuegroup", System.Data.SqlDbType.UniqueIdentifier);
				_queuegroupParameter.Direction = ParameterDirection.Input;
				
				// If the argument was never set and is Null, Value stays null and SqlClient omits
				// the parameter, so the procedure's default applies, or the call fails if it has
				// none. Example: on a new instance with only Team assigned, @queuegroup is omitted
				// and @Team is sent.
				if (_queuegroupSet || !queuegroup.IsNull)
				{
					// An SqlGuid.Null reaching this line is sent as a database NULL rather than
					// omitted.
					_queuegroupParameter.Value = queuegroup;
				}
				
				
				
				
				SqlParameter _teamParameter = myCommand.Parameters.Add("@Team", System.Data.SqlDbType.UniqueIdentifier);
				_teamParameter.Direction = ParameterDirection.Input;
				
				if (_teamSet || !Team.IsNull)
				{
					_teamParameter.Value = Team;
				}
				
				
				
				
				// Declared as SqlDbType.DateTime, so the value travels as an SQL datetime and
				// keeps that type's precision.
				SqlParameter _start_dateParameter = myCommand.Parameters.Add("@Start_date", System.Data.SqlDbType.DateTime);
				_start_dateParameter.Direction = ParameterDirection.Input;
				
				if (_start_dateSet || !Start_date.IsNull)
				{
					_start_dateParameter.Value = Start_date;
				}
				
				
				
				
				SqlParameter _end_DateParameter = myCommand.Parameters.Add("@End_Date", System.Data.SqlDbType.DateTime);
				_end_DateParameter.Direction = ParameterDirection.Input;
				
				if (_end_DateSet || !End_Date.IsNull)
				{
					_end_DateParameter.Value = End_Date;
				}
				
				
				
				
				SqlParameter _start_RegDayParameter = myCommand.Parameters.Add("@Start_RegDay", System.Data.SqlDbType.Int);
				_start_RegDayParameter.Direction = ParameterDirection.Input;
				
				if (_start_RegDaySet || !Start_RegDay.IsNull)
				{
					_start_RegDayParameter.Value = Start_RegDay;
				}
				
				
				
				
				SqlParameter _end_RegDayParameter = myCommand.Parameters.Add("@End_RegDay", System.Data.SqlDbType.Int);
				_end_RegDayParameter.Direction = ParameterDirection.Input;
				
				if (_end_RegDaySet || !End_RegDay.IsNull)
				{
					_end_RegDayParameter.Value = End_RegDay;
				}
				
				
				
				
				SqlParameter _boolanParameter = myCommand.Parameters.Add("@Boolan", System.Data.SqlDbType.Int);
				_boolanParameter.Direction = ParameterDirection.Input;
				
				if (_boolanSet || !Boolan.IsNull)
				{
					_boolanParameter.Value = Boolan;
				}
				
				
				
				
				SqlParameter _extendedEndParameter = myCommand.Parameters.Add("@ExtendedEnd", System.Data.SqlDbType.Int);
				_extendedEndParameter.Direction = ParameterDirection.Input;
				
				if (_extendedEndSet || !ExtendedEnd.IsNull)
				{
					_extendedEndParameter.Value = ExtendedEnd;
				}
				
				
				
				
				SqlParameter _includeDataForSunParameter = myCommand.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Int);
				_includeDataForSunParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForSunSet || !IncludeDataForSun.IsNull)
				{
					_includeDataForSunParameter.Value = IncludeDataForSun;
				}
				
				
				
				
				SqlParameter _includeDataForMonParameter = myCommand.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Int);
				_includeDataForMonParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForMonSet || !IncludeDataForMon.IsNull)
				{
					_includeDataForMonParameter.Value = IncludeDataForMon;
				}
				
				
				
				
				SqlParameter _includeDataForTueParameter = myCommand.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Int);
				_includeDataForTueParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForTueSet || !IncludeDataForTue.IsNull)
				{
					_includeDataForTueParameter.Value = IncludeDataForTue;
				}
				
				
				
				
				SqlParameter _includeDataForWedParameter = myCommand.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Int);
				_includeDataForWedParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForWedSet || !IncludeDataForWed.IsNull)
				{
					_includeDataForWedParameter.Value = IncludeDataForWed;
				}
				
				
				
				
				SqlParameter _includeDataForThuParameter = myCommand.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Int);
				_includeDataForThuParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForThuSet || !IncludeDataForThu.IsNull)
				{
					_includeDataForThuParameter.Value = IncludeDataForThu;
				}
				
				
				
				
				SqlParameter _includeDataForFriParameter = myCommand.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Int);
				_includeDataForFriParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForFriSet || !IncludeDataForFri.IsNull)
				{
					_includeDataForFriParameter.Value = IncludeDataForFri;
				}
				
				
				
				
				SqlParameter _includeDataForSatParameter = myCommand.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Int);
				_includeDataForSatParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForSatSet || !IncludeDataForSat.IsNull)
				{
					_includeDataForSatParameter.Value = IncludeDataForSat;
				}
				
				
				// The connection is opened only after every parameter has been built, so a failure
				// while building them leaves nothing open.
				myConnection.Open();
				// If ExecuteReader throws, no reader exists to close the connection, so the catch
				// closes it and throw rethrows the original exception with its stack trace.
				try
				{
					// CloseConnection ties the connection to the reader: closing the reader also
					// closes the connection.
					myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
				}
				catch
				{
					myConnection.Close();
					throw;
				}

				// Copies the return status only when the parameter already carries a non-null
				// value; otherwise _returnValue keeps whatever an earlier run left.
				if (returnValue.Value != null && returnValue.Value != DBNull.Value)
				{
					_returnValue = (int)returnValue.Value;
				}

			}
			// The caller owns the returned reader and must close it to release the connection
			// opened above.
			return myReader;
		}
						
		/// <summary>
		/// Collect the data for this method and load the results into a dataset
		/// </summary>
		/// <returns>A DataSet containing the data from the Data Store</returns>
		/// <example> 
		/// <code>
		///				DataSet myDataSet = myDb.ExecuteDataSet();
		///				
		///				foreach(DataRow myRow in myDataSet.Tables[0].Rows)
		///				{
		///					Console.WriteLine("Status : {0}", (int) myRow["Status"]);
		///				}
		/// </code>
		/// </example>	
		public virtual DataSet ExecuteDataSet()		
		{
			// Created outside the using blocks so it outlives the command and connection and can
			// be returned after both are disposed.
			DataSet myDataSet = new DataSet();
			using (SqlCommand myCommand = new SqlCommand())
			using (SqlConnection myConnection = new SqlConnection(ConnectionString))
			{
				myCommand.Connection = myConnection;

				myCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_BusinessLineByQueue]";
				myCommand.CommandType = CommandType.StoredProcedure;

				// Every call builds a new command and parameter list, so nothing from a previous
				// run carries over except the instance's fields.
				SqlParameter returnValue = myCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				
				
				
				SqlParameter _queuegroupParameter = myCommand.Parameters.Add("@queuegroup", System.Data.SqlDbType.UniqueIdentifier);
				_queuegroupParameter.Direction = ParameterDirection.Input;
				
				// The same rule as in ExecuteReader: a parameter gets a value only when its
				// argument was set or is not Null, otherwise it is omitted and the procedure
				// default applies.
				if (_queuegroupSet || !queuegroup.IsNull)
				{
					_queuegroupParameter.Value = queuegroup;
				}
				
				
				
				
				SqlParameter _teamParameter = myCommand.Parameters.Add("@Team", System.Data.SqlDbType.UniqueIdentifier);
				_teamParameter.Direction = ParameterDirection.Input;
				
				if (_teamSet || !Team.IsNull)
				{
					_teamParameter.Value = Team;
				}
				
				
				
				
				SqlParameter _start_dateParameter = myCommand.Parameters.Add("@Start_date", System.Data.SqlDbType.DateTime);
				_start_dateParameter.Direction = ParameterDirection.Input;
				
				if (_start_dateSet || !Start_date.IsNull)
				{
					_start_dateParameter.Value = Start_date;
				}
				
				
				
				
				SqlParameter _end_DateParameter = myCommand.Parameters.Add("@End_Date", System.Data.SqlDbType.DateTime);
				_end_DateParameter.Direction = ParameterDirection.Input;
				
				if (_end_DateSet || !End_Date.IsNull)
				{
					_end_DateParameter.Value = End_Date;
				}
				
				
				
				
				SqlParameter _start_RegDayParameter = myCommand.Parameters.Add("@Start_RegDay", System.Data.SqlDbType.Int);
				_start_RegDayParameter.Direction = ParameterDirection.Input;
				
				if (_start_RegDaySet || !Start_RegDay.IsNull)
				{
					_start_RegDayParameter.Value = Start_RegDay;
				}
				
				
				
				
				SqlParameter _end_RegDayParameter = myCommand.Parameters.Add("@End_RegDay", System.Data.SqlDbType.Int);
				_end_RegDayParameter.Direction = ParameterDirection.Input;
				
				if (_end_RegDaySet || !End_RegDay.IsNull)
				{
					_end_RegDayParameter.Value = End_RegDay;
				}
				
				
				
				
				SqlParameter _boolanParameter = myCommand.Parameters.Add("@Boolan", System.Data.SqlDbType.Int);
				_boolanParameter.Direction = ParameterDirection.Input;
				
				if (_boolanSet || !Boolan.IsNull)
				{
					_boolanParameter.Value = Boolan;
				}
				
				
				
				
				SqlParameter _extendedEndParameter = myCommand.Parameters.Add("@ExtendedEnd", System.Data.SqlDbType.Int);
				_extendedEndParameter.Direction = ParameterDirection.Input;
				
				if (_extendedEndSet || !ExtendedEnd.IsNull)
				{
					_extendedEndParameter.Value = ExtendedEnd;
				}
				
				
				
				
				SqlParameter _includeDataForSunParameter = myCommand.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Int);
				_includeDataForSunParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForSunSet || !IncludeDataForSun.IsNull)
				{
					_includeDataForSunParameter.Value = IncludeDataForSun;
				}
				
				
				
				
				SqlParameter _includeDataForMonParameter = myCommand.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Int);
				_includeDataForMonParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForMonSet || !IncludeDataForMon.IsNull)
				{
					_includeDataForMonParameter.Value = IncludeDataForMon;
				}
				
				
				
				
				SqlParameter _includeDataForTueParameter = myCommand.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Int);
				_includeDataForTueParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForTueSet || !IncludeDataForTue.IsNull)
				{
					_includeDataForTueParameter.Value = IncludeDataForTue;
				}
				
				
				
				
				SqlParameter _includeDataForWedParameter = myCommand.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Int);
				_includeDataForWedParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForWedSet || !IncludeDataForWed.IsNull)
				{
					_includeDataForWedParameter.Value = IncludeDataForWed;
				}
				
				
				
				
				SqlParameter _includeDataForThuParameter = myCommand.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Int);
				_includeDataForThuParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForThuSet || !IncludeDataForThu.IsNull)
				{
					_includeDataForThuParameter.Value = IncludeDataForThu;
				}
				
				
				
				
				SqlParameter _includeDataForFriParameter = myCommand.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Int);
				_includeDataForFriParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForFriSet || !IncludeDataForFri.IsNull)
				{
					_includeDataForFriParameter.Value = IncludeDataForFri;
				}
				
				
				
				
				SqlParameter _includeDataForSatParameter = myCommand.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Int);
				_includeDataForSatParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForSatSet || !IncludeDataForSat.IsNull)
				{
					_includeDataForSatParameter.Value = IncludeDataForSat;
				}
				
				
				
				// Opened explicitly; Fill leaves a connection in the state it found it, so it
				// stays open until the using block disposes it.
				myConnection.Open();
				SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCommand);
				
				// Fill adds one DataTable per result set the procedure returns, in the order they
				// arrive.
				myDataAdapter.Fill(myDataSet);
				// Counts only the rows of the first table, not rows changed by the procedure.
				// Example: result sets of 10 and 3 rows give RecordsAffected 10. It requires at
				// least one result set; with none, Tables[0] throws and ReturnValue is not
				// updated.
				_recordsAffected = myDataSet.Tables[0].Rows.Count;
				
				// After Fill has consumed the results, the return parameter holds the procedure's
				// status, so it is copied here when non-null.
				if (returnValue.Value != null && returnValue.Value != DBNull.Value)
				{
					_returnValue = (int)returnValue.Value;
				}

			}
			// The DataSet is disconnected; the connection is closed by the time the caller
			// receives it.
			return myDataSet;
		}
		
		
		/// <summary>
		/// Collect the data for this method and returns a strongly typed List&lt;T&gt;
		/// </summary>
		/// <returns>A List&lt;T&gt; containing the requested values</returns>
		/// <example> 
		/// <code>
		/// 
		/// List&lt;Row&gt; results = myDb.Execute();
		/// 
		/// foreach(Row myRow in results)
		/// {
		///     Console.WriteLine("myRow.Name");
		/// }
		/// </code>
		/// </example>		
		public virtual List<Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueueRow> Execute()
		{
			// Returned empty, not null, when the procedure yields no rows.
			List<Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueueRow> _results = new List<Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueueRow>();
			using (SqlCommand myCommand = new SqlCommand())
			using (SqlConnection myConnection = new SqlConnection(ConnectionString))
			{
				// The command and connection are both disposed at the end of this block, which
				// also closes the connection since no CloseConnection behaviour is used on this
				// path.
				myCommand.Connection = myConnection;

				myCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_BusinessLineByQueue]";
				myCommand.CommandType = CommandType.StoredProcedure;

				// The return parameter is added first, as on the other paths, and read only after
				// the reader has been closed.
				SqlParameter returnValue = myCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				returnValue.Direction = ParameterDirection.ReturnValue;
				
				
				
				SqlParameter _queuegroupParameter = myCommand.Parameters.Add("@queuegroup", System.Data.SqlDbType.UniqueIdentifier);
				_queuegroupParameter.Direction = ParameterDirection.Input;
				
				// Same omission rule as the other paths: a never-set Null argument leaves the
				// parameter without a value.
				if (_queuegroupSet || !queuegroup.IsNull)
				{
					_queuegroupParameter.Value = queuegroup;
				}
				
				
				
				
				SqlParameter _teamParameter = myCommand.Parameters.Add("@Team", System.Data.SqlDbType.UniqueIdentifier);
				_teamParameter.Direction = ParameterDirection.Input;
				
				if (_teamSet || !Team.IsNull)
				{
					_teamParameter.Value = Team;
				}
				
				
				
				
				SqlParameter _start_dateParameter = myCommand.Parameters.Add("@Start_date", System.Data.SqlDbType.DateTime);
				_start_dateParameter.Direction = ParameterDirection.Input;
				
				if (_start_dateSet || !Start_date.IsNull)
				{
					_start_dateParameter.Value = Start_date;
				}
				
				
				
				
				SqlParameter _end_DateParameter = myCommand.Parameters.Add("@End_Date", System.Data.SqlDbType.DateTime);
				_end_DateParameter.Direction = ParameterDirection.Input;
				
				if (_end_DateSet || !End_Date.IsNull)
				{
					_end_DateParameter.Value = End_Date;
				}
				
				
				
				
				SqlParameter _start_RegDayParameter = myCommand.Parameters.Add("@Start_RegDay", System.Data.SqlDbType.Int);
				_start_RegDayParameter.Direction = ParameterDirection.Input;
				
				if (_start_RegDaySet || !Start_RegDay.IsNull)
				{
					_start_RegDayParameter.Value = Start_RegDay;
				}
				
				
				
				
				SqlParameter _end_RegDayParameter = myCommand.Parameters.Add("@End_RegDay", System.Data.SqlDbType.Int);
				_end_RegDayParameter.Direction = ParameterDirection.Input;
				
				if (_end_RegDaySet || !End_RegDay.IsNull)
				{
					_end_RegDayParameter.Value = End_RegDay;
				}
				
				
				
				
				SqlParameter _boolanParameter = myCommand.Parameters.Add("@Boolan", System.Data.SqlDbType.Int);
				_boolanParameter.Direction = ParameterDirection.Input;
				
				if (_boolanSet || !Boolan.IsNull)
				{
					_boolanParameter.Value = Boolan;
				}
				
				
				
				
				SqlParameter _extendedEndParameter = myCommand.Parameters.Add("@ExtendedEnd", System.Data.SqlDbType.Int);
				_extendedEndParameter.Direction = ParameterDirection.Input;
				
				if (_extendedEndSet || !ExtendedEnd.IsNull)
				{
					_extendedEndParameter.Value = ExtendedEnd;
				}
				
				
				
				
				SqlParameter _includeDataForSunParameter = myCommand.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Int);
				_includeDataForSunParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForSunSet || !IncludeDataForSun.IsNull)
				{
					_includeDataForSunParameter.Value = IncludeDataForSun;
				}
				
				
				
				
				SqlParameter _includeDataForMonParameter = myCommand.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Int);
				_includeDataForMonParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForMonSet || !IncludeDataForMon.IsNull)
				{
					_includeDataForMonParameter.Value = IncludeDataForMon;
				}
				
				
				
				
				SqlParameter _includeDataForTueParameter = myCommand.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Int);
				_includeDataForTueParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForTueSet || !IncludeDataForTue.IsNull)
				{
					_includeDataForTueParameter.Value = IncludeDataForTue;
				}
				
				
				
				
				SqlParameter _includeDataForWedParameter = myCommand.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Int);
				_includeDataForWedParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForWedSet || !IncludeDataForWed.IsNull)
				{
					_includeDataForWedParameter.Value = IncludeDataForWed;
				}
				
				
				
				
				SqlParameter _includeDataForThuParameter = myCommand.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Int);
				_includeDataForThuParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForThuSet || !IncludeDataForThu.IsNull)
				{
					_includeDataForThuParameter.Value = IncludeDataForThu;
				}
				
				
				
				
				SqlParameter _includeDataForFriParameter = myCommand.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Int);
				_includeDataForFriParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForFriSet || !IncludeDataForFri.IsNull)
				{
					_includeDataForFriParameter.Value = IncludeDataForFri;
				}
				
				
				
				
				SqlParameter _includeDataForSatParameter = myCommand.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Int);
				_includeDataForSatParameter.Direction = ParameterDirection.Input;
				
				if (_includeDataForSatSet || !IncludeDataForSat.IsNull)
				{
					_includeDataForSatParameter.Value = IncludeDataForSat;
				}
				
				
				// Opened only after all fifteen input parameters are in place.
				myConnection.Open();
				// Called outside the try: if it throws, no reader exists to close, and the using
				// block still closes the connection.
				SqlDataReader myReader = myCommand.ExecuteReader();
				try
				{
					// Each Read advances one row of the first result set; further result sets are
					// not read on this path.
					while (myReader.Read())
					{
						// The row object reads its values from the reader's current row, so it
						// must be built before the next Read moves on.
						Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueueRow record = new Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueueRow(myReader);
						_results.Add(record);
					}
				}
				finally
				{
					// Always call Close when done reading.
					if (!myReader.IsClosed)
					{
						// The reader is closed before its RecordsAffected and the return parameter
						// are read, since both are only final once the reader is closed.
						myReader.Close();
						// Counts rows changed by the procedure's statements, not rows read, so it
						// can differ from the DataSet path's count. It is only updated when the
						// reader was still open at this point.
						_recordsAffected = myReader.RecordsAffected;
					}
				}

				// With the reader closed, the return parameter now holds the status, which is
				// copied when non-null.
				if (returnValue.Value != null && returnValue.Value != DBNull.Value)
				{
					_returnValue = (int)returnValue.Value;
				}

			}
			
			// Holds one row object per row read, in the order the procedure returned them.
			return _results;
		}
		
		/// <summary>
		/// Collect the data for this method, using the specified connectionString, and returns an IDataReader
		/// </summary>
		/// <param name="queuegroup">queuegroup</param>
		/// <param name="team">Team</param>
		/// <param name="start_date">Start_date</param>
		/// <param name="end_Date">End_Date</param>
		/// <param name="start_RegDay">Start_RegDay</param>
		/// <param name="end_RegDay">End_RegDay</param>
		/// <param name="boolan">Boolan</param>
		/// <param name="extendedEnd">ExtendedEnd</param>
		/// <param name="includeDataForSun">IncludeDataForSun</param>
		/// <param name="includeDataForMon">IncludeDataForMon</param>
		/// <param name="includeDataForTue">IncludeDataForTue</param>
		/// <param name="includeDataForWed">IncludeDataForWed</param>
		/// <param name="includeDataForThu">IncludeDataForThu</param>
		/// <param name="includeDataForFri">IncludeDataForFri</param>
		/// <param name="includeDataForSat">IncludeDataForSat</param>
		/// <returns>An open and valid IDataReader</returns>
		/// <example> 
		/// <code>
		///				SqlDataReader myReader = Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue.ExecuteReader(connectionString);
		/// 
		///				while(myReader.Read())
		///				{
		///					Console.WriteLine("Status : {0}", (int) myReader["Status"]);
		///				
		///				}
		///				if (!myReader.IsClosed) {myReader.Close();}
		/// </code>
		/// </example>
		public static SqlDataReader ExecuteReader(string connectionString , SqlGuid queuegroup , SqlGuid team , SqlDateTime start_date , SqlDateTime end_Date , SqlInt32 start_RegDay , SqlInt32 end_RegDay , SqlInt32 boolan , SqlInt32 extendedEnd , SqlInt32 includeDataForSun , SqlInt32 includeDataForMon , SqlInt32 includeDataForTue , SqlInt32 includeDataForWed , SqlInt32 includeDataForThu , SqlInt32 includeDataForFri , SqlInt32 includeDataForSat)
		{
			// The default constructor first calls ConnectionUtilty.GetConnectionString(), and that
			// string is replaced on the next line by the argument.
			Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue myDatabase = new Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue();
			myDatabase.ConnectionString = connectionString;
			
			// Every argument is assigned, so every Set flag becomes true and all fifteen
			// parameters are sent; a Null argument goes as an explicit database NULL instead of
			// using the procedure default. Example: passing SqlInt32.Null for start_RegDay sends
			// @Start_RegDay as NULL.
			myDatabase.queuegroup = queuegroup;
			myDatabase.Team = team;
			myDatabase.Start_date = start_date;
			myDatabase.End_Date = end_Date;
			myDatabase.Start_RegDay = start_RegDay;
			myDatabase.End_RegDay = end_RegDay;
			myDatabase.Boolan = boolan;
			myDatabase.ExtendedEnd = extendedEnd;
			myDatabase.IncludeDataForSun = includeDataForSun;
			myDatabase.IncludeDataForMon = includeDataForMon;
			myDatabase.IncludeDataForTue = includeDataForTue;
			myDatabase.IncludeDataForWed = includeDataForWed;
			myDatabase.IncludeDataForThu = includeDataForThu;
			myDatabase.IncludeDataForFri = includeDataForFri;
			myDatabase.IncludeDataForSat = includeDataForSat;
			// The instance is discarded after this call, so its ReturnValue is not reachable by
			// the caller; the returned reader still holds the connection until the caller closes
			// it.
			return myDatabase.ExecuteReader();
		}
	
		/// <summary>
		/// Collect the data for this method, using the specified connectionString, and load the results into a dataset
		/// </summary>
		/// <param name="queuegroup">queuegroup</param>
		/// <param name="team">Team</param>
		/// <param name="start_date">Start_date</param>
		/// <param name="end_Date">End_Date</param>
		/// <param name="start_RegDay">Start_RegDay</param>
		/// <param name="end_RegDay">End_RegDay</param>
		/// <param name="boolan">Boolan</param>
		/// <param name="extendedEnd">ExtendedEnd</param>
		/// <param name="includeDataForSun">IncludeDataForSun</param>
		/// <param name="includeDataForMon">IncludeDataForMon</param>
		/// <param name="includeDataForTue">IncludeDataForTue</param>
		/// <param name="includeDataForWed">IncludeDataForWed</param>
		/// <param name="includeDataForThu">IncludeDataForThu</param>
		/// <param name="includeDataForFri">IncludeDataForFri</param>
		/// <param name="includeDataForSat">IncludeDataForSat</param>
		/// <returns>A DataSet containing the data from the Data Store</returns>
		/// <example> 
		/// <code>
		///				DataSet myDataSet = Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue.ExecuteDataSet(ConfigurationSettings.AppSettings["connectionString"]);
		///				
		///				foreach(DataRow myRow in myDataSet.Tables[0].Rows)
		///				{
		///					Console.WriteLine("Status : {0}", (int) myRow["Status"]);
		///				}
		/// </code>
		/// </example>	
		public static DataSet ExecuteDataSet(string connectionString , SqlGuid queuegroup , SqlGuid team , SqlDateTime start_date , SqlDateTime end_Date , SqlInt32 start_RegDay , SqlInt32 end_RegDay , SqlInt32 boolan , SqlInt32 extendedEnd , SqlInt32 includeDataForSun , SqlInt32 includeDataForMon , SqlInt32 includeDataForTue , SqlInt32 includeDataForWed , SqlInt32 includeDataForThu , SqlInt32 includeDataForFri , SqlInt32 includeDataForSat)		
		{
			// Same setup as the static ExecuteReader: the default constructor's connection string
			// is overwritten by the argument.
			Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue myDatabase = new Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue();
			myDatabase.ConnectionString = connectionString;
			
			// Assigning all arguments here means this overload can never let the procedure fall
			// back to its own parameter defaults.
			myDatabase.queuegroup = queuegroup;
			myDatabase.Team = team;
			myDatabase.Start_date = start_date;
			myDatabase.End_Date = end_Date;
			myDatabase.Start_RegDay = start_RegDay;
			myDatabase.End_RegDay = end_RegDay;
			myDatabase.Boolan = boolan;
			myDatabase.ExtendedEnd = extendedEnd;
			myDatabase.IncludeDataForSun = includeDataForSun;
			myDatabase.IncludeDataForMon = includeDataForMon;
			myDatabase.IncludeDataForTue = includeDataForTue;
			myDatabase.IncludeDataForWed = includeDataForWed;
			myDatabase.IncludeDataForThu = includeDataForThu;
			myDatabase.IncludeDataForFri = includeDataForFri;
			myDatabase.IncludeDataForSat = includeDataForSat;
			// Only the DataSet comes back; the instance's RecordsAffected and ReturnValue are lost
			// with the instance.
			return myDatabase.ExecuteDataSet();
		}
		
		/// <summary>
		/// Execute a stored procedure via Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue and returns a strongly typed List&lt;T&gt;
		/// </summary>
		/// <param name="queuegroup">queuegroup</param>
		/// <param name="team">Team</param>
		/// <param name="start_date">Start_date</param>
		/// <param name="end_Date">End_Date</param>
		/// <param name="start_RegDay">Start_RegDay</param>
		/// <param name="end_RegDay">End_RegDay</param>
		/// <param name="boolan">Boolan</param>
		/// <param name="extendedEnd">ExtendedEnd</param>
		/// <param name="includeDataForSun">IncludeDataForSun</param>
		/// <param name="includeDataForMon">IncludeDataForMon</param>
		/// <param name="includeDataForTue">IncludeDataForTue</param>
		/// <param name="includeDataForWed">IncludeDataForWed</param>
		/// <param name="includeDataForThu">IncludeDataForThu</param>
		/// <param name="includeDataForFri">IncludeDataForFri</param>
		/// <param name="includeDataForSat">IncludeDataForSat</param>
		/// <returns>A List&lt;T&gt; containing the results</returns>
		/// <example> 
		/// <code>List&lt;Row&gt; myData = Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue.Execute();</code>
		/// </example>		
		public static List<Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueueRow> Execute(string connectionString , SqlGuid queuegroup , SqlGuid team , SqlDateTime start_date , SqlDateTime end_Date , SqlInt32 start_RegDay , SqlInt32 end_RegDay , SqlInt32 boolan , SqlInt32 extendedEnd , SqlInt32 includeDataForSun , SqlInt32 includeDataForMon , SqlInt32 includeDataForTue , SqlInt32 includeDataForWed , SqlInt32 includeDataForThu , SqlInt32 includeDataForFri , SqlInt32 includeDataForSat)
		{
			// Builds a new instance per call, so concurrent calls through this overload share no
			// parameter state.
			Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue myDatabase = new Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue();
			myDatabase.ConnectionString = connectionString;
			
			// As in the other static overloads, every argument is set, so Null arguments are sent
			// as explicit NULLs.
			myDatabase.queuegroup = queuegroup;
			myDatabase.Team = team;
			myDatabase.Start_date = start_date;
			myDatabase.End_Date = end_Date;
			myDatabase.Start_RegDay = start_RegDay;
			myDatabase.End_RegDay = end_RegDay;
			myDatabase.Boolan = boolan;
			myDatabase.ExtendedEnd = extendedEnd;
			myDatabase.IncludeDataForSun = includeDataForSun;
			myDatabase.IncludeDataForMon = includeDataForMon;
			myDatabase.IncludeDataForTue = includeDataForTue;
			myDatabase.IncludeDataForWed = includeDataForWed;
			myDatabase.IncludeDataForThu = includeDataForThu;
			myDatabase.IncludeDataForFri = includeDataForFri;
			myDatabase.IncludeDataForSat = includeDataForSat;
			// Returns the list from the instance Execute; the row count and return status it
			// records stay on the discarded instance.
			return myDatabase.Execute();
		}
			
		
		#endregion // Public Methods
		
}
	#endregion // Cmd_proc_ReportingService_Reports_Voice_BusinessLineByQueue Class
}
