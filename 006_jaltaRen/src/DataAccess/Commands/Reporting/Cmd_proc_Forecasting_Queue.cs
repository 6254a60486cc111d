/*
 * Runs the stored procedure [dbo].[proc_Forecasting_Queue] with six typed input arguments and
 * hands its rows back in one of four shapes: an open SqlDataReader, a new DataSet, a table in a
 * caller's DataSet, or a collection of row objects. Cmd_proc_Forecasting_Queue keeps each input in
 * a SqlTypes field paired with a flag that its property setter raises. Every execution method
 * builds the same seven parameters from those fields before it runs the command. Execute reads
 * each result row into a Cmd_proc_Forecasting_QueueRow by column position, from column 0 for the
 * start time through column 14 for Sunday's agent figure. Runs that capture them leave the
 * procedure's return value and a count in ReturnValue and RecordsAffected, and each static
 * overload wraps a throwaway instance for a single call.
 */
#region Using directives
using System;
using System.Data;
using System.Text;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using jaltaRen.DataAccess;
#endregion

namespace jaltaRen.DataAccess.Commands.Reporting
{
    #region Cmd_proc_Forecasting_QueueRow
    /// <summary>
    /// Holds one result row: a start-time string and, for each day from Monday to Sunday, an
    /// integer count and a double figure. Every field starts as its SqlType's Null, so a column
    /// that is DBNull in the row, or a row that was never loaded, reads back as Null rather than as
    /// zero.
    /// </summary>
    [Serializable]
    public class Cmd_proc_Forecasting_QueueRow
    {
    
        #region Fields
        /// <summary>
        /// Field order matches the reader ordinals that LoadFromReader uses. _starttime is column
        /// 0, and each day then takes two columns, CallsOffered before MannedAgents, so Monday is
        /// columns 1 and 2 and Sunday is columns 13 and 14.
        /// </summary>
        protected SqlString _starttime = SqlString.Null;
        protected SqlInt32 _monday_CallsOffered = SqlInt32.Null;
        protected SqlDouble _monday_MannedAgents = SqlDouble.Null;
        protected SqlInt32 _tuesday_CallsOffered = SqlInt32.Null;
        protected SqlDouble _tuesday_MannedAgents = SqlDouble.Null;
        protected SqlInt32 _wednesday_CallsOffered = SqlInt32.Null;
        protected SqlDouble _wednesday_MannedAgents = SqlDouble.Null;
        protected SqlInt32 _thursday_CallsOffered = SqlInt32.Null;
        protected SqlDouble _thursday_MannedAgents = SqlDouble.Null;
        protected SqlInt32 _friday_CallsOffered = SqlInt32.Null;
        protected SqlDouble _friday_MannedAgents = SqlDouble.Null;
        protected SqlInt32 _saturday_CallsOffered = SqlInt32.Null;
        protected SqlDouble _saturday_MannedAgents = SqlDouble.Null;
        protected SqlInt32 _sunday_CallsOffered = SqlInt32.Null;
        protected SqlDouble _sunday_MannedAgents = SqlDouble.Null;
        #endregion
    
        #region Constructors
        /// <summary>
        /// Leaves every field Null, for a row that is filled in by hand through the property
        /// setters.
        /// </summary>
        public Cmd_proc_Forecasting_QueueRow()
        {
        }

        /// <summary>
        /// The reader must already be positioned on a row by Read(), as Execute does before it
        /// calls this. The constructor only copies the current row and never advances the reader.
        /// </summary>
        public Cmd_proc_Forecasting_QueueRow(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }
        #endregion
    
        #region Load From Reader

