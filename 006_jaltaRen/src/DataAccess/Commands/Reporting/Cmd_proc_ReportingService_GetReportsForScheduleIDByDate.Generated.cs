/*
 * Runs one stored procedure with a schedule identifier and a date, and offers four ways to take
 * its result: an open reader handed to the caller, a new DataSet, rows added to a caller's
 * DataSet, or a typed collection of row objects. Each instance method builds a fresh command and
 * connection from ConnectionString and adds the return-value and two input parameters in the same
 * way. After execution it stores the procedure's return value, and in three of the methods a row
 * or record count, in fields read through ReturnValue and RecordsAffected. The static overloads
 * create an instance, set the connection string and both inputs, and call the matching instance
 * method.
 */
using System.Data;


namespace jaltaRen.DataAccess.Commands.Reporting 
{

	/// <summary>
	/// An instance keeps its inputs and results between calls, so running a second execution method
	/// overwrites ReturnValue and RecordsAffected with the latest results. A run that does not
	/// assign one of them leaves the earlier value in place.
	/// </summary>
	public class Cmd_proc_ReportingService_GetReportsForScheduleIDByDate
    {
        #region ExecutionMethods
        /// <summary>
        /// Returns an open reader that the caller owns. If Open or ExecuteReader throws, the
        /// connection is disposed here before the exception propagates.
        /// </summary>
        public virtual System.Data.SqlClient.SqlDataReader ExecuteReader()
		{
			System.Data.SqlClient.SqlDataReader reader = null;

			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(this.ConnectionString);
			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetReportsForScheduleIDByDate]";
				command.CommandType = System.Data.CommandType.StoredProcedure;

				// For stored procedures SqlClient binds parameters by name, so the order in which
				// they are added does not matter.
				System.Data.SqlClient.SqlParameter parameterreturnValue = command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				parameterreturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
				System.Data.SqlClient.SqlParameter parameterscheduleID = command.Parameters.Add("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier);
				parameterscheduleID.Direction = ParameterDirection.Input;
				// A value is sent when the setter has been called, even with SqlGuid.Null, or when
				// the field holds a non-null value. Otherwise Value is left unassigned. Within
				// this class the field changes only through the setter, which also raises the
				// flag.
				if (this._scheduleIDSet || !PIn_ScheduleID.IsNull)
					parameterscheduleID.Value = PIn_ScheduleID;
				System.Data.SqlClient.SqlParameter parameterdaterange = command.Parameters.Add("@daterange", System.Data.SqlDbType.DateTime);
				parameterdaterange.Direction = ParameterDirection.Input;
				if (this._daterangeSet || !PIn_daterange.IsNull)
					parameterdaterange.Value = PIn_daterange;

				connection.Open();
				// CloseConnection ties the connection's lifetime to the reader. The caller must
				// close or dispose the returned reader, or the connection leaks; the connection is
				// deliberately not disposed here once the reader is returned.
				reader = command.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
				if (parameterreturnValue.Value != null && parameterreturnValue.Value != System.DBNull.Value)
					this._returnValue = (int)parameterreturnValue.Value;
			}
			catch
			{
				connection.Dispose();
				throw;
			}
			finally
			{
				// The command is disposed on every path. The connection is not part of the
				// command's disposal, and on success the returned reader still owns it.
				command.Dispose();
			}
			return reader;
		}
		public virtual System.Data.DataSet ExecuteDataSet()
		{
			System.Data.DataSet dataSet = new System.Data.DataSet();

			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(this.ConnectionString);
			try
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_GetReportsForScheduleIDByDate]";
				command.CommandType = System.Data.CommandType.StoredProcedure;

