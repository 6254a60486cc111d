using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

using jaltaRen.DataAccess;

/// <summary>
/// Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue
/// </summary>
namespace jaltaRen.DataAccess.Commands.Reporting
{
    /// <summary>
    /// Represents an instance of the <see cref="Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue"/> class.
    /// </summary>
    public class Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue
    {
        /// <summary>
        /// Return Value
        /// </summary>
        protected int _returnValue;
        /// <summary>
        /// Default Constructor
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue():this(ConnectionUtilty.GetConnectionString()) {}

        /// <summary>
        /// Connection String
        /// </summary>
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Records Affected
        /// </summary>
        protected int _recordsAffected = -1;
        #region PIn_FKDevice
        /// <summary>
        /// FKDevice
        /// </summary>
        protected SqlGuid _fKDevice = SqlGuid.Null;
        /// <summary>
        /// FKDevice fKDevice Specifies whether to use the specified value, or null value or the default value if not set (_fKDeviceSet).
        /// </summary>
        protected bool _fKDeviceSet = false;

        #endregion PIn_FKDevice
        #region PIn_StartDate
        /// <summary>
        /// StartDate
        /// </summary>
        protected SqlDateTime _startDate = SqlDateTime.Null;
        /// <summary>
        /// StartDate startDate Specifies whether to use the specified value, or null value or the default value if not set (_startDateSet).
        /// </summary>
        protected bool _startDateSet = false;

        #endregion PIn_StartDate
        #region PIn_EndDate
        /// <summary>
        /// EndDate
        /// </summary>
        protected SqlDateTime _endDate = SqlDateTime.Null;
        /// <summary>
        /// EndDate endDate Specifies whether to use the specified value, or null value or the default value if not set (_endDateSet).
        /// </summary>
        protected bool _endDateSet = false;

        #endregion PIn_EndDate
        #region PIn_IncludeDataForMon
        /// <summary>
        /// IncludeDataForMon
        /// </summary>
        protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
        /// <summary>
        /// IncludeDataForMon includeDataForMon Specifies whether to use the specified value, or null value or the default value if not set (_includeDataForMonSet).
        /// </summary>
        protected bool _includeDataForMonSet = false;

        #endregion PIn_IncludeDataForMon
        #region PIn_IncludeDataForTue
        /// <summary>
        /// IncludeDataForTue
        /// </summary>
        protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
        /// <summary>
        /// IncludeDataForTue includeDataForTue Specifies whether to use the specified value, or null value or the default value if not set (_includeDataForTueSet).
        /// </summary>
        protected bool _includeDataForTueSet = false;

        #endregion PIn_IncludeDataForTue
        #region PIn_IncludeDataForWed
        /// <summary>
        /// IncludeDataForWed
        /// </summary>
        protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
        /// <summary>
        /// IncludeDataForWed includeDataForWed Specifies whether to use the specified value, or null value or the default value if not set (_includeDataForWedSet).
        /// </summary>
        protected bool _includeDataForWedSet = false;

        #endregion PIn_IncludeDataForWed
        #region PIn_IncludeDataForThu
        /// <summary>
        /// IncludeDataForThu
        /// </summary>
        protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
        /// <summary>
        /// IncludeDataForThu includeDataForThu Specifies whether to use the specified value, or null value or the default value if not set (_includeDataForThuSet).
        /// </summary>
        protected bool _includeDataForThuSet = false;

        #endregion PIn_IncludeDataForThu
        #region PIn_IncludeDataForFri
        /// <summary>
        /// IncludeDataForFri
        /// </summary>
        protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
        /// <summary>
        /// IncludeDataForFri includeDataForFri Specifies whether to use the specified value, or null value or the default value if not set (_includeDataForFriSet).
        /// </summary>
        protected bool _includeDataForFriSet = false;

        #endregion PIn_IncludeDataForFri
        #region PIn_IncludeDataForSat
        /// <summary>
        /// IncludeDataForSat
        /// </summary>
        protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
        /// <summary>
        /// IncludeDataForSat includeDataForSat Specifies whether to use the specified value, or null value or the default value if not set (_includeDataForSatSet).
        /// </summary>
        protected bool _includeDataForSatSet = false;

        #endregion PIn_IncludeDataForSat
        #region PIn_IncludeDataForSun
        /// <summary>
        /// IncludeDataForSun
        /// </summary>
        protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
        /// <summary>
        /// IncludeDataForSun includeDataForSun Specifies whether to use the specified value, or null value or the default value if not set (_includeDataForSunSet).
        /// </summary>
        protected bool _includeDataForSunSet = false;

        #endregion PIn_IncludeDataForSun
        #region PIn_FKHighTimeInterval
        /// <summary>
        /// FKHighTimeInterval
        /// </summary>
        protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
        /// <summary>
        /// FKHighTimeInterval fKHighTimeInterval Specifies whether to use the specified value, or null value or the default value if not set (_fKHighTimeIntervalSet).
        /// </summary>
        protected bool _fKHighTimeIntervalSet = false;

