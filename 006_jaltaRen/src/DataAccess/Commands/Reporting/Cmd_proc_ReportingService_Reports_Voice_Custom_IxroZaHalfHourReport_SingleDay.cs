/*
 * Wraps one SQL Server stored procedure so that callers can run it and get its result as a live
 * reader, a new DataSet, rows added to their own DataSet, or a typed row collection. The command
 * class holds seven input values, each paired with a flag that records whether a caller assigned
 * it, plus the connection string. Every execute method builds a fresh SqlCommand and SqlConnection
 * from that state, runs the procedure, and stores the procedure's return value and a row count for
 * later reading. The row class copies one result row by column position into SqlTypes fields, and
 * the list-returning Execute builds one such row per record read. The static overloads create a
 * command, assign all inputs and call the matching instance method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    
    /// <summary>
    /// One result row of the procedure, held in SqlTypes so that a database NULL stays
    /// distinguishable from zero or an empty string; a row made with the parameterless constructor
    /// has every field Null.
    /// </summary>
    [Serializable]
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRow
    {
        /// <summary>
        /// Every field starts as its type's Null and keeps that value when the matching column is
        /// NULL, so a caller must check IsNull before reading Value.
        /// </summary>
        protected SqlString _starttime = SqlString.Null;
        protected SqlDouble _offered = SqlDouble.Null;
        protected SqlDouble _oneCount = SqlDouble.Null;
        protected SqlDouble _twoCount = SqlDouble.Null;
        protected SqlDouble _threeCount = SqlDouble.Null;
        protected SqlDouble _fourCount = SqlDouble.Null;
        protected SqlDouble _fivecount = SqlDouble.Null;
        protected SqlDouble _sixCount = SqlDouble.Null;
        protected SqlDouble _sevenCount = SqlDouble.Null;
        protected SqlDouble _abandoned = SqlDouble.Null;
        public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRow()
        {
        }
        /// <summary>
        /// Reads only the record the reader is positioned on, so the caller must already have
        /// called Read and got true, as Execute does.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRow(SqlDataReader reader)
        {
            this.LoadFromReader(reader);
        }
        /// <summary>
        /// Maps columns purely by ordinal: column 0 is the start time text and columns 1 to 9 are
        /// read as doubles, so the procedure's SELECT list must keep exactly this order and these
        /// types. GetString and GetDouble do not convert, so a column of another SQL type (an int
        /// count, for example) throws InvalidCastException rather than being coerced.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader leaves the row untouched, which means all fields stay Null
            // instead of an exception being thrown.
            if (reader != null && !reader.IsClosed)
            {
                // Each column is tested for NULL before reading, because GetString or GetDouble on
                // a NULL column throws; a NULL column leaves the field at its Null default.
                if (!reader.IsDBNull(0)){
                    _starttime = reader.GetString(0);
                }
                if (!reader.IsDBNull(1)){
                    _offered = reader.GetDouble(1);
                }
                if (!reader.IsDBNull(2)){
                    _oneCount = reader.GetDouble(2);
                }
                if (!reader.IsDBNull(3)){
                    _twoCount = reader.GetDouble(3);
                }
                if (!reader.IsDBNull(4)){
                    _threeCount = reader.GetDouble(4);
                }
                if (!reader.IsDBNull(5)){
                    _fourCount = reader.GetDouble(5);
                }
                if (!reader.IsDBNull(6)){
                    _fivecount = reader.GetDouble(6);
                }
                if (!reader.IsDBNull(7)){
                    _sixCount = reader.GetDouble(7);
                }
                if (!reader.IsDBNull(8)){
                    _sevenCount = reader.GetDouble(8);
                }
                if (!reader.IsDBNull(9)){
                    _abandoned = reader.GetDouble(9);
                }
            }
        }
        /// <summary>
        /// The public names differ in case from one property to the next and are part of the type's
        /// public surface, so renaming any of them breaks every caller and binding that uses the
        /// current name.
        /// </summary>
        public SqlString starttime
        {
            get
            {
                return _starttime;
            }
            set
            {
                _starttime = value;
            }
        }
        public SqlDouble Offered
        {
            get
            {
                return _offered;
            }
            set
            {
                _offered = value;
            }
        }
        public SqlDouble OneCount
        {
            get
            {
                return _oneCount;
            }
            set
            {
                _oneCount = value;
            }
        }
        public SqlDouble twoCount
        {
            get
            {
                return _twoCount;
            }
            set
            {
                _twoCount = value;
            }
        }
        public SqlDouble threeCount
        {
            get
            {
                return _threeCount;
            }
            set
            {
                _threeCount = value;
            }
        }
        public SqlDouble fourCount
        {
            get
            {
                return _fourCount;
            }
            set
            {
                _fourCount = value;
            }
        }
        public SqlDouble fivecount
        {
            get
            {
                return _fivecount;
            }
            set
            {
                _fivecount = value;
            }
        }
        public SqlDouble sixCount
        {
            get
            {
                return _sixCount;
            }
            set
            {
                _sixCount = value;
            }
        }
        public SqlDouble sevenCount
        {
            get
            {
                return _sevenCount;
            }
            set
            {
                _sevenCount = value;
            }
        }
        public SqlDouble Abandoned
        {
            get
            {
                return _abandoned;
            }
            set
            {
                _abandoned = value;
            }
        }
    }
    /// <summary>
    /// Holds the inputs for one procedure call and runs it. An instance can be executed repeatedly,
    /// and ReturnValue and RecordsAffected reflect the most recent run that set them.
    /// </summary>
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDay
    {
        /// <summary>
        /// Stays 0 until a run receives a non-null return value, and a later run that gets none
        /// leaves the previous value in place.
        /// </summary>
        protected int _returnValue;
        /// <summary>
        /// Each Set flag turns true once its property setter runs and is never reset, so a value
        /// assigned once keeps being sent on every later execution of the same instance.
        /// </summary>
        protected bool _fKDeviceSet = false;
        protected bool _startDateSet = false;
        protected bool _endDateSet = false;
        protected bool _fKDaySet = false;
        protected bool _fKHighTimeIntervalSet = false;
        protected bool _fKLowTimeIntervalSet = false;
        protected bool _fKReportPeriodIntervalSet = false;
        /// <summary>
        /// Takes its connection string from ConnectionUtilty.GetConnectionString; the static
        /// helpers also go through this constructor before overwriting the string.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDay() : this(ConnectionUtilty.GetConnectionString())
        {
        }
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Starts at -1, which is the value seen before any run and after an Execute whose reader
        /// was already closed when its finally block ran.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// All inputs start as Null; while an input is unassigned, its SqlParameter Value stays
        /// null, and SqlClient then omits the parameter, so the procedure's own default applies.
        /// </summary>
        protected SqlGuid _fKDevice = SqlGuid.Null;
        protected SqlDateTime _startDate = SqlDateTime.Null;
        protected SqlDateTime _endDate = SqlDateTime.Null;
        protected SqlInt32 _fKDay = SqlInt32.Null;
        protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
        protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
        protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
        public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDay(string connectionString)
        {
            // No check is made here; the string is only used when an execute method creates its
            // connection, so a bad value fails at Open.
            ConnectionString = connectionString;
        }
        /// <summary>
        /// Read each time an execute method creates its connection, so changing it between calls
        /// redirects only the next run.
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
        public int ReturnValue
        {
            get
            {
                return _returnValue;
            }
        }

        /// <summary>
        /// Its meaning depends on the method last run: the first table's row count for
        /// ExecuteDataSet, rows added for FillDataSet, and the reader's RecordsAffected for
        /// Execute.
        /// </summary>
        public int RecordsAffected
        {
            get
            {
                return _recordsAffected;
            }
        }
        /// <summary>
        /// Assigning any value, SqlGuid.Null included, marks the input as set, so SqlGuid.Null is
        /// then sent as an explicit database NULL instead of letting the procedure's default apply.
        /// </summary>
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
        public SqlDateTime PIn_StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                _startDate = value;
                _startDateSet = true;
            }
        }
        public SqlDateTime PIn_EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                _endDate = value;
                _endDateSet = true;
            }
        }
        public SqlInt32 PIn_FKDay
        {
            get
            {
                return _fKDay;
            }
            set
            {
                _fKDay = value;
                _fKDaySet = true;
            }
        }
        public SqlInt32 PIn_FKHighTimeInterval
        {
            get
            {
                return _fKHighTimeInterval;
            }
            set
            {
                _fKHighTimeInterval = value;
                _fKHighTimeIntervalSet = true;
            }
        }
        public SqlInt32 PIn_FKLowTimeInterval
        {
            get
            {
                return _fKLowTimeInterval;
            }
            set
            {
                _fKLowTimeInterval = value;
                _fKLowTimeIntervalSet = true;
            }
        }
        public SqlInt32 PIn_FKReportPeriodInterval
        {
            get
            {
                return _fKReportPeriodInterval;
            }
            set
            {
                _fKReportPeriodInterval = value;
                _fKReportPeriodIntervalSet = true;
            }
        }
        /// <summary>
        /// Returns a reader the caller owns. Because it is opened with CloseConnection, closing or
        /// disposing the reader also closes the connection, so the caller must always close it to
        /// release the connection.
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
            SqlDataReader reader = null;

            // A new command and connection are built on every call, so instances never share an
            // open connection between runs.
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);

            try
            {
                cmd.Connection= cn;
                // Each of the four execute methods repeats the same procedure name and parameter
                // list, so a change to the procedure's signature must be made in all of them.
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDay]";
                cmd.CommandType = CommandType.StoredProcedure;
                
                // Registered first with direction ReturnValue so that the procedure's RETURN
                // status can be read back from paraRet after execution.
                SqlParameter paraRet = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paraRet.Direction = ParameterDirection.ReturnValue;
                
                SqlParameter paraFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                paraFKDevice.Direction = ParameterDirection.Input;
                // In practice the flag decides whether the value is sent; the IsNull test matters
                // only if a derived class writes the protected field without the setter. Example:
                // never assigning PIn_FKDevice leaves the flag false and the field Null, so Value
                // stays null and @FKDevice is omitted.
                if (_fKDeviceSet || !(PIn_FKDevice.IsNull)) 
                    paraFKDevice.Value = PIn_FKDevice;
                
                SqlParameter paraStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                paraStartDate.Direction = ParameterDirection.Input;
                if (_startDateSet || !(PIn_StartDate.IsNull)) 
                    paraStartDate.Value = PIn_StartDate;
                
                SqlParameter paraEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                paraEndDate.Direction = ParameterDirection.Input;
                if (_endDateSet || !(PIn_EndDate.IsNull)) 
                    paraEndDate.Value = PIn_EndDate;
                
                SqlParameter paraFKDay = cmd.Parameters.Add("@FKDay", SqlDbType.Int);
                paraFKDay.Direction = ParameterDirection.Input;
                if (_fKDaySet || !(PIn_FKDay.IsNull)) 
                    paraFKDay.Value = PIn_FKDay;
                
                SqlParameter paraFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                paraFKHighTimeInterval.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet || !(PIn_FKHighTimeInterval.IsNull)) 
                    paraFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                
                SqlParameter paraFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                paraFKLowTimeInterval.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet || !(PIn_FKLowTimeInterval.IsNull)) 
                    paraFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                
                SqlParameter paraFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                paraFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if (_fKReportPeriodIntervalSet || !(PIn_FKReportPeriodInterval.IsNull)) 
                    paraFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                cn.Open();
                // CloseConnection hands ownership of the connection to the reader; nothing in this
                // method closes the connection on success.
                reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                
                // The return value is copied only when the parameter holds a real value, so
                // ReturnValue otherwise keeps whatever an earlier run left there.
                if (paraRet.Value != null && paraRet.Value != DBNull.Value)
                {
                    _returnValue = (int)paraRet.Value;
                }
            }
            catch
            {
                // If no reader exists, nothing else would ever close the connection, so it is
                // disposed here before the exception is rethrown unchanged.
                if (reader == null)
                {
                    cn.Dispose();
                }
                throw;
            }
            finally
            {
                
                // Only the command object is disposed; the connection stays with the returned
                // reader.
                cmd.Dispose();
            }
            return reader;
        }
        /// <summary>
        /// Always returns a new DataSet filled from the procedure's result sets, and it sets
        /// RecordsAffected to the row count of the first table only, not to a count of rows changed
        /// in the database.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {

            DataSet dataSet = new DataSet();
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);

            try
            {
                cmd.Connection= cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDay]";
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter paraRet = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paraRet.Direction = ParameterDirection.ReturnValue;
                
                SqlParameter paraFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                paraFKDevice.Direction = ParameterDirection.Input;
                if (_fKDeviceSet || !(PIn_FKDevice.IsNull)) 
                    paraFKDevice.Value = PIn_FKDevice;
                
                SqlParameter paraStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                paraStartDate.Direction = ParameterDirection.Input;
                if (_startDateSet || !(PIn_StartDate.IsNull)) 
                    paraStartDate.Value = PIn_StartDate;
                
                SqlParameter paraEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                paraEndDate.Direction = ParameterDirection.Input;
                if (_endDateSet || !(PIn_EndDate.IsNull)) 
                    paraEndDate.Value = PIn_EndDate;
                
                SqlParameter paraFKDay = cmd.Parameters.Add("@FKDay", SqlDbType.Int);
                paraFKDay.Direction = ParameterDirection.Input;
                if (_fKDaySet || !(PIn_FKDay.IsNull)) 
                    paraFKDay.Value = PIn_FKDay;
                
                SqlParameter paraFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                paraFKHighTimeInterval.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet || !(PIn_FKHighTimeInterval.IsNull)) 
                    paraFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                
                SqlParameter paraFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                paraFKLowTimeInterval.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet || !(PIn_FKLowTimeInterval.IsNull)) 
                    paraFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                
                SqlParameter paraFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                paraFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if (_fKReportPeriodIntervalSet || !(PIn_FKReportPeriodInterval.IsNull)) 
                    paraFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                // The connection is opened explicitly, so SqlDataAdapter.Fill leaves it open, and
                // the finally block below has to close it.
                cn.Open();

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(dataSet);
                // Rows in any later tables are not counted; for example, result sets of 48 and 3
                // rows give RecordsAffected = 48.
                _recordsAffected=dataSet.Tables[0].Rows.Count;
                // Read after Fill, by which time the adapter has finished with its reader and the
                // return parameter has been populated.
                if (paraRet.Value != null && paraRet.Value != DBNull.Value)
                {
                    _returnValue = (int)paraRet.Value;
                }
            }
            finally
            {
                // There is no catch, so any failure propagates to the caller only after the
                // connection and command are closed and disposed here.
                if (cn.State == ConnectionState.Open) 
                {
                   cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
            return dataSet;
        }
        /// <summary>
        /// Adds the procedure's result to a caller-supplied DataSet under tableName instead of
        /// creating a new one; other tables already in ds are left alone.
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            // Both checks run before any connection is created, so invalid arguments never reach
            // the database.
            if (ds == null) 
            {
                throw new System.ArgumentNullException("ds is null");
            }
            // An empty name is rejected with the same exception type as a null one, because Fill
            // needs a table name to map the result into.
            if (tableName == null || tableName.Length==0)
            {
                throw new System.ArgumentNullException("tableName is null or not specified");
            }
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);

            try
            {
                cmd.Connection= cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDay]";
                cmd.CommandType = CommandType.StoredProcedure;
                
                SqlParameter paraRet = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paraRet.Direction = ParameterDirection.ReturnValue;
                
                SqlParameter paraFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                paraFKDevice.Direction = ParameterDirection.Input;
                if (_fKDeviceSet || !(PIn_FKDevice.IsNull)) 
                    paraFKDevice.Value = PIn_FKDevice;
                
                SqlParameter paraStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                paraStartDate.Direction = ParameterDirection.Input;
                if (_startDateSet || !(PIn_StartDate.IsNull)) 
                    paraStartDate.Value = PIn_StartDate;
                
                SqlParameter paraEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                paraEndDate.Direction = ParameterDirection.Input;
                if (_endDateSet || !(PIn_EndDate.IsNull)) 
                    paraEndDate.Value = PIn_EndDate;
                
                SqlParameter paraFKDay = cmd.Parameters.Add("@FKDay", SqlDbType.Int);
                paraFKDay.Direction = ParameterDirection.Input;
                if (_fKDaySet || !(PIn_FKDay.IsNull)) 
                    paraFKDay.Value = PIn_FKDay;
                
                SqlParameter paraFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                paraFKHighTimeInterval.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet || !(PIn_FKHighTimeInterval.IsNull)) 
                    paraFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                
                SqlParameter paraFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                paraFKLowTimeInterval.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet || !(PIn_FKLowTimeInterval.IsNull)) 
                    paraFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                
                SqlParameter paraFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                paraFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if (_fKReportPeriodIntervalSet || !(PIn_FKReportPeriodInterval.IsNull)) 
                    paraFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                cn.Open();

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                // If the procedure returns several result sets, the adapter names the extra tables
                // tableName1, tableName2 and so on, and the returned count covers rows from all of
                // them.
                int filledRows = adapter.Fill(ds, tableName);
                // This counts only the rows this call added, whatever tables or rows the DataSet
                // already held.
                _recordsAffected=filledRows;
                if (paraRet.Value != null && paraRet.Value != DBNull.Value)
                {
                    _returnValue = (int)paraRet.Value;
                }
            }
            finally
            {
                if (cn.State == ConnectionState.Open) 
                {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
        }
        /// <summary>
        /// Reads every result row into a new collection and fully closes the connection before
        /// returning, so the caller gets detached data; with no rows, an empty collection is
        /// returned.
        /// </summary>
        public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRowCollection Execute()
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRowCollection rval = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRowCollection();
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);

            try
            {
                cmd.Connection= cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDay]";
                cmd.CommandType = CommandType.StoredProcedure;
                
                SqlParameter paraRet = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paraRet.Direction = ParameterDirection.ReturnValue;
                
                SqlParameter paraFKDevice = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                paraFKDevice.Direction = ParameterDirection.Input;
                if (_fKDeviceSet || !(PIn_FKDevice.IsNull)) 
                    paraFKDevice.Value = PIn_FKDevice;
                
                SqlParameter paraStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                paraStartDate.Direction = ParameterDirection.Input;
                if (_startDateSet || !(PIn_StartDate.IsNull)) 
                    paraStartDate.Value = PIn_StartDate;
                
                SqlParameter paraEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                paraEndDate.Direction = ParameterDirection.Input;
                if (_endDateSet || !(PIn_EndDate.IsNull)) 
                    paraEndDate.Value = PIn_EndDate;
                
                SqlParameter paraFKDay = cmd.Parameters.Add("@FKDay", SqlDbType.Int);
                paraFKDay.Direction = ParameterDirection.Input;
                if (_fKDaySet || !(PIn_FKDay.IsNull)) 
                    paraFKDay.Value = PIn_FKDay;
                
                SqlParameter paraFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                paraFKHighTimeInterval.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet || !(PIn_FKHighTimeInterval.IsNull)) 
                    paraFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                
                SqlParameter paraFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                paraFKLowTimeInterval.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet || !(PIn_FKLowTimeInterval.IsNull)) 
                    paraFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                
                SqlParameter paraFKReportPeriodInterval = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                paraFKReportPeriodInterval.Direction = ParameterDirection.Input;
                if (_fKReportPeriodIntervalSet || !(PIn_FKReportPeriodInterval.IsNull)) 
                    paraFKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                cn.Open();

                // No CloseConnection here, because this method closes the connection itself in its
                // outer finally.
                SqlDataReader reader = cmd.ExecuteReader();
                try
                {
                    // Only the first result set is read; NextResult is never called, so any
                    // further result sets are discarded.
                    while (reader.Read())
                    {
                        // Each row copies its values out of the reader's current record, so the
                        // rows remain valid after the reader closes.
                        Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRow aRow = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRow(reader);
                        rval.Add(aRow);
                    }
                }
                finally
                {
                    // Closing the reader first is what makes RecordsAffected final, and for a
                    // procedure that only selects, it is -1.
                    if (reader.IsClosed == false) 
                    {
                        reader.Close();
                        _recordsAffected = reader.RecordsAffected;
                    }
                }
                // Checked only after the reader has closed, because SqlClient fills return and
                // output parameters when the reader closes.
                if (paraRet.Value != null && paraRet.Value != DBNull.Value)
                {
                    _returnValue = (int)paraRet.Value;
                }
            }
            finally
            {
                // Runs even when reading throws, so the connection is released on every path and
                // any exception still reaches the caller.
                if (cn.State == ConnectionState.Open) 
                {
                    cn.Close();
                }
                cn.Dispose();
                cmd.Dispose();
            }
            return rval;
        }
        /// <summary>
        /// One-call form of the instance ExecuteReader, and the caller must close the returned
        /// reader to free its connection. Because every setter below runs, every input is marked
        /// set, so passing SqlInt32.Null or another Null sends an explicit NULL instead of the
        /// procedure's default.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKDay, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            // The parameterless constructor still calls ConnectionUtilty.GetConnectionString
            // before the next line replaces that string with connectionString.
            Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDay command = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDay();
            command.ConnectionString = connectionString;
            command.PIn_FKDevice = fKDevice;
            command.PIn_StartDate = startDate;
            command.PIn_EndDate = endDate;
            command.PIn_FKDay = fKDay;
            command.PIn_FKHighTimeInterval = fKHighTimeInterval;
            command.PIn_FKLowTimeInterval = fKLowTimeInterval;
            command.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            return command.ExecuteReader();
        }
        /// <summary>
        /// One-call form of the instance ExecuteDataSet. All seven inputs are marked set, so Null
        /// arguments reach the procedure as NULL, and the command object, with its ReturnValue and
        /// RecordsAffected, is not exposed to the caller.
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKDay, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDay command = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDay();
            command.ConnectionString = connectionString;
            command.PIn_FKDevice = fKDevice;
            command.PIn_StartDate = startDate;
            command.PIn_EndDate = endDate;
            command.PIn_FKDay = fKDay;
            command.PIn_FKHighTimeInterval = fKHighTimeInterval;
            command.PIn_FKLowTimeInterval = fKLowTimeInterval;
            command.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            return command.ExecuteDataSet();
        }
        /// <summary>
        /// One-call form of the instance Execute, returning detached rows. As with the other static
        /// helpers, every input is sent, and the return value and row count are not available to
        /// the caller.
        /// </summary>
        public static Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDayRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKDay, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDay command = new Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReport_SingleDay();
            command.ConnectionString = connectionString;
            command.PIn_FKDevice = fKDevice;
            command.PIn_StartDate = startDate;
            command.PIn_EndDate = endDate;
            command.PIn_FKDay = fKDay;
            command.PIn_FKHighTimeInterval = fKHighTimeInterval;
            command.PIn_FKLowTimeInterval = fKLowTimeInterval;
            command.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            return command.Execute();
        }
    }
}