				System.Data.SqlClient.SqlParameter parameterreturnValue = command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				parameterreturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
				System.Data.SqlClient.SqlParameter parameterscheduleID = command.Parameters.Add("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier);
				parameterscheduleID.Direction = ParameterDirection.Input;
				if (this._scheduleIDSet || !PIn_ScheduleID.IsNull)
					parameterscheduleID.Value = PIn_ScheduleID;
				System.Data.SqlClient.SqlParameter parameterdaterange = command.Parameters.Add("@daterange", System.Data.SqlDbType.DateTime);
				parameterdaterange.Direction = ParameterDirection.Input;
				if (this._daterangeSet || !PIn_daterange.IsNull)
					parameterdaterange.Value = PIn_daterange;

				connection.Open();
				// The adapter receives a connection that is already open, and Fill leaves it in
				// that state, so the finally block below closes it.
				System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(command);
				adapter.Fill(dataSet);
				// Only the first table is counted, and Fill adds one table for each result set. If
				// the procedure returns 3 rows and then 5 rows in a second set, RecordsAffected is
				// 3.
				this._recordsAffected = dataSet.Tables[0].Rows.Count;
				// This is read after Fill has consumed every result set, which is when SqlClient
				// fills in the return-value parameter.
				if (parameterreturnValue.Value != null && parameterreturnValue.Value != System.DBNull.Value)
					this._returnValue = (int)parameterreturnValue.Value;
			}
			finally
			{
				// Close runs only if Open succeeded. Dispose follows on every path, including when
				// Open or Fill threw.
				if (connection.State == ConnectionState.Open)
				{
					connection.Close();
				}
				connection.Dispose();
				command.Dispose();
			}
			return dataSet;
		}

		/// <summary>
		/// Puts the result into a DataSet the caller owns instead of creating a new one. Both
		/// arguments are checked before any connection object is created.
		/// </summary>
		public virtual void FillDataSet(System.Data.DataSet ds, string tableName) 
		{
            if (ds == null)
                throw new System.ArgumentNullException("ds is null");
            if (tableName == null || tableName.Length == 0)	
			    throw new System.ArgumentNullException("tableName is null or not specified");

			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(this.ConnectionString);
			try
			{
				command.Connection = connection;
                command.CommandText = "[dbo].[proc_ReportingService_GetReportsForScheduleIDByDate]";
				command.CommandType = System.Data.CommandType.StoredProcedure;

				System.Data.SqlClient.SqlParameter parameterreturnValue = command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				parameterreturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
				System.Data.SqlClient.SqlParameter parameterscheduleID = command.Parameters.Add("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier);
				parameterscheduleID.Direction = ParameterDirection.Input;
				if (this._scheduleIDSet || !PIn_ScheduleID.IsNull)
					parameterscheduleID.Value = PIn_ScheduleID;
				System.Data.SqlClient.SqlParameter parameterdaterange = command.Parameters.Add("@daterange", System.Data.SqlDbType.DateTime);
				parameterdaterange.Direction = ParameterDirection.Input;
				if (this._daterangeSet || !PIn_daterange.IsNull)
					parameterdaterange.Value = PIn_daterange;

				connection.Open();
                System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(command);
				// The first result table is named tableName. If ds already holds a table of that
				// name, the new rows go into it, so a table with 2 existing rows that gains 4
				// gives a count of 6.
				adapter.Fill(ds, tableName);
				// This counts the rows of the table named tableName, even when ds already holds
				// other tables.
				this._recordsAffected = ds.Tables[tableName].Rows.Count;
				if (parameterreturnValue.Value != null && parameterreturnValue.Value != System.DBNull.Value)
					this._returnValue = (int)parameterreturnValue.Value;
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
		/// <summary>
		/// Turns each result row into a row object that reads its columns by position, keeping the
		/// reader's order. An empty result gives an empty collection, not null.
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetReportsForScheduleIDByDateRowCollection Execute()
		{
            Cmd_proc_ReportingService_GetReportsForScheduleIDByDateRowCollection coll = new Cmd_proc_ReportingService_GetReportsForScheduleIDByDateRowCollection();
			System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
			System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(this.ConnectionString);
			try
			{
				command.Connection = connection;
                command.CommandText = "[dbo].[proc_ReportingService_GetReportsForScheduleIDByDate]";
				command.CommandType = System.Data.CommandType.StoredProcedure;

				System.Data.SqlClient.SqlParameter parameterreturnValue = command.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
				parameterreturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
				System.Data.SqlClient.SqlParameter parameterscheduleID = command.Parameters.Add("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier);
				parameterscheduleID.Direction = ParameterDirection.Input;
				if (this._scheduleIDSet || !PIn_ScheduleID.IsNull)
					parameterscheduleID.Value = PIn_ScheduleID;
				System.Data.SqlClient.SqlParameter parameterdaterange = command.Parameters.Add("@daterange", System.Data.SqlDbType.DateTime);
				parameterdaterange.Direction = ParameterDirection.Input;
				if (this._daterangeSet || !PIn_daterange.IsNull)
					parameterdaterange.Value = PIn_daterange;

				connection.Open();
				// This reader is opened without CommandBehavior.CloseConnection, so the connection
				// is closed by the outer finally and not by the reader.
				System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader();
				try
				{
					while (reader.Read())
					{
                        Cmd_proc_ReportingService_GetReportsForScheduleIDByDateRow row = new Cmd_proc_ReportingService_GetReportsForScheduleIDByDateRow(reader);
						coll.Add(row);
					}
				}
				finally
				{
					// The reader is closed before the return value is read below, because
					// SqlClient fills return-value parameters only after the reader closes.
					// RecordsAffected is taken after Close, so it counts rows changed by
					// data-modifying statements, not rows read, and can differ from coll.Count.
					if(!reader.IsClosed)
					{
						reader.Close();
						this._recordsAffected = reader.RecordsAffected;
					}
				}
				if (parameterreturnValue.Value != null && parameterreturnValue.Value != System.DBNull.Value)
					this._returnValue = (int)parameterreturnValue.Value;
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
			return coll;
		}
		
		/// <summary>
		/// Each argument goes through a property setter, so both inputs count as set and are sent
		/// even when they are SqlGuid.Null or SqlDateTime.Null. The results stay on a temporary
		/// instance, so these overloads give no access to ReturnValue or RecordsAffected.
		/// </summary>
		public static System.Data.SqlClient.SqlDataReader ExecuteReader( string connectionString  
			, System.Data.SqlTypes.SqlGuid scheduleID
			, System.Data.SqlTypes.SqlDateTime daterange
			) 
		{ 
			// The parameterless constructor first fetches a default connection string, and the
			// next line replaces it.
			Cmd_proc_ReportingService_GetReportsForScheduleIDByDate sequence = 
			  new Cmd_proc_ReportingService_GetReportsForScheduleIDByDate();
			sequence.ConnectionString = connectionString;
			sequence.PIn_ScheduleID = scheduleID;
			sequence.PIn_daterange = daterange;
			return sequence.ExecuteReader();
		}
		public static System.Data.DataSet ExecuteDataSet( string connectionString  
			, System.Data.SqlTypes.SqlGuid scheduleID
			, System.Data.SqlTypes.SqlDateTime daterange
			) 
		{ 
			Cmd_proc_ReportingService_GetReportsForScheduleIDByDate sequence = 
			  new Cmd_proc_ReportingService_GetReportsForScheduleIDByDate();
			sequence.ConnectionString = connectionString;
			sequence.PIn_ScheduleID = scheduleID;
			sequence.PIn_daterange = daterange;
			return sequence.ExecuteDataSet();
		}
		public static Cmd_proc_ReportingService_GetReportsForScheduleIDByDateRowCollection Execute( string connectionString  
			, System.Data.SqlTypes.SqlGuid scheduleID
			, System.Data.SqlTypes.SqlDateTime daterange
			)
		{
			Cmd_proc_ReportingService_GetReportsForScheduleIDByDate sequence = 
			  new Cmd_proc_ReportingService_GetReportsForScheduleIDByDate();
			sequence.ConnectionString = connectionString;
			sequence.PIn_ScheduleID = scheduleID;
			sequence.PIn_daterange = daterange;
			return sequence.Execute();
		} 

        protected string _connectionString = string.Empty;
        /// <summary>
        /// Gets/Sets the connection string to be used when executing.
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }
        #endregion

        #region ReturnValueProperties
        /// <summary>
        /// Stays 0 until a run gets a non-null return value.
        /// </summary>
        protected int _returnValue;
        /// <summary>
        /// Stays -1 until ExecuteDataSet, FillDataSet or Execute assigns a count. ExecuteReader
        /// never sets it.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Gets the return value of the stored procedure.
        /// </summary>
        public int ReturnValue
        {
            get { return _returnValue; }
        }
        /// <summary>
        /// Gets the number of records affected.
        /// </summary>
        public int RecordsAffected
        {
            get { return _recordsAffected; }
        }
        #endregion

        #region ParameterListProperties
        protected System.Data.SqlTypes.SqlGuid _scheduleID = System.Data.SqlTypes.SqlGuid.Null;
        /// <summary>
        /// These flags record that the caller assigned a value, so an explicitly assigned null is
        /// still passed as the parameter value.
        /// </summary>
        protected bool _scheduleIDSet = false;
        protected System.Data.SqlTypes.SqlDateTime _daterange = System.Data.SqlTypes.SqlDateTime.Null;
        protected bool _daterangeSet = false;

        /// <summary>
        /// scheduleID parameter for the stored procedure.
        /// </summary>
        public System.Data.SqlTypes.SqlGuid PIn_ScheduleID
        {
            get { return _scheduleID; }
            set
            {
                _scheduleID = value;
                _scheduleIDSet = true;
            }
        }
        /// <summary>
        /// daterange parameter for the stored procedure.
        /// </summary>
        public System.Data.SqlTypes.SqlDateTime PIn_daterange
        {
            get { return _daterange; }
            set
            {
                _daterange = value;
                _daterangeSet = true;
            }
        }
        #endregion

        #region constructors
        public Cmd_proc_ReportingService_GetReportsForScheduleIDByDate() : this(jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString()) { }
        public Cmd_proc_ReportingService_GetReportsForScheduleIDByDate(string connectionString) 
        {
            ConnectionString = connectionString;
        }
        #endregion //constructors
    }
}