        #endregion PIn_FKHighTimeInterval
        #region PIn_FKLowTimeInterval
        /// <summary>
        /// FKLowTimeInterval
        /// </summary>
        protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
        /// <summary>
        /// FKLowTimeInterval fKLowTimeInterval Specifies whether to use the specified value, or null value or the default value if not set (_fKLowTimeIntervalSet).
        /// </summary>
        protected bool _fKLowTimeIntervalSet = false;

        #endregion PIn_FKLowTimeInterval
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionString">Connection String</param>
        public Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue(string connectionString)
        {
            // Any string is accepted here; it is only checked when a connection is opened in one
            // of the execute methods.
            this.ConnectionString = connectionString;
        }
        /// <summary>
        /// Gets or sets the Connection String
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }
        /// <summary>
        /// Gets the Return Value
        /// </summary>
        public int ReturnValue
        {
            // Zero until a run returns a non-null value; one run's value stays in place through
            // later runs that return none.
            get { return _returnValue; }
        }
        /// <summary>
        /// Gets the Records Affected
        /// </summary>
        public int RecordsAffected
        {
            // -1 until ExecuteDataSet, FillDataSet or Execute has run; ExecuteReader never changes
            // it. Its meaning differs by method: a row count for the data set methods, the
            // server's changed-row count for Execute.
            get { return _recordsAffected; }
        }

        #region PIn_FKDevice
        /// <summary>
        /// Gets or sets the FKDevice
        /// </summary>
        public SqlGuid PIn_FKDevice
        {
            set
            {
                _fKDevice = value;
                // Setting the flag is what makes an assigned Null go out as an explicit NULL
                // rather than the procedure default. The flag is never cleared, so a reused
                // instance keeps sending the value from the earlier run.
                _fKDeviceSet = true;
            }
            get{return _fKDevice;}
        }

        #endregion PIn_FKDevice

        #region PIn_StartDate
        /// <summary>
        /// Gets or sets the StartDate
        /// </summary>
        public SqlDateTime PIn_StartDate
        {
            set
            {
                _startDate = value;
                _startDateSet = true;
            }
            get{return _startDate;}
        }

        #endregion PIn_StartDate

        #region PIn_EndDate
        /// <summary>
        /// Gets or sets the EndDate
        /// </summary>
        public SqlDateTime PIn_EndDate
        {
            set
            {
                _endDate = value;
                _endDateSet = true;
            }
            get{return _endDate;}
        }

        #endregion PIn_EndDate

        #region PIn_IncludeDataForMon
        /// <summary>
        /// Gets or sets the IncludeDataForMon
        /// </summary>
        public SqlBoolean PIn_IncludeDataForMon
        {
            set
            {
                _includeDataForMon = value;
                _includeDataForMonSet = true;
            }
            get{return _includeDataForMon;}
        }

        #endregion PIn_IncludeDataForMon

        #region PIn_IncludeDataForTue
        /// <summary>
        /// Gets or sets the IncludeDataForTue
        /// </summary>
        public SqlBoolean PIn_IncludeDataForTue
        {
            set
            {
                _includeDataForTue = value;
                _includeDataForTueSet = true;
            }
            get{return _includeDataForTue;}
        }

        #endregion PIn_IncludeDataForTue

        #region PIn_IncludeDataForWed
        /// <summary>
        /// Gets or sets the IncludeDataForWed
        /// </summary>
        public SqlBoolean PIn_IncludeDataForWed
        {
            set
            {
                _includeDataForWed = value;
                _includeDataForWedSet = true;
            }
            get{return _includeDataForWed;}
        }

        #endregion PIn_IncludeDataForWed

        #region PIn_IncludeDataForThu
        /// <summary>
        /// Gets or sets the IncludeDataForThu
        /// </summary>
        public SqlBoolean PIn_IncludeDataForThu
        {
            set
            {
                _includeDataForThu = value;
                _includeDataForThuSet = true;
            }
            get{return _includeDataForThu;}
        }

        #endregion PIn_IncludeDataForThu

        #region PIn_IncludeDataForFri
        /// <summary>
        /// Gets or sets the IncludeDataForFri
        /// </summary>
        public SqlBoolean PIn_IncludeDataForFri
        {
            set
            {
                _includeDataForFri = value;
                _includeDataForFriSet = true;
            }
            get{return _includeDataForFri;}
        }

        #endregion PIn_IncludeDataForFri

        #region PIn_IncludeDataForSat
        /// <summary>
        /// Gets or sets the IncludeDataForSat
        /// </summary>
        public SqlBoolean PIn_IncludeDataForSat
        {
            set
            {
                _includeDataForSat = value;
                _includeDataForSatSet = true;
            }
            get{return _includeDataForSat;}
        }

        #endregion PIn_IncludeDataForSat

