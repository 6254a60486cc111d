/*
 * Wraps one SQL Server stored procedure,
 * [dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension], as a reusable command
 * object. Callers set typed inputs through the PIn_ properties, then run the procedure through one
 * of four instance methods: an open reader, a new DataSet, a caller's DataSet, or a typed row
 * collection. Each method builds its own SqlCommand with the same thirteen inputs plus a
 * return-value parameter. It binds an input only when its property was assigned or holds a
 * non-null value. After a run, ReturnValue and RecordsAffected keep results on the instance, so
 * read them before running the same instance again. Static overloads take every input as an
 * argument, create a new instance and forward to the matching instance method.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting 
{
    /// <summary>
    /// Holds the input values and the last results for the procedure. An instance can be run
    /// several times, and its values and set flags persist between runs until a setter changes
    /// them.
    /// </summary>
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension
    {
        /// <summary>
        /// Takes its connection string from ConnectionUtilty.GetConnectionString(). The static
        /// helpers also use this constructor and then overwrite ConnectionString, so that lookup
        /// still runs for them.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension() : this(ConnectionUtilty.GetConnectionString())
        {
            
        }
        /// <summary>
        /// Stores the string without checking it. An empty or malformed value fails only when a run
        /// method creates or opens its SqlConnection.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension(string connectionString)
        {
            this.ConnectionString = connectionString;
        }
        
        protected string _connectionString = String.Empty;
        protected int _returnValue;
        /// <summary>
        /// Stays -1 until a run records a count. ExecuteDataSet and FillDataSet store a table's row
        /// count, Execute stores the reader's RecordsAffected, and ExecuteReader never changes it.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Each ...Set flag becomes true in its property setter and is never cleared. Once a
        /// property is assigned, even with a Null value, that parameter is bound on every later run
        /// of this instance.
        /// </summary>
        protected bool _fKDeviceSet = false;
        protected bool _startDateSet = false;
        protected bool _endDateSet = false;
        protected bool _includeDataForMonSet = false;
        protected bool _includeDataForTueSet = false;
        protected bool _includeDataForWedSet = false;
        protected bool _includeDataForThuSet = false;
        protected bool _includeDataForFriSet = false;
        protected bool _includeDataForSatSet = false;
        protected bool _includeDataForSunSet = false;
        protected bool _fKHighTimeIntervalSet = false;
        protected bool _fKLowTimeIntervalSet = false;
        protected bool _fKReportPeriodIntervalSet = false;
        
        /// <summary>
        /// All inputs start as their SqlX.Null values. A Null that was never assigned leaves the
        /// SqlParameter's Value unset, while a Null assigned through a setter is bound explicitly.
        /// The fields are protected, so a subclass that writes a non-null value directly, without
        /// the flag, is still bound through the IsNull check.
        /// </summary>
        protected SqlGuid _fKDevice = SqlGuid.Null;
        protected SqlDateTime _startDate = SqlDateTime.Null;
        protected SqlDateTime _endDate = SqlDateTime.Null;
        protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
        protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
        protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
        protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
        protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
        protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
        protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
        protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
        protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
        protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
        
        /// <summary>
        /// Read each time a run method creates its SqlConnection, so changing it between runs sends
        /// the next run to the new target.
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
        /// For Execute this is SqlDataReader.RecordsAffected, which is -1 when the procedure only
        /// selects rows; it is not the number of rows read. For the DataSet methods it is the
        /// number of rows in the filled table.
        /// </summary>
        public int RecordsAffected
        {
            get
            {
                return _recordsAffected;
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
        
        /// <summary>
        /// SqlDateTime only holds dates from 1753 through 9999, matching the SqlDbType.DateTime
        /// parameter it is bound to, so out-of-range dates fail when the value is built, not at the
        /// server.
        /// </summary>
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
        
        public SqlBoolean PIn_IncludeDataForMon
        {
            get
            {
                return _includeDataForMon;
            }
            set
            {
                _includeDataForMon = value;
                _includeDataForMonSet = true;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForTue
        {
            get
            {
                return _includeDataForTue;
            }
            set
            {
                _includeDataForTue = value;
                _includeDataForTueSet = true;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForWed
        {
            get
            {
                return _includeDataForWed;
            }
            set
            {
                _includeDataForWed = value;
                _includeDataForWedSet = true;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForThu
        {
            get
            {
                return _includeDataForThu;
            }
            set
            {
                _includeDataForThu = value;
                _includeDataForThuSet = true;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForFri
        {
            get
            {
                return _includeDataForFri;
            }
            set
            {
                _includeDataForFri = value;
                _includeDataForFriSet = true;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForSat
        {
            get
            {
                return _includeDataForSat;
            }
            set
            {
                _includeDataForSat = value;
                _includeDataForSatSet = true;
            }
        }
        
        public SqlBoolean PIn_IncludeDataForSun
        {
            get
            {
                return _includeDataForSun;
            }
            set
            {
                _includeDataForSun = value;
                _includeDataForSunSet = true;
            }
        }
        
        /// <summary>
        /// Bound as SqlDbType.Int and passed through unchanged. This class does not compare the
        /// high and low values with each other.
        /// </summary>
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
        /// Runs the procedure and returns an open reader positioned before the first row. The
        /// connection stays open until the caller closes the reader.
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
            // Stays null if anything before ExecuteReader throws. The finally block uses that to
            // decide whether it still owns the connection.
            SqlDataReader reader = null;
            SqlCommand command = new SqlCommand();
            // Created before the try so the finally block can always reach it.
            SqlConnection cn = new SqlConnection(ConnectionString);
            try
            {
                command.Connection = cn;
                // Every run method uses this same schema-qualified name, so renaming the procedure
                // means changing all four.
                command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension]";
                command.CommandType = CommandType.StoredProcedure;

                // Added first to every command built in this class. Later code reads it through
                // the retParam reference, not by name.
                SqlParameter retParam = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                retParam.Direction = ParameterDirection.ReturnValue;
                SqlParameter param1 = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                param1.Direction = ParameterDirection.Input;
                // All four run methods bind all thirteen inputs by this rule: assign when the
                // setter was used or the value is non-null. For example, a fresh instance with
                // only PIn_StartDate set binds @StartDate and leaves the other twelve without a
                // Value.
                if (_fKDeviceSet || !PIn_FKDevice.IsNull) param1.Value = PIn_FKDevice;
                // @StartDate and @EndDate are sent as given; this class does not check that the
                // start comes before the end.
                SqlParameter param2 = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
                param2.Direction = ParameterDirection.Input;
                if (_startDateSet || !PIn_StartDate.IsNull) param2.Value = PIn_StartDate;
                SqlParameter param3 = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
                param3.Direction = ParameterDirection.Input;
                if (_endDateSet || !PIn_EndDate.IsNull) param3.Value = PIn_EndDate;
                SqlParameter param4 = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                param4.Direction = ParameterDirection.Input;
                if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) param4.Value = PIn_IncludeDataForMon;
                SqlParameter param5 = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                param5.Direction = ParameterDirection.Input;
                if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) param5.Value = PIn_IncludeDataForTue;
                SqlParameter param6 = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                param6.Direction = ParameterDirection.Input;
                if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) param6.Value = PIn_IncludeDataForWed;
                SqlParameter param7 = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                param7.Direction = ParameterDirection.Input;
                if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) param7.Value = PIn_IncludeDataForThu;
                SqlParameter param8 = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                param8.Direction = ParameterDirection.Input;
                if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) param8.Value = PIn_IncludeDataForFri;
                SqlParameter param9 = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                param9.Direction = ParameterDirection.Input;
                if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) param9.Value = PIn_IncludeDataForSat;
                SqlParameter param10 = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                param10.Direction = ParameterDirection.Input;
                if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) param10.Value = PIn_IncludeDataForSun;
                SqlParameter param11 = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                param11.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) param11.Value = PIn_FKHighTimeInterval;
                SqlParameter param12 = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                param12.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) param12.Value = PIn_FKLowTimeInterval;
                SqlParameter param13 = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                param13.Direction = ParameterDirection.Input;
                // If the procedure gains or loses a parameter, this block must change the same way
                // in all four run methods, because each builds its own command.
                if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull) param13.Value = PIn_FKReportPeriodInterval;

                // Opened only after every parameter is built, so a failure while building leaves
                // nothing open, and the finally block disposes an unopened connection.
                cn.Open();
                // CloseConnection ties the connection's lifetime to the returned reader. The
                // caller must close or dispose the reader, because this method closes the
                // connection itself only when no reader is returned.
                reader = command.ExecuteReader(CommandBehavior.CloseConnection);
                // Read while the reader is still open. ReturnValue changes only if SqlClient has
                // already supplied a non-null value at this point.
                if(retParam.Value != null && retParam.Value != DBNull.Value)
                {
                    _returnValue = (int)retParam.Value;
                }
            }
            finally
            {
               // The command is always disposed here. On success the connection stays open for the
               // reader, and closing the reader is what releases it.
               if(reader == null)
               {
                   cn.Dispose();
               }
               command.Dispose();
            }    
            return reader;
        }

        /// <summary>
        /// Runs the procedure, loads every result set into a new DataSet and closes the connection
        /// before returning, so nothing stays open for the caller.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {
            // Created before the try but returned only on success. If anything fails, the
            // exception propagates and the partly filled DataSet is dropped.
            DataSet ds = new DataSet();		
            SqlCommand command = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try        
            {
                command.Connection = cn;
                command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension]";
                command.CommandType = CommandType.StoredProcedure;

                SqlParameter retParam = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                retParam.Direction = ParameterDirection.ReturnValue;
                SqlParameter param1 = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                param1.Direction = ParameterDirection.Input;
                if (_fKDeviceSet || !PIn_FKDevice.IsNull) param1.Value = PIn_FKDevice;
                SqlParameter param2 = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
                param2.Direction = ParameterDirection.Input;
                if (_startDateSet || !PIn_StartDate.IsNull) param2.Value = PIn_StartDate;
                SqlParameter param3 = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
                param3.Direction = ParameterDirection.Input;
                if (_endDateSet || !PIn_EndDate.IsNull) param3.Value = PIn_EndDate;
                SqlParameter param4 = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                param4.Direction = ParameterDirection.Input;
                if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) param4.Value = PIn_IncludeDataForMon;
                SqlParameter param5 = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                param5.Direction = ParameterDirection.Input;
                if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) param5.Value = PIn_IncludeDataForTue;
                SqlParameter param6 = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                param6.Direction = ParameterDirection.Input;
                if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) param6.Value = PIn_IncludeDataForWed;
                SqlParameter param7 = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                param7.Direction = ParameterDirection.Input;
                if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) param7.Value = PIn_IncludeDataForThu;
                SqlParameter param8 = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                param8.Direction = ParameterDirection.Input;
                if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) param8.Value = PIn_IncludeDataForFri;
                SqlParameter param9 = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                param9.Direction = ParameterDirection.Input;
                if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) param9.Value = PIn_IncludeDataForSat;
                SqlParameter param10 = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                param10.Direction = ParameterDirection.Input;
                if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) param10.Value = PIn_IncludeDataForSun;
                SqlParameter param11 = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                param11.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) param11.Value = PIn_FKHighTimeInterval;
                SqlParameter param12 = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                param12.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) param12.Value = PIn_FKLowTimeInterval;
                SqlParameter param13 = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                param13.Direction = ParameterDirection.Input;
                if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull) param13.Value = PIn_FKReportPeriodInterval;

                cn.Open();
                // The adapter uses the connection that is already open and leaves it open, so the
                // finally block is what closes it. With several result sets, Fill names the tables
                // Table, Table1 and so on.
                SqlDataAdapter da = new SqlDataAdapter(command);
                da.Fill(ds);
                // Counts only the first table's rows, and needs the procedure to return at least
                // one result set, because Tables[0] throws when Fill added none. For example, 12
                // rows in the first set and 3 in a second give RecordsAffected = 12.
                _recordsAffected = ds.Tables[0].Rows.Count;
                // Fill has read every result set by the time it returns, so the return value is
                // available here.
                if(retParam.Value != null && retParam.Value != DBNull.Value)
                {
                    _returnValue = (int)retParam.Value;
                }				
            }
            finally
            {
                // Closes only when the connection is open, which covers a failure inside Open.
                // Dispose runs in either case, and the command is disposed last.
                if((cn.State == ConnectionState.Open))
                {
                    cn.Close();
                }
                cn.Dispose();
                command.Dispose();
            }    
            return ds;
        }

        /// <summary>
        /// Loads the procedure's results into a DataSet the caller supplies, under tableName, so
        /// this report can sit beside other tables in one DataSet.
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            // Both argument checks run before any connection is created, so bad arguments cost no
            // round trip to the server.
            if((ds == null))
            {
                throw new ArgumentNullException("ds is null");
            }
            // An empty name is rejected along with null, since Fill needs a table name for the
            // first result set.
            if((tableName == null) || (tableName.Length == 0))
            {
                throw new ArgumentNullException("tableName is null or not specified");
            }
            SqlCommand command = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try            
            {
                command.Connection = cn;
                command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension]";
                command.CommandType = CommandType.StoredProcedure;

                SqlParameter retParam = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                retParam.Direction = ParameterDirection.ReturnValue;
                SqlParameter param1 = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                param1.Direction = ParameterDirection.Input;
                if (_fKDeviceSet || !PIn_FKDevice.IsNull) param1.Value = PIn_FKDevice;
                SqlParameter param2 = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
                param2.Direction = ParameterDirection.Input;
                if (_startDateSet || !PIn_StartDate.IsNull) param2.Value = PIn_StartDate;
                SqlParameter param3 = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
                param3.Direction = ParameterDirection.Input;
                if (_endDateSet || !PIn_EndDate.IsNull) param3.Value = PIn_EndDate;
                SqlParameter param4 = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                param4.Direction = ParameterDirection.Input;
                if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) param4.Value = PIn_IncludeDataForMon;
                SqlParameter param5 = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                param5.Direction = ParameterDirection.Input;
                if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) param5.Value = PIn_IncludeDataForTue;
                SqlParameter param6 = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                param6.Direction = ParameterDirection.Input;
                if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) param6.Value = PIn_IncludeDataForWed;
                SqlParameter param7 = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                param7.Direction = ParameterDirection.Input;
                if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) param7.Value = PIn_IncludeDataForThu;
                SqlParameter param8 = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                param8.Direction = ParameterDirection.Input;
                if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) param8.Value = PIn_IncludeDataForFri;
                SqlParameter param9 = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                param9.Direction = ParameterDirection.Input;
                if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) param9.Value = PIn_IncludeDataForSat;
                SqlParameter param10 = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                param10.Direction = ParameterDirection.Input;
                if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) param10.Value = PIn_IncludeDataForSun;
                SqlParameter param11 = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                param11.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) param11.Value = PIn_FKHighTimeInterval;
                SqlParameter param12 = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                param12.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) param12.Value = PIn_FKLowTimeInterval;
                SqlParameter param13 = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                param13.Direction = ParameterDirection.Input;
                if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull) param13.Value = PIn_FKReportPeriodInterval;

                cn.Open();
                SqlDataAdapter da = new SqlDataAdapter(command);
                // If tableName already exists in ds, Fill adds to it rather than replacing it, and
                // further result sets go to tableName1, tableName2 and so on. The count read next
                // therefore includes rows that were there before this call. For example, a table
                // holding 5 rows that receives 8 more reports 13.
                da.Fill(ds, tableName);
                // The count is taken from the target table named by tableName.
                _recordsAffected = ds.Tables[tableName].Rows.Count;
                // Same rule as the other run methods: a null return value leaves ReturnValue as it
                // was.
                if(retParam.Value != null && retParam.Value != DBNull.Value)
                {
                    _returnValue = (int)retParam.Value;
                }				
            }
            finally
            {
                if((cn.State == ConnectionState.Open))
                {
                    cn.Close();
                }
                cn.Dispose();
                command.Dispose();
            }    
        }

        /// <summary>
        /// Runs the procedure and turns each row of the first result set into a typed row object.
        /// It returns the rows in a collection after the reader and connection are closed.
        /// </summary>
        public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtensionRowCollection Execute()
        {
            // Returned empty, not null, when the procedure yields no rows.
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtensionRowCollection retVal = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtensionRowCollection();

            SqlCommand command = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try            
            {
                command.Connection = cn;
                command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension]";
                command.CommandType = CommandType.StoredProcedure;

                SqlParameter retParam = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                retParam.Direction = ParameterDirection.ReturnValue;
                SqlParameter param1 = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                param1.Direction = ParameterDirection.Input;
                if (_fKDeviceSet || !PIn_FKDevice.IsNull) param1.Value = PIn_FKDevice;
                SqlParameter param2 = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
                param2.Direction = ParameterDirection.Input;
                if (_startDateSet || !PIn_StartDate.IsNull) param2.Value = PIn_StartDate;
                SqlParameter param3 = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
                param3.Direction = ParameterDirection.Input;
                if (_endDateSet || !PIn_EndDate.IsNull) param3.Value = PIn_EndDate;
                SqlParameter param4 = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                param4.Direction = ParameterDirection.Input;
                if (_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) param4.Value = PIn_IncludeDataForMon;
                SqlParameter param5 = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                param5.Direction = ParameterDirection.Input;
                if (_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) param5.Value = PIn_IncludeDataForTue;
                SqlParameter param6 = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                param6.Direction = ParameterDirection.Input;
                if (_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) param6.Value = PIn_IncludeDataForWed;
                SqlParameter param7 = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                param7.Direction = ParameterDirection.Input;
                if (_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) param7.Value = PIn_IncludeDataForThu;
                SqlParameter param8 = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                param8.Direction = ParameterDirection.Input;
                if (_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) param8.Value = PIn_IncludeDataForFri;
                SqlParameter param9 = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                param9.Direction = ParameterDirection.Input;
                if (_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) param9.Value = PIn_IncludeDataForSat;
                SqlParameter param10 = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                param10.Direction = ParameterDirection.Input;
                if (_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) param10.Value = PIn_IncludeDataForSun;
                SqlParameter param11 = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                param11.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) param11.Value = PIn_FKHighTimeInterval;
                SqlParameter param12 = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                param12.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) param12.Value = PIn_FKLowTimeInterval;
                SqlParameter param13 = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                param13.Direction = ParameterDirection.Input;
                if (_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull) param13.Value = PIn_FKReportPeriodInterval;

                cn.Open();
                // Uses the default behaviour, not CommandBehavior.CloseConnection, because this
                // method closes both the reader and the connection itself.
                SqlDataReader reader = command.ExecuteReader();
                try
                {
                    // Reads only the first result set, since NextResult is never called; any
                    // further sets are discarded when the reader is closed.
                    while(reader.Read())
                    {
                        // Built from the reader at its current position, so any values the row
                        // keeps must be taken during this call, before the next Read moves on.
                        Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtensionRow rec = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtensionRow(reader);
                        retVal.Add(rec);
                    }
                }
                finally
                {
				    // Closing the reader before reading retParam lets SqlClient finish the result
				    // stream and fill in the return value. RecordsAffected is also final only
				    // after Close.
				    if((!reader.IsClosed))
				    {
					    reader.Close();
					    _recordsAffected = reader.RecordsAffected;
				    }
                }
                // Checked after the reader is closed, for the reason above; a null value leaves
                // ReturnValue unchanged.
                if((retParam.Value != null && retParam.Value != DBNull.Value))
                {
                    _returnValue = (int)retParam.Value;
                }
            }
            finally
            {
                if((cn.State == ConnectionState.Open))
                {
                    cn.Close();
                }
                cn.Dispose();
                command.Dispose();
            }
            
            return retVal;
        }
        
        /// <summary>
        /// Every argument passes through a setter, so all thirteen set flags become true and every
        /// input is bound, with SqlX.Null arguments sent as explicit nulls rather than left unset.
        /// The caller owns the returned reader and must close it, which also closes the connection.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            // This temporary instance is discarded, and its ReturnValue and RecordsAffected with
            // it. Callers who need them must create an instance and use its instance methods.
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension();
            // Replaces the string set by the parameterless constructor, so the passed string is
            // the one every run uses.
            cmd.ConnectionString = connectionString;
            cmd.PIn_FKDevice = fKDevice;
            cmd.PIn_StartDate = startDate;
            cmd.PIn_EndDate = endDate;
            cmd.PIn_IncludeDataForMon = includeDataForMon;
            cmd.PIn_IncludeDataForTue = includeDataForTue;
            cmd.PIn_IncludeDataForWed = includeDataForWed;
            cmd.PIn_IncludeDataForThu = includeDataForThu;
            cmd.PIn_IncludeDataForFri = includeDataForFri;
            cmd.PIn_IncludeDataForSat = includeDataForSat;
            cmd.PIn_IncludeDataForSun = includeDataForSun;
            cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
            cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
            cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            return cmd.ExecuteReader();
        }
        
        /// <summary>
        /// Binds inputs the same way as the reader overload, but returns a fully loaded DataSet
        /// with the connection already closed.
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension();
            cmd.ConnectionString = connectionString;
            cmd.PIn_FKDevice = fKDevice;
            cmd.PIn_StartDate = startDate;
            cmd.PIn_EndDate = endDate;
            cmd.PIn_IncludeDataForMon = includeDataForMon;
            cmd.PIn_IncludeDataForTue = includeDataForTue;
            cmd.PIn_IncludeDataForWed = includeDataForWed;
            cmd.PIn_IncludeDataForThu = includeDataForThu;
            cmd.PIn_IncludeDataForFri = includeDataForFri;
            cmd.PIn_IncludeDataForSat = includeDataForSat;
            cmd.PIn_IncludeDataForSun = includeDataForSun;
            cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
            cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
            cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            return cmd.ExecuteDataSet();
        }
        
        /// <summary>
        /// Binds inputs the same way again and returns the typed row collection built by the
        /// instance Execute.
        /// </summary>
        public static Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtensionRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension cmd = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByExtension();
            cmd.ConnectionString = connectionString;
            cmd.PIn_FKDevice = fKDevice;
            cmd.PIn_StartDate = startDate;
            cmd.PIn_EndDate = endDate;
            cmd.PIn_IncludeDataForMon = includeDataForMon;
            cmd.PIn_IncludeDataForTue = includeDataForTue;
            cmd.PIn_IncludeDataForWed = includeDataForWed;
            cmd.PIn_IncludeDataForThu = includeDataForThu;
            cmd.PIn_IncludeDataForFri = includeDataForFri;
            cmd.PIn_IncludeDataForSat = includeDataForSat;
            cmd.PIn_IncludeDataForSun = includeDataForSun;
            cmd.PIn_FKHighTimeInterval = fKHighTimeInterval;
            cmd.PIn_FKLowTimeInterval = fKLowTimeInterval;
            cmd.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            return cmd.Execute();
        }
    }                
}