        /// <summary>
        /// Reads by ordinal, not by column name, so the procedure's column order and types must
        /// match this layout exactly: column 0 is a string, odd columns 1 to 13 are int, and even
        /// columns 2 to 14 are float. A type mismatch makes GetInt32 or GetDouble throw
        /// InvalidCastException. A null or closed reader is skipped, and the row then stays all
        /// Null.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                // Each IsDBNull test guards the typed getter, which throws on a DBNull column;
                // skipping the getter keeps the field's Null default. The string that GetString
                // returns converts implicitly to SqlString.
                if (!reader.IsDBNull(0)) _starttime = reader.GetString(0);
                if (!reader.IsDBNull(1)) _monday_CallsOffered = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) _monday_MannedAgents = reader.GetDouble(2);
                if (!reader.IsDBNull(3)) _tuesday_CallsOffered = reader.GetInt32(3);
                if (!reader.IsDBNull(4)) _tuesday_MannedAgents = reader.GetDouble(4);
                if (!reader.IsDBNull(5)) _wednesday_CallsOffered = reader.GetInt32(5);
                if (!reader.IsDBNull(6)) _wednesday_MannedAgents = reader.GetDouble(6);
                if (!reader.IsDBNull(7)) _thursday_CallsOffered = reader.GetInt32(7);
                if (!reader.IsDBNull(8)) _thursday_MannedAgents = reader.GetDouble(8);
                if (!reader.IsDBNull(9)) _friday_CallsOffered = reader.GetInt32(9);
                if (!reader.IsDBNull(10)) _friday_MannedAgents = reader.GetDouble(10);
                if (!reader.IsDBNull(11)) _saturday_CallsOffered = reader.GetInt32(11);
                if (!reader.IsDBNull(12)) _saturday_MannedAgents = reader.GetDouble(12);
                if (!reader.IsDBNull(13)) _sunday_CallsOffered = reader.GetInt32(13);
                if (!reader.IsDBNull(14)) _sunday_MannedAgents = reader.GetDouble(14);
            }
        }
        #endregion
    
        #region Public Properties
        /// <summary>
        /// The setters store what they are given with no checks, Null included. Assigning a Null
        /// value is how a caller marks one day's figure as absent, and the other properties are
        /// left unaffected.
        /// </summary>
        public SqlString starttime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }
        
        public SqlInt32 Monday_CallsOffered
        {
            get { return _monday_CallsOffered; }
            set { _monday_CallsOffered = value; }
        }
        
        public SqlDouble Monday_MannedAgents
        {
            get { return _monday_MannedAgents; }
            set { _monday_MannedAgents = value; }
        }
        
        public SqlInt32 Tuesday_CallsOffered
        {
            get { return _tuesday_CallsOffered; }
            set { _tuesday_CallsOffered = value; }
        }
        
        public SqlDouble Tuesday_MannedAgents
        {
            get { return _tuesday_MannedAgents; }
            set { _tuesday_MannedAgents = value; }
        }
        
        public SqlInt32 Wednesday_CallsOffered
        {
            get { return _wednesday_CallsOffered; }
            set { _wednesday_CallsOffered = value; }
        }
        
        public SqlDouble Wednesday_MannedAgents
        {
            get { return _wednesday_MannedAgents; }
            set { _wednesday_MannedAgents = value; }
        }
        
        public SqlInt32 Thursday_CallsOffered
        {
            get { return _thursday_CallsOffered; }
            set { _thursday_CallsOffered = value; }
        }
        
        public SqlDouble Thursday_MannedAgents
        {
            get { return _thursday_MannedAgents; }
            set { _thursday_MannedAgents = value; }
        }
        
        public SqlInt32 Friday_CallsOffered
        {
            get { return _friday_CallsOffered; }
            set { _friday_CallsOffered = value; }
        }
        
        public SqlDouble Friday_MannedAgents
        {
            get { return _friday_MannedAgents; }
            set { _friday_MannedAgents = value; }
        }
        
        public SqlInt32 Saturday_CallsOffered
        {
            get { return _saturday_CallsOffered; }
            set { _saturday_CallsOffered = value; }
        }
        
        public SqlDouble Saturday_MannedAgents
        {
            get { return _saturday_MannedAgents; }
            set { _saturday_MannedAgents = value; }
        }
        
        public SqlInt32 Sunday_CallsOffered
        {
            get { return _sunday_CallsOffered; }
            set { _sunday_CallsOffered = value; }
        }
        
        public SqlDouble Sunday_MannedAgents
        {
            get { return _sunday_MannedAgents; }
            set { _sunday_MannedAgents = value; }
        }
        #endregion
    }
    #endregion
    
    #region Cmd_proc_Forecasting_Queue
    /// <summary>
    /// Wraps calls to the procedure and can be reused. Inputs persist between runs, and each run
    /// rebuilds its command, connection and parameters from the current field values, so a property
    /// changed between two calls affects only the later run. ReturnValue and RecordsAffected are
    /// overwritten by whichever run last assigned them.
    /// </summary>
    public class Cmd_proc_Forecasting_Queue
    {
        #region Constructors
        /// <summary>
        /// Gets its connection string from ConnectionUtilty.GetConnectionString and passes it on
        /// through the string constructor. The static overloads also use this constructor, so that
        /// call still runs before they replace ConnectionString with their own argument.
        /// </summary>
        public Cmd_proc_Forecasting_Queue() : this(ConnectionUtilty.GetConnectionString())
        {
        }
        #endregion
        
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays 0 until a run finds a value that is neither null nor DBNull in the RETURN_VALUE
        /// parameter.
        /// </summary>
        protected int _returnValue;
        /// <summary>
        /// -1 means no count has been taken yet. ExecuteReader never assigns this field,
        /// ExecuteDataSet and FillDataSet set it to a table's row count, and Execute sets it to the
        /// reader's RecordsAffected.
        /// </summary>
        protected int _recordsAffected = -1;
    
        #region Input Properties
        /// <summary>
        /// Each input is a SqlTypes value paired with a Set flag. The flag turns true on any
        /// assignment through the matching PIn_ property, even an assignment of Null, and nothing
        /// in this class resets it. The execute methods use the flag to tell an input assigned Null
        /// from an input never touched.
        /// </summary>
        protected SqlGuid _fKDevice = SqlGuid.Null;
        protected bool _fKDeviceSet;
        protected SqlDateTime _startDate = SqlDateTime.Null;
        protected bool _startDateSet;
        protected SqlDateTime _endDate = SqlDateTime.Null;
        protected bool _endDateSet;
        protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
        protected bool _fKLowTimeIntervalSet;
        protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
        protected bool _fKHighTimeIntervalSet;
        protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
        protected bool _fKReportPeriodIntervalSet;
        #endregion
    
        #region Constructors

        /// <summary>
        /// Stores the string without checking it. An empty or malformed string fails only when a
        /// run opens the connection.
        /// </summary>
        public Cmd_proc_Forecasting_Queue(string connectionString)
        {
            ConnectionString = connectionString;
        }
        #endregion
        
        #region Public Properties
        
        /// <summary>
        /// Each run creates a new SqlConnection from this value, so changing it between runs
        /// redirects only the later runs.
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }
        
        public int ReturnValue
        {
            get { return _returnValue; }
        }
        
        /// <summary>
        /// Holds the count from the last run that assigned it; the field note lists which runs do.
        /// </summary>
        public int RecordsAffected
        {
            get { return _recordsAffected; }
        }
        
        /// <summary>
        /// Assigning a value, even SqlGuid.Null, raises _fKDeviceSet, and every later run then
        /// passes this value. An assigned Null therefore reaches the procedure as DBNull instead of
        /// leaving the parameter without a value.
        /// </summary>
        public SqlGuid PIn_FKDevice
        {
            get { return _fKDevice; }
            set { _fKDevice = value; _fKDeviceSet = true; }
        }
        
        /// <summary>
        /// The start and end dates follow the same flag rule. SqlDateTime can only hold values
        /// inside the range of the DateTime type these are sent as.
        /// </summary>
        public SqlDateTime PIn_StartDate
        {
            get { return _startDate; }
            set { _startDate = value; _startDateSet = true; }
        }
        
        public SqlDateTime PIn_EndDate
        {
            get { return _endDate; }
            set { _endDate = value; _endDateSet = true; }
        }
        
        /// <summary>
        /// The three interval inputs follow the same flag rule and go out as SqlDbType.Int.
        /// </summary>
        public SqlInt32 PIn_FKLowTimeInterval
        {
            get { return _fKLowTimeInterval; }
            set { _fKLowTimeInterval = value; _fKLowTimeIntervalSet = true; }
        }
        
        public SqlInt32 PIn_FKHighTimeInterval
        {
            get { return _fKHighTimeInterval; }
            set { _fKHighTimeInterval = value; _fKHighTimeIntervalSet = true; }
        }
        
        public SqlInt32 PIn_FKReportPeriodInterval
        {
            get { return _fKReportPeriodInterval; }
            set { _fKReportPeriodInterval = value; _fKReportPeriodIntervalSet = true; }
        }
        #endregion
    
        #region Execute Reader
        /// <summary>
        /// ExecuteReader will return type SqlDataReader from the Stored Procedure : proc_Forecasting_Queue.
        /// Notes: Remember to either read all records or close reader.
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
            // The connection is disposed here only if the call throws, because it must stay open
            // for the reader that is returned.
            SqlDataReader reader = null;
            // The command and connection are created for this call. The finally block disposes the
            // command once the reader exists, and the connection's lifetime passes to the returned
            // reader.
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(this.ConnectionString);
            
            try
            {
                cmd.Connection = conn;
                // CommandType.StoredProcedure makes SqlClient call the procedure by name and bind
                // the parameters below by their names, so the order of the Add calls does not
                // matter.
                cmd.CommandText = "[dbo].[proc_Forecasting_Queue]";
                cmd.CommandType = CommandType.StoredProcedure;

                //RETURN_VALUE Parameter
                SqlParameter paramRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                // This parameter receives the integer from the procedure's RETURN statement and
                // carries no input.
                paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

                //FKDevice Input Parameter
                SqlParameter paramFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                paramFKDevice.Direction = ParameterDirection.Input;
                // A parameter gets a value when its property was ever assigned or when it
                // currently holds a non-Null value; the IsNull test also covers a derived class
                // that writes the protected field directly without raising the flag. When neither
                // holds, Value stays null, SqlClient sends no value, and the server treats the
                // argument as omitted.
                if (this._fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    paramFKDevice.Value = this.PIn_FKDevice;
                }

                //StartDate Input Parameter
                SqlParameter paramStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                paramStartDate.Direction = ParameterDirection.Input;
                if (this._startDateSet || !this.PIn_StartDate.IsNull)
                {
                    paramStartDate.Value = this.PIn_StartDate;
                }

                //EndDate Input Parameter
                SqlParameter paramEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                paramEndDate.Direction = ParameterDirection.Input;
                if (this._endDateSet || !this.PIn_EndDate.IsNull)
                {
                    paramEndDate.Value = this.PIn_EndDate;
                }

                //FKLowTimeInterval Input Parameter
                SqlParameter paramFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                paramFKLowTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    paramFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }

                //FKHighTimeInterval Input Parameter
                SqlParameter paramFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                paramFKHighTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    paramFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }

                //FKReportPeriodInterval Input Parameter
                SqlParameter paramFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                paramFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if (this._fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    paramFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }

                conn.Open();
                // CloseConnection ties the connection to the reader: closing or disposing the
                // returned reader also closes the connection, which is the only way the connection
                // gets closed after a successful call.
                reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if(paramRETURN_VALUE.Value != null && paramRETURN_VALUE.Value != System.DBNull.Value)
                    _returnValue = (int)paramRETURN_VALUE.Value;
            }
            catch
            {
                conn.Dispose();
                throw;
            }
            finally
            {
                cmd.Dispose();
            }
            // On success this is never null, because SqlCommand.ExecuteReader either returns a
            // reader or throws into the catch block above.
            return reader;
        }

        /// <summary>
        /// ExecuteReader will return type SqlDataReader from the Stored Procedure : proc_Forecasting_Queue.
        /// Notes: Remember to either read all records or close reader.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKLowTimeInterval, SqlInt32 fKHighTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            // Assigning all six properties raises every Set flag, so every argument is sent and a
            // Null argument goes as DBNull. The instance lives only for this call, so the caller
            // cannot read the ReturnValue it records.
            Cmd_proc_Forecasting_Queue command = new Cmd_proc_Forecasting_Queue();
            command.ConnectionString = connectionString;
            command.PIn_FKDevice = fKDevice;
            command.PIn_StartDate = startDate;
            command.PIn_EndDate = endDate;
            command.PIn_FKLowTimeInterval = fKLowTimeInterval;
            command.PIn_FKHighTimeInterval = fKHighTimeInterval;
            command.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            return command.ExecuteReader();
        }
        #endregion

        #region Execute DataSet
        /// <summary>
        /// ExecuteDataSet will return type DataSet from the Stored Procedure : proc_Forecasting_Queue.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {
            // Unlike ExecuteReader, this method owns the connection for its whole life. It opens
            // the connection, buffers every result set into the new DataSet, and then closes and
            // disposes the connection in finally whether or not Fill throws; exceptions pass
            // through unchanged.
            DataSet ds = new DataSet();
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(this.ConnectionString);
            
            try
            {
                cmd.Connection = conn;
                cmd.CommandText = "[dbo].[proc_Forecasting_Queue]";
                cmd.CommandType = CommandType.StoredProcedure;

                //RETURN_VALUE Parameter
                SqlParameter paramRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

                //FKDevice Input Parameter
                SqlParameter paramFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                paramFKDevice.Direction = ParameterDirection.Input;
                if (this._fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    paramFKDevice.Value = this.PIn_FKDevice;
                }

                //StartDate Input Parameter
                SqlParameter paramStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                paramStartDate.Direction = ParameterDirection.Input;
                if (this._startDateSet || !this.PIn_StartDate.IsNull)
                {
                    paramStartDate.Value = this.PIn_StartDate;
                }

                //EndDate Input Parameter
                SqlParameter paramEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                paramEndDate.Direction = ParameterDirection.Input;
                if (this._endDateSet || !this.PIn_EndDate.IsNull)
                {
                    paramEndDate.Value = this.PIn_EndDate;
                }

                //FKLowTimeInterval Input Parameter
                SqlParameter paramFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                paramFKLowTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    paramFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }

                //FKHighTimeInterval Input Parameter
                SqlParameter paramFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                paramFKHighTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    paramFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }

                //FKReportPeriodInterval Input Parameter
                SqlParameter paramFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                paramFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if (this._fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    paramFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }


                // The adapter reuses this command, so it gets the same parameters that are already
                // bound to it.
                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                // Because the connection is already open when Fill is called, Fill leaves it open
                // afterwards, and the finally block is what closes it.
                conn.Open();
                // Fill adds one table for each result set the procedure returns, named Table,
                // Table1 and so on.
                dataAdapter.Fill(ds);

                // Only the first table is counted. For example, if the procedure returns 96 rows
                // in one result set, RecordsAffected becomes 96; if a second result set of 3 rows
                // follows, it still reads 96; if there is no result set at all, it reads 0.
                if(ds.Tables.Count > 0)
                    _recordsAffected = ds.Tables[0].Rows.Count;
                else
                    _recordsAffected =  0;

                // Fill has consumed every result by this point, so the return parameter already
                // holds its value. A null or DBNull value leaves the previous ReturnValue in
                // place.
                if(paramRETURN_VALUE.Value != null && paramRETURN_VALUE.Value != System.DBNull.Value)
                {
                    _returnValue = (int)paramRETURN_VALUE.Value;
                }
            }
            finally
            {
                // Close runs only if Open succeeded, and Dispose follows in every case, including
                // when Open or Fill threw.
                if(conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                conn.Dispose();
                cmd.Dispose();
            }
            return ds;
        }

        /// <summary>
        /// ExecuteDataSet will return type DataSet from the Stored Procedure : proc_Forecasting_Queue.
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKLowTimeInterval, SqlInt32 fKHighTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_Forecasting_Queue command = new Cmd_proc_Forecasting_Queue();
            command.ConnectionString = connectionString;
            command.PIn_FKDevice = fKDevice;
            command.PIn_StartDate = startDate;
            command.PIn_EndDate = endDate;
            command.PIn_FKLowTimeInterval = fKLowTimeInterval;
            command.PIn_FKHighTimeInterval = fKHighTimeInterval;
            command.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            return command.ExecuteDataSet();
        }
        
        /// <summary>
        /// ExecuteDataSet will return type DataSet from the Stored Procedure : proc_Forecasting_Queue.
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName )
        {
            // Both checks run before any connection is created, so a bad argument never causes a
            // call to the server. An empty table name is rejected in the same way as a null one.
            if(ds == null)
            {
                throw new ArgumentNullException("ds is null");
            }
            
            if(tableName == null || tableName.Length == 0)
            {
                throw new ArgumentNullException("tableName is null or not specified");
            }

            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(this.ConnectionString);
            
            try
            {
                cmd.Connection = conn;
                cmd.CommandText = "[dbo].[proc_Forecasting_Queue]";
                cmd.CommandType = CommandType.StoredProcedure;

                //RETURN_VALUE Parameter
                SqlParameter paramRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

                //FKDevice Input Parameter
                SqlParameter paramFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                paramFKDevice.Direction = ParameterDirection.Input;
                if (this._fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    paramFKDevice.Value = this.PIn_FKDevice;
                }

                //StartDate Input Parameter
                SqlParameter paramStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                paramStartDate.Direction = ParameterDirection.Input;
                if (this._startDateSet || !this.PIn_StartDate.IsNull)
                {
                    paramStartDate.Value = this.PIn_StartDate;
                }

                //EndDate Input Parameter
                SqlParameter paramEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                paramEndDate.Direction = ParameterDirection.Input;
                if (this._endDateSet || !this.PIn_EndDate.IsNull)
                {
                    paramEndDate.Value = this.PIn_EndDate;
                }

                //FKLowTimeInterval Input Parameter
                SqlParameter paramFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                paramFKLowTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    paramFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }

                //FKHighTimeInterval Input Parameter
                SqlParameter paramFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                paramFKHighTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    paramFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }

                //FKReportPeriodInterval Input Parameter
                SqlParameter paramFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                paramFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if (this._fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    paramFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }

                conn.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                // Fill names the first result set tableName and any later ones tableName1,
                // tableName2 and so on. If ds already holds a table with that name, the new rows
                // are added to it. With no primary key on that table, a table that held 10 rows
                // before a run returning 96 rows reports a RecordsAffected of 106.
                dataAdapter.Fill(ds, tableName);

                // The count comes from the table named here, not from any other table already
                // in the caller's DataSet.
                if(ds.Tables.Contains(tableName))
                    _recordsAffected = ds.Tables[tableName].Rows.Count;
                else
                    _recordsAffected =  0;

                if(paramRETURN_VALUE.Value != null && paramRETURN_VALUE.Value != System.DBNull.Value)
                {
                    _returnValue = (int)paramRETURN_VALUE.Value;
                }
            }
            finally
            {
                if(conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                conn.Dispose();
                cmd.Dispose();
            }
        }
        #endregion
        
        #region Execute Object Collection
        /// <summary>
        /// Execute will return strong type Cmd_proc_Forecasting_QueueRowCollection from the Stored Procedure : proc_Forecasting_Queue.
        /// </summary>
        public virtual Cmd_proc_Forecasting_QueueRowCollection Execute()
        {
            // Streams the results straight into row objects without a DataSet. The reader is
            // opened without CloseConnection, so the outer finally, not the reader, closes the
            // connection, while the inner finally closes the reader even when loading a row
            // throws.
            Cmd_proc_Forecasting_QueueRowCollection retValue = new Cmd_proc_Forecasting_QueueRowCollection();
            SqlCommand cmd = new SqlCommand();
            SqlConnection conn = new SqlConnection(this.ConnectionString);
            
            try
            {
                cmd.Connection = conn;
                cmd.CommandText = "[dbo].[proc_Forecasting_Queue]";
                cmd.CommandType = CommandType.StoredProcedure;

                //RETURN_VALUE Parameter
                SqlParameter paramRETURN_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paramRETURN_VALUE.Direction = ParameterDirection.ReturnValue;

                //FKDevice Input Parameter
                SqlParameter paramFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                paramFKDevice.Direction = ParameterDirection.Input;
                if (this._fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    paramFKDevice.Value = this.PIn_FKDevice;
                }

                //StartDate Input Parameter
                SqlParameter paramStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                paramStartDate.Direction = ParameterDirection.Input;
                if (this._startDateSet || !this.PIn_StartDate.IsNull)
                {
                    paramStartDate.Value = this.PIn_StartDate;
                }

                //EndDate Input Parameter
                SqlParameter paramEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                paramEndDate.Direction = ParameterDirection.Input;
                if (this._endDateSet || !this.PIn_EndDate.IsNull)
                {
                    paramEndDate.Value = this.PIn_EndDate;
                }

                //FKLowTimeInterval Input Parameter
                SqlParameter paramFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                paramFKLowTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    paramFKLowTimeInterval.Value = this.PIn_FKLowTimeInterval;
                }

                //FKHighTimeInterval Input Parameter
                SqlParameter paramFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                paramFKHighTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    paramFKHighTimeInterval.Value = this.PIn_FKHighTimeInterval;
                }

                //FKReportPeriodInterval Input Parameter
                SqlParameter paramFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                paramFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if (this._fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    paramFKReportPeriodInterval.Value = this.PIn_FKReportPeriodInterval;
                }

                conn.Open();
                SqlDataReader reader = cmd.ExecuteReader();
                try
                {
                    // Read advances only through the first result set; rows of any later result
                    // set are never read into the collection.
                    while (reader.Read())
                    {
                        // The row copies its values when it is constructed, so it stays valid
                        // after the reader moves on and after the connection closes.
                        Cmd_proc_Forecasting_QueueRow row = new Cmd_proc_Forecasting_QueueRow(reader);
                        retValue.Add(row);
                    }
                }
                finally
                {    
                    // SqlDataReader gives its final RecordsAffected only once it is closed, so the
                    // count is read after Close. The count covers rows changed by INSERT, UPDATE
                    // or DELETE statements and is -1 when the procedure only selects, so it is not
                    // the number of rows collected.
                    if (!reader.IsClosed)
                    {
                        reader.Close();

                        _recordsAffected = reader.RecordsAffected;
                    }
                }
                
                // The return parameter carries the procedure's value only after the reader has
                // been closed, which is why this check comes after the inner finally.
                if(paramRETURN_VALUE.Value != null && paramRETURN_VALUE.Value != System.DBNull.Value)
                {
                    _returnValue = (int)paramRETURN_VALUE.Value;
                }
            }
            finally
            {
                if(conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                conn.Dispose();
                cmd.Dispose();
            }
            return retValue;
        }

        /// <summary>
        /// Execute will return strong type Cmd_proc_Forecasting_QueueRowCollection from the Stored Procedure : proc_Forecasting_Queue.
        /// </summary>
        public static Cmd_proc_Forecasting_QueueRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKLowTimeInterval, SqlInt32 fKHighTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            // Follows the same pattern as the other static overloads. The collection it returns
            // does not depend on the connection, which is closed before the collection comes back.
            Cmd_proc_Forecasting_Queue command = new Cmd_proc_Forecasting_Queue();
            command.ConnectionString = connectionString;
            command.PIn_FKDevice = fKDevice;
            command.PIn_StartDate = startDate;
            command.PIn_EndDate = endDate;
            command.PIn_FKLowTimeInterval = fKLowTimeInterval;
            command.PIn_FKHighTimeInterval = fKHighTimeInterval;
            command.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            return command.Execute();
        }
        #endregion
        
        #region To String Method
        /// <summary>
        /// Builds readable call text from the current inputs: the guid and the dates are wrapped in
        /// single quotes and the integers are left bare. A Null input prints as Null, so with only
        /// FKLowTimeInterval set to 5 the text is exec [dbo].[proc_Forecasting_Queue] 'Null' ,
        /// 'Null' , 'Null' , 5 , Null , Null. The execute methods never use this string, because
        /// they bind real parameters instead.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("exec [dbo].[proc_Forecasting_Queue]");
            sb.Append(string.Format(" '{0}' ,", this.PIn_FKDevice));
            sb.Append(string.Format(" '{0}' ,", this.PIn_StartDate));
            sb.Append(string.Format(" '{0}' ,", this.PIn_EndDate));
            sb.Append(string.Format(" {0} ,", this.PIn_FKLowTimeInterval));
            sb.Append(string.Format(" {0} ,", this.PIn_FKHighTimeInterval));
            sb.Append(string.Format(" {0} ", this.PIn_FKReportPeriodInterval));
            return sb.ToString();
        }
        #endregion
    }
    #endregion
}