        #region PIn_IncludeDataForSun
        /// <summary>
        /// Gets or sets the IncludeDataForSun
        /// </summary>
        public SqlBoolean PIn_IncludeDataForSun
        {
            set
            {
                _includeDataForSun = value;
                _includeDataForSunSet = true;
            }
            get{return _includeDataForSun;}
        }

        #endregion PIn_IncludeDataForSun

        #region PIn_FKHighTimeInterval
        /// <summary>
        /// Gets or sets the FKHighTimeInterval
        /// </summary>
        public SqlInt32 PIn_FKHighTimeInterval
        {
            set
            {
                _fKHighTimeInterval = value;
                _fKHighTimeIntervalSet = true;
            }
            get{return _fKHighTimeInterval;}
        }

        #endregion PIn_FKHighTimeInterval

        #region PIn_FKLowTimeInterval
        /// <summary>
        /// Gets or sets the FKLowTimeInterval
        /// </summary>
        public SqlInt32 PIn_FKLowTimeInterval
        {
            set
            {
                _fKLowTimeInterval = value;
                _fKLowTimeIntervalSet = true;
            }
            get{return _fKLowTimeInterval;}
        }

        #endregion PIn_FKLowTimeInterval
        /// <summary>
        /// Execute a SqlCommand (that returns a resultset) against the database specified in the connection string 
        /// using the provided parameters.
        /// </summary>
        /// <remarks>e.g.:  
        ///  SqlDataReader r = ExecuteReader();
        /// </remarks>
        /// <returns>A SqlDataReader containing the results</returns>
        public virtual SqlDataReader ExecuteReader()
        {
            // Stays null if opening or executing throws; the exception then propagates after the
            // command is disposed.
            SqlDataReader results = null;
            SqlCommand command = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try
            {   
                command.Connection = cn;
                // The name is the stored procedure this class wraps; it must match the procedure
                // in the database, and all four execute methods repeat it, so a rename has to
                // change every copy.
                command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue]";
                command.CommandType = CommandType.StoredProcedure;
    
                #region Parameters
    
                /// <remarks>Add Input parameter FKDevice checking whether to use the specified value, or null value or the default value (_fKDeviceSet).</remarks>
                SqlParameter param = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                param.Direction = ParameterDirection.ReturnValue;
                #region Input Params
                SqlParameter paramFKDevice = command.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                paramFKDevice.Direction = ParameterDirection.Input;
                // Each input has three states. Never assigned and still null, Value stays null, so
                // ADO.NET leaves the parameter out and the procedure uses its own default.
                // Assigned through the property, even with a SqlGuid.Null, Value is set and the
                // procedure receives an explicit NULL. Assigned a real value, that value is sent.
                // The same rule holds for every input below.
                if (_fKDeviceSet ||  !PIn_FKDevice.IsNull)
                {
                    // The Sql type goes in as Value directly; ADO.NET turns its Null into a
                    // database NULL, so no DBNull conversion is needed.
                    paramFKDevice.Value = PIn_FKDevice;
                }
                SqlParameter paramStartDate = command.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                paramStartDate.Direction = ParameterDirection.Input;
                // A SqlDateTime only holds dates from 1753 onward, so an earlier date fails when
                // the caller builds the value, before this runs.
                if (_startDateSet ||  !PIn_StartDate.IsNull)
                {
                    paramStartDate.Value = PIn_StartDate;
                }
                SqlParameter paramEndDate = command.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                paramEndDate.Direction = ParameterDirection.Input;
                if (_endDateSet ||  !PIn_EndDate.IsNull)
                {
                    paramEndDate.Value = PIn_EndDate;
                }
                SqlParameter paramIncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit);
                paramIncludeDataForMon.Direction = ParameterDirection.Input;
                if (_includeDataForMonSet ||  !PIn_IncludeDataForMon.IsNull)
                {
                    paramIncludeDataForMon.Value = PIn_IncludeDataForMon;
                }
                SqlParameter paramIncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit);
                paramIncludeDataForTue.Direction = ParameterDirection.Input;
                if (_includeDataForTueSet ||  !PIn_IncludeDataForTue.IsNull)
                {
                    paramIncludeDataForTue.Value = PIn_IncludeDataForTue;
                }
                SqlParameter paramIncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit);
                paramIncludeDataForWed.Direction = ParameterDirection.Input;
                if (_includeDataForWedSet ||  !PIn_IncludeDataForWed.IsNull)
                {
                    paramIncludeDataForWed.Value = PIn_IncludeDataForWed;
                }
                SqlParameter paramIncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit);
                paramIncludeDataForThu.Direction = ParameterDirection.Input;
                if (_includeDataForThuSet ||  !PIn_IncludeDataForThu.IsNull)
                {
                    paramIncludeDataForThu.Value = PIn_IncludeDataForThu;
                }
                SqlParameter paramIncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit);
                paramIncludeDataForFri.Direction = ParameterDirection.Input;
                if (_includeDataForFriSet ||  !PIn_IncludeDataForFri.IsNull)
                {
                    paramIncludeDataForFri.Value = PIn_IncludeDataForFri;
                }
                SqlParameter paramIncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit);
                paramIncludeDataForSat.Direction = ParameterDirection.Input;
                if (_includeDataForSatSet ||  !PIn_IncludeDataForSat.IsNull)
                {
                    paramIncludeDataForSat.Value = PIn_IncludeDataForSat;
                }
                SqlParameter paramIncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit);
                paramIncludeDataForSun.Direction = ParameterDirection.Input;
                if (_includeDataForSunSet ||  !PIn_IncludeDataForSun.IsNull)
                {
                    paramIncludeDataForSun.Value = PIn_IncludeDataForSun;
                }
                // The high and low intervals are independent ints; nothing here checks that low is
                // below high, so that rule, if any, rests with the procedure.
                SqlParameter paramFKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int);
                paramFKHighTimeInterval.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet ||  !PIn_FKHighTimeInterval.IsNull)
                {
                    paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                }
                SqlParameter paramFKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int);
                paramFKLowTimeInterval.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet ||  !PIn_FKLowTimeInterval.IsNull)
                {
                    paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                }
                #endregion Input Params
        
                #region Output Params
                #endregion Output Params
                #endregion Parameters
            
                // The connection is opened here and then owned by the reader:
                // CommandBehavior.CloseConnection closes it when the caller closes or disposes the
                // returned reader. A caller that never disposes the reader keeps the connection
                // checked out of the pool.
                cn.Open();
                // Disposing the command in the finally does not close the connection or the
                // reader, so the returned reader stays usable after this method returns.
                results = command.ExecuteReader(CommandBehavior.CloseConnection);
    
                // ADO.NET fills return-value and output parameters only once the reader is closed.
                // Here the reader is still open, so param.Value is normally still null and
                // _returnValue keeps whatever an earlier run on this instance left.
                if (param.Value != null && param.Value != DBNull.Value)
                {
                    _returnValue = (int) param.Value;
                }
            }
            finally
            {
                command.Dispose();
                // Without a reader nothing else will close the connection.
                if (results == null)
                {
                    cn.Dispose();
                }
            }
            return results;
        }
        /// <summary>
        /// Execute a SqlCommand (that returns a resultset) against the database specified in the connection string 
        /// using the provided parameters.
        /// </summary>
        /// <remarks>e.g.:  
        ///  DataSet searchResults = ExecuteDataSet();
        /// </remarks>
        /// <returns>A DataSet with the results from the stored procedure</returns>
        public virtual DataSet ExecuteDataSet()
        {
            System.Data.DataSet result = new System.Data.DataSet();
            SqlCommand command = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try
            {
                command.Connection = cn;
                command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue]";
                command.CommandType = CommandType.StoredProcedure;
    
                #region Parameters
    
                /// <remarks>Add Input parameter FKDevice checking whether to use the specified value, or null value or the default value (_fKDeviceSet).</remarks>
                SqlParameter param = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                param.Direction = ParameterDirection.ReturnValue;
                #region Input Params
                SqlParameter paramFKDevice = command.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                paramFKDevice.Direction = ParameterDirection.Input;
                if (_fKDeviceSet ||  !PIn_FKDevice.IsNull)
                {
                    paramFKDevice.Value = PIn_FKDevice;
                }
                SqlParameter paramStartDate = command.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                paramStartDate.Direction = ParameterDirection.Input;
                if (_startDateSet ||  !PIn_StartDate.IsNull)
                {
                    paramStartDate.Value = PIn_StartDate;
                }
                SqlParameter paramEndDate = command.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                paramEndDate.Direction = ParameterDirection.Input;
                if (_endDateSet ||  !PIn_EndDate.IsNull)
                {
                    paramEndDate.Value = PIn_EndDate;
                }
                SqlParameter paramIncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit);
                paramIncludeDataForMon.Direction = ParameterDirection.Input;
                if (_includeDataForMonSet ||  !PIn_IncludeDataForMon.IsNull)
                {
                    paramIncludeDataForMon.Value = PIn_IncludeDataForMon;
                }
                SqlParameter paramIncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit);
                paramIncludeDataForTue.Direction = ParameterDirection.Input;
                if (_includeDataForTueSet ||  !PIn_IncludeDataForTue.IsNull)
                {
                    paramIncludeDataForTue.Value = PIn_IncludeDataForTue;
                }
                SqlParameter paramIncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit);
                paramIncludeDataForWed.Direction = ParameterDirection.Input;
                if (_includeDataForWedSet ||  !PIn_IncludeDataForWed.IsNull)
                {
                    paramIncludeDataForWed.Value = PIn_IncludeDataForWed;
                }
                SqlParameter paramIncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit);
                paramIncludeDataForThu.Direction = ParameterDirection.Input;
                if (_includeDataForThuSet ||  !PIn_IncludeDataForThu.IsNull)
                {
                    paramIncludeDataForThu.Value = PIn_IncludeDataForThu;
                }
                SqlParameter paramIncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit);
                paramIncludeDataForFri.Direction = ParameterDirection.Input;
                if (_includeDataForFriSet ||  !PIn_IncludeDataForFri.IsNull)
                {
                    paramIncludeDataForFri.Value = PIn_IncludeDataForFri;
                }
                SqlParameter paramIncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit);
                paramIncludeDataForSat.Direction = ParameterDirection.Input;
                if (_includeDataForSatSet ||  !PIn_IncludeDataForSat.IsNull)
                {
                    paramIncludeDataForSat.Value = PIn_IncludeDataForSat;
                }
                SqlParameter paramIncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit);
                paramIncludeDataForSun.Direction = ParameterDirection.Input;
                if (_includeDataForSunSet ||  !PIn_IncludeDataForSun.IsNull)
                {
                    paramIncludeDataForSun.Value = PIn_IncludeDataForSun;
                }
                SqlParameter paramFKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int);
                paramFKHighTimeInterval.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet ||  !PIn_FKHighTimeInterval.IsNull)
                {
                    paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                }
                SqlParameter paramFKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int);
                paramFKLowTimeInterval.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet ||  !PIn_FKLowTimeInterval.IsNull)
                {
                    paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                }
                #endregion Input Params
        
                #region Output Params
                #endregion Output Params
                #endregion Parameters
            
                cn.Open();
                // Fill opens a closed connection itself and closes it again; because the
                // connection was opened above, Fill leaves it open, and the finally block closes
                // it.
                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                dataAdapter.Fill(result);
                // Counts rows in the first result table only; a procedure that returns no result
                // set leaves Tables empty, and this index then throws. For example, two result
                // sets of 12 and 3 rows give 12.
                _recordsAffected = result.Tables[0].Rows.Count;
    
                // By the time Fill returns, every result set has been read and the reader closed,
                // so the return value is available here, unlike in ExecuteReader.
                if (param.Value != null && param.Value != DBNull.Value)
                {
                    // The return parameter is declared Int, so the boxed value unboxes to int; a
                    // cast to any other type would throw.
                    _returnValue = (int) param.Value;
                }
            }
            finally
            {
                // Close only when open, since opening may have failed; Dispose is safe either way.
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
                cn.Dispose();
                command.Dispose();
            }
            return result;
        }
        /// <summary>
        /// Fill a <see cref="DataSet"/> with the results from a <see cref="SqlCommand"/> using the provided parameters.
        /// </summary>
        /// <param name="ds">A <see cref="DataSet"/> to hold the results of the procedure</param>
        /// <param name="tableName">The name of the source table to use for table mapping</param>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            // Argument checks come before any connection is made, so a bad call costs no round
            // trip.
            if (ds == null)
                throw new ArgumentNullException("ds is null");
            // An empty name is rejected as well as null, because Fill needs a source table name to
            // map the first result set. With the name "Q", a second result set becomes "Q1".
            if (tableName == null || tableName.Length == 0)
                throw new ArgumentNullException("tableName is null or not specified");
            SqlCommand command = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try
            {
                command.Connection = cn;
                command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue]";
                command.CommandType = CommandType.StoredProcedure;
    
                #region Parameters
    
                /// <remarks>Add Input parameter FKDevice checking whether to use the specified value, or null value or the default value (_fKDeviceSet).</remarks>
                SqlParameter param = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                param.Direction = ParameterDirection.ReturnValue;
                #region Input Params
                SqlParameter paramFKDevice = command.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                paramFKDevice.Direction = ParameterDirection.Input;
                if (_fKDeviceSet ||  !PIn_FKDevice.IsNull)
                {
                    paramFKDevice.Value = PIn_FKDevice;
                }
                SqlParameter paramStartDate = command.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                paramStartDate.Direction = ParameterDirection.Input;
                if (_startDateSet ||  !PIn_StartDate.IsNull)
                {
                    paramStartDate.Value = PIn_StartDate;
                }
                SqlParameter paramEndDate = command.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                paramEndDate.Direction = ParameterDirection.Input;
                if (_endDateSet ||  !PIn_EndDate.IsNull)
                {
                    paramEndDate.Value = PIn_EndDate;
                }
                SqlParameter paramIncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit);
                paramIncludeDataForMon.Direction = ParameterDirection.Input;
                if (_includeDataForMonSet ||  !PIn_IncludeDataForMon.IsNull)
                {
                    paramIncludeDataForMon.Value = PIn_IncludeDataForMon;
                }
                SqlParameter paramIncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit);
                paramIncludeDataForTue.Direction = ParameterDirection.Input;
                if (_includeDataForTueSet ||  !PIn_IncludeDataForTue.IsNull)
                {
                    paramIncludeDataForTue.Value = PIn_IncludeDataForTue;
                }
                SqlParameter paramIncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit);
                paramIncludeDataForWed.Direction = ParameterDirection.Input;
                if (_includeDataForWedSet ||  !PIn_IncludeDataForWed.IsNull)
                {
                    paramIncludeDataForWed.Value = PIn_IncludeDataForWed;
                }
                SqlParameter paramIncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit);
                paramIncludeDataForThu.Direction = ParameterDirection.Input;
                if (_includeDataForThuSet ||  !PIn_IncludeDataForThu.IsNull)
                {
                    paramIncludeDataForThu.Value = PIn_IncludeDataForThu;
                }
                SqlParameter paramIncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit);
                paramIncludeDataForFri.Direction = ParameterDirection.Input;
                if (_includeDataForFriSet ||  !PIn_IncludeDataForFri.IsNull)
                {
                    paramIncludeDataForFri.Value = PIn_IncludeDataForFri;
                }
                SqlParameter paramIncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit);
                paramIncludeDataForSat.Direction = ParameterDirection.Input;
                if (_includeDataForSatSet ||  !PIn_IncludeDataForSat.IsNull)
                {
                    paramIncludeDataForSat.Value = PIn_IncludeDataForSat;
                }
                SqlParameter paramIncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit);
                paramIncludeDataForSun.Direction = ParameterDirection.Input;
                if (_includeDataForSunSet ||  !PIn_IncludeDataForSun.IsNull)
                {
                    paramIncludeDataForSun.Value = PIn_IncludeDataForSun;
                }
                SqlParameter paramFKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int);
                paramFKHighTimeInterval.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet ||  !PIn_FKHighTimeInterval.IsNull)
                {
                    paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                }
                SqlParameter paramFKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int);
                paramFKLowTimeInterval.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet ||  !PIn_FKLowTimeInterval.IsNull)
                {
                    paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                }
                #endregion Input Params
        
                #region Output Params
                #endregion Output Params
                #endregion Parameters
            
                cn.Open();
                SqlDataAdapter dataAdapter = new SqlDataAdapter(command);
                // Rows add to any table of that name already in ds; the caller clears it first if
                // a fresh result is needed.
                dataAdapter.Fill(ds, tableName);
                // Reads the table named tableName, which is the table just filled, even when ds
                // already held other tables.
                _recordsAffected = ds.Tables[tableName].Rows.Count;
    
                if (param.Value != null && param.Value != DBNull.Value)
                {
                    _returnValue = (int) param.Value;
                }
            }
            finally
            {
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
                cn.Dispose();
                command.Dispose();
            }
        }
        /// <summary>
        /// Execute a <see cref="SqlCommand"/> (that returns a rowset) against the database specified in the connection 
        /// string using the provided parameters and the return row collection.
        /// </summary>
        /// <returns><see cref="Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueueRow">Rows returned from the procedure</see></returns>
        public virtual Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueueRowCollection Execute()
        {
            Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueueRowCollection result = new Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueueRowCollection();
            SqlCommand command = new SqlCommand();
            SqlConnection cn = new SqlConnection(ConnectionString);
            try
            {
                command.Connection = cn;
                command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue]";
                command.CommandType = CommandType.StoredProcedure;
    
                #region Parameters
    
                /// <remarks>Add Input parameter FKDevice checking whether to use the specified value, or null value or the default value (_fKDeviceSet).</remarks>
                SqlParameter param = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                param.Direction = ParameterDirection.ReturnValue;
                #region Input Params
                SqlParameter paramFKDevice = command.Parameters.Add("@FKDevice", System.Data.SqlDbType.UniqueIdentifier);
                paramFKDevice.Direction = ParameterDirection.Input;
                if (_fKDeviceSet ||  !PIn_FKDevice.IsNull)
                {
                    paramFKDevice.Value = PIn_FKDevice;
                }
                SqlParameter paramStartDate = command.Parameters.Add("@StartDate", System.Data.SqlDbType.DateTime);
                paramStartDate.Direction = ParameterDirection.Input;
                if (_startDateSet ||  !PIn_StartDate.IsNull)
                {
                    paramStartDate.Value = PIn_StartDate;
                }
                SqlParameter paramEndDate = command.Parameters.Add("@EndDate", System.Data.SqlDbType.DateTime);
                paramEndDate.Direction = ParameterDirection.Input;
                if (_endDateSet ||  !PIn_EndDate.IsNull)
                {
                    paramEndDate.Value = PIn_EndDate;
                }
                SqlParameter paramIncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", System.Data.SqlDbType.Bit);
                paramIncludeDataForMon.Direction = ParameterDirection.Input;
                if (_includeDataForMonSet ||  !PIn_IncludeDataForMon.IsNull)
                {
                    paramIncludeDataForMon.Value = PIn_IncludeDataForMon;
                }
                SqlParameter paramIncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", System.Data.SqlDbType.Bit);
                paramIncludeDataForTue.Direction = ParameterDirection.Input;
                if (_includeDataForTueSet ||  !PIn_IncludeDataForTue.IsNull)
                {
                    paramIncludeDataForTue.Value = PIn_IncludeDataForTue;
                }
                SqlParameter paramIncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", System.Data.SqlDbType.Bit);
                paramIncludeDataForWed.Direction = ParameterDirection.Input;
                if (_includeDataForWedSet ||  !PIn_IncludeDataForWed.IsNull)
                {
                    paramIncludeDataForWed.Value = PIn_IncludeDataForWed;
                }
                SqlParameter paramIncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", System.Data.SqlDbType.Bit);
                paramIncludeDataForThu.Direction = ParameterDirection.Input;
                if (_includeDataForThuSet ||  !PIn_IncludeDataForThu.IsNull)
                {
                    paramIncludeDataForThu.Value = PIn_IncludeDataForThu;
                }
                SqlParameter paramIncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", System.Data.SqlDbType.Bit);
                paramIncludeDataForFri.Direction = ParameterDirection.Input;
                if (_includeDataForFriSet ||  !PIn_IncludeDataForFri.IsNull)
                {
                    paramIncludeDataForFri.Value = PIn_IncludeDataForFri;
                }
                SqlParameter paramIncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", System.Data.SqlDbType.Bit);
                paramIncludeDataForSat.Direction = ParameterDirection.Input;
                if (_includeDataForSatSet ||  !PIn_IncludeDataForSat.IsNull)
                {
                    paramIncludeDataForSat.Value = PIn_IncludeDataForSat;
                }
                SqlParameter paramIncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", System.Data.SqlDbType.Bit);
                paramIncludeDataForSun.Direction = ParameterDirection.Input;
                if (_includeDataForSunSet ||  !PIn_IncludeDataForSun.IsNull)
                {
                    paramIncludeDataForSun.Value = PIn_IncludeDataForSun;
                }
                SqlParameter paramFKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", System.Data.SqlDbType.Int);
                paramFKHighTimeInterval.Direction = ParameterDirection.Input;
                if (_fKHighTimeIntervalSet ||  !PIn_FKHighTimeInterval.IsNull)
                {
                    paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                }
                SqlParameter paramFKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", System.Data.SqlDbType.Int);
                paramFKLowTimeInterval.Direction = ParameterDirection.Input;
                if (_fKLowTimeIntervalSet ||  !PIn_FKLowTimeInterval.IsNull)
                {
                    paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                }
                #endregion Input Params
        
                #region Output Params
                #endregion Output Params
                #endregion Parameters
            
                cn.Open();
                // The reader uses default behaviour here, so the connection stays open after the
                // reader closes and is closed in the finally.
                using(SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row object is built from the reader's current record, so it must be
                        // created inside the loop before the next Read moves on.
                        Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueueRow row = new Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueueRow(reader);
                        result.Add(row);
                    }
                    // The using block would close the reader anyway; closing it early is what lets
                    // RecordsAffected and the return parameter be read.
                    if(!reader.IsClosed)
                    {
                        reader.Close();
                        // RecordsAffected is final only after Close. It counts rows changed by
                        // insert, update or delete in the procedure, and stays -1 when the
                        // procedure only selects, so it is not the number of rows in result.
                        _recordsAffected = reader.RecordsAffected;
                    }
                }
    
                // The reader is closed at this point, so the server's return value has arrived in
                // param.Value.
                if (param.Value != null && param.Value != DBNull.Value)
                {
                    _returnValue = (int) param.Value;
                }
            }
            finally
            {
                // The connection is closed and disposed whether the run succeeded or threw, so
                // Execute never leaves a connection open.
                if (cn.State == ConnectionState.Open)
                {
                    cn.Close();
                }
                cn.Dispose();
                command.Dispose();
            }
            // An empty collection is returned when the procedure produces no rows; it is never
            // null.
            return result;
        }
        /// <summary>
        /// Execute a SqlCommand (that returns a resultset) against the database specified in the connection string 
        /// using the provided parameters.
        /// </summary>
        /// <param name="connectionString">A valid connection string for a <see cref="SqlConnection"/></param>
        /// <param name="fKDevice">FKDevice</param>
        /// <param name="startDate">StartDate</param>
        /// <param name="endDate">EndDate</param>
        /// <param name="includeDataForMon">IncludeDataForMon</param>
        /// <param name="includeDataForTue">IncludeDataForTue</param>
        /// <param name="includeDataForWed">IncludeDataForWed</param>
        /// <param name="includeDataForThu">IncludeDataForThu</param>
        /// <param name="includeDataForFri">IncludeDataForFri</param>
        /// <param name="includeDataForSat">IncludeDataForSat</param>
        /// <param name="includeDataForSun">IncludeDataForSun</param>
        /// <param name="fKHighTimeInterval">FKHighTimeInterval</param>
        /// <param name="fKLowTimeInterval">FKLowTimeInterval</param>
        /// <remarks>e.g.:  
        ///  SqlDataReader r = Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue.ExecuteReader(connString, fKDevice, startDate, endDate, includeDataForMon, includeDataForTue, includeDataForWed, includeDataForThu, includeDataForFri, includeDataForSat, includeDataForSun, fKHighTimeInterval, fKLowTimeInterval);
        /// </remarks>
        /// <returns>A SqlDataReader containing the results</returns>
        public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval)
        {
            // The default constructor first loads the connection string from ConnectionUtilty; the
            // next line overwrites it with the argument.
            Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue();
            cmd.ConnectionString = connectionString;
            // Every input goes through its property, so all flags become set: a null argument
            // sends an explicit NULL and the procedure's own defaults are never used through these
            // static helpers.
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
            // The caller owns the returned reader and must dispose it to release the connection;
            // the ReturnValue of this temporary command cannot be reached.
            return cmd.ExecuteReader();
        }
        /// <summary>
        /// Execute a SqlCommand (that returns a resultset) against the database specified in the connection string 
        /// using the provided parameters.
        /// </summary>
        /// <param name="connectionString">A valid connection string for a <see cref="SqlConnection"/></param>
        /// <param name="fKDevice">FKDevice</param>
        /// <param name="startDate">StartDate</param>
        /// <param name="endDate">EndDate</param>
        /// <param name="includeDataForMon">IncludeDataForMon</param>
        /// <param name="includeDataForTue">IncludeDataForTue</param>
        /// <param name="includeDataForWed">IncludeDataForWed</param>
        /// <param name="includeDataForThu">IncludeDataForThu</param>
        /// <param name="includeDataForFri">IncludeDataForFri</param>
        /// <param name="includeDataForSat">IncludeDataForSat</param>
        /// <param name="includeDataForSun">IncludeDataForSun</param>
        /// <param name="fKHighTimeInterval">FKHighTimeInterval</param>
        /// <param name="fKLowTimeInterval">FKLowTimeInterval</param>
        /// <remarks>e.g.:  
        ///  DataSet searchResults = Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue.ExecuteDataSet(connString, fKDevice, startDate, endDate, includeDataForMon, includeDataForTue, includeDataForWed, includeDataForThu, includeDataForFri, includeDataForSat, includeDataForSun, fKHighTimeInterval, fKLowTimeInterval);
        /// </remarks>
        /// <returns>A DataSet with the results from the stored procedure</returns>
        public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue();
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
            // The temporary command, with its ReturnValue and RecordsAffected, is dropped; callers
            // needing those use an instance instead.
            return cmd.ExecuteDataSet();
        }
        /// <summary>
        /// Execute a <see cref="SqlCommand"/> (that returns a rowset) against the database specified in the connection 
        /// string using the provided parameters and the return row collection.
        /// </summary>
        /// <param name="connectionString">A valid connection string for a <see cref="SqlConnection"/></param>
        /// <param name="fKDevice">FKDevice</param>
        /// <param name="startDate">StartDate</param>
        /// <param name="endDate">EndDate</param>
        /// <param name="includeDataForMon">IncludeDataForMon</param>
        /// <param name="includeDataForTue">IncludeDataForTue</param>
        /// <param name="includeDataForWed">IncludeDataForWed</param>
        /// <param name="includeDataForThu">IncludeDataForThu</param>
        /// <param name="includeDataForFri">IncludeDataForFri</param>
        /// <param name="includeDataForSat">IncludeDataForSat</param>
        /// <param name="includeDataForSun">IncludeDataForSun</param>
        /// <param name="fKHighTimeInterval">FKHighTimeInterval</param>
        /// <param name="fKLowTimeInterval">FKLowTimeInterval</param>
        /// <remarks>i.e.:  
        /// <br>Usage:</br>
        /// <br>	Create an instance of the specific command</br>
        /// <br>	Which inherits from this command</br>
        /// <br>	And is named: [dbo].[proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue]</br>
        /// <br></br>
        /// <br></br>
        /// <br>Parameters for command: Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue</br>
        /// <br>	Input Parameters</br>
        /// <br>		FKDevice</br>
        /// <br>		StartDate</br>
        /// <br>		EndDate</br>
        /// <br>		IncludeDataForMon</br>
        /// <br>		IncludeDataForTue</br>
        /// <br>		IncludeDataForWed</br>
        /// <br>		IncludeDataForThu</br>
        /// <br>		IncludeDataForFri</br>
        /// <br>		IncludeDataForSat</br>
        /// <br>		IncludeDataForSun</br>
        /// <br>		FKHighTimeInterval</br>
        /// <br>		FKLowTimeInterval</br>
        /// <br>	Output Parameters</br>
        /// <br></br>
        /// <br></br>
        /// <br>Recordset result: Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueueRowCollection</br>
        /// <br>    Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueueRow</br>
        /// </remarks>
        public static Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueueRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval)
        {
            Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue cmd = new Cmd_proc_ReportingService_Reports_Voice_CustomDalnoTroQueueGroupPerformanceByQueue();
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
            // As with the other static helpers, ReturnValue and RecordsAffected of the temporary
            // command are not reachable by the caller.
            return cmd.Execute();
        }
    }
}
