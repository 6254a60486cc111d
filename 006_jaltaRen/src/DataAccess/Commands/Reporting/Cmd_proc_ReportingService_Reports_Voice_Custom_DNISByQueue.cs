/*
 * Runs the stored procedure [dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByQueue] with
 * thirteen typed inputs: a device id, a start and end date, seven per-weekday bit flags and three
 * integer interval keys. It returns the result in one of four forms: a live data reader, a new
 * DataSet, rows added to a caller's DataSet, or a typed row collection. Callers either set the
 * PIn_ properties on an instance and then call an instance method, or call a static overload that
 * does both in one step. Each setter also raises a matching "Set" flag, and every execute method
 * rebuilds the same parameter list from those fields and flags. After a run the instance keeps the
 * procedure's return value and a row count, which the next run overwrites.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    #endregion

    /// <summary>
    /// An instance holds the inputs and the results of its last run, and each execute method builds
    /// a fresh command and connection. The same instance can therefore be run again and again, and
    /// its inputs keep whatever was last assigned to them.
    /// </summary>
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueue
    {
        #region Construction
        /// <summary>
        /// Delegates to the string overload with whatever ConnectionUtilty.GetConnectionString()
        /// returns, so that lookup runs even when the caller later replaces ConnectionString.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueue() : this(ConnectionUtilty.GetConnectionString())
        {
        }

        /// <summary>
        /// The string is stored without any check. A null or unusable value only causes an error
        /// once an execute method creates and opens a SqlConnection with it.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueue(string connectionString)
        {
            ConnectionString = connectionString;
        }
        #endregion

        #region Private Member Variables

        /// <summary>
        /// Read afresh by every execute method when it creates its connection, so a change between
        /// runs takes effect on the next run.
        /// </summary>
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until a DataSet method or Execute sets it. ExecuteReader never changes it, so
        /// after ExecuteReader it still shows the previous run's value, or -1 if there was none.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Stays 0 until a run finds a non-null, non-DBNull return value. Any other run leaves the
        /// earlier value in place.
        /// </summary>
        protected int _returnValue;
        /// <summary>
        /// Every input starts as its SqlTypes Null. Combined with a false Set flag, this means the
        /// input was never supplied, and the parameter goes out with no value.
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
        /// Each flag becomes true on the first assignment through its property, even when the
        /// assigned value is Null, and nothing in this class clears it again. The execute methods
        /// use these flags to tell "never set" apart from "set to SQL NULL".
        /// </summary>
        protected bool _fKDeviceSet;
        protected bool _startDateSet;
        protected bool _endDateSet;
        protected bool _includeDataForMonSet;
        protected bool _includeDataForTueSet;
        protected bool _includeDataForWedSet;
        protected bool _includeDataForThuSet;
        protected bool _includeDataForFriSet;
        protected bool _includeDataForSatSet;
        protected bool _includeDataForSunSet;
        protected bool _fKHighTimeIntervalSet;
        protected bool _fKLowTimeIntervalSet;
        protected bool _fKReportPeriodIntervalSet;

        #endregion

        #region Public Properties

		/// <summary>
		/// Has no checks of its own; the value is consumed only when an execute method builds its
		/// connection.
		/// </summary>
		public string ConnectionString
		{
			get {return _connectionString;}
			set {_connectionString = value;}
		}

		public int ReturnValue
		{
			get {return _returnValue;}
		}

		/// <summary>
		/// Holds the number of rows in the first table for ExecuteDataSet, in the table named
		/// tableName for FillDataSet, or the reader's RecordsAffected for Execute. For a procedure
		/// that only selects, RecordsAffected is normally -1.
		/// </summary>
		public int RecordsAffected
		{
			get {return _recordsAffected;}
		}
        public SqlGuid PIn_FKDevice
        {
            get { return _fKDevice; }
            set { _fKDevice = value; _fKDeviceSet = true; }
        }

        /// <summary>
        /// No check relates this to PIn_EndDate; any ordering of the two dates is passed to the
        /// procedure unchanged.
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
        /// The seven weekday properties are independent SqlBoolean inputs sent as bit parameters.
        /// Each is either true, false or Null, and the class does not require any particular one of
        /// them to be set.
        /// </summary>
        public SqlBoolean PIn_IncludeDataForMon
        {
            get { return _includeDataForMon; }
            set { _includeDataForMon = value; _includeDataForMonSet = true; }
        }

        public SqlBoolean PIn_IncludeDataForTue
        {
            get { return _includeDataForTue; }
            set { _includeDataForTue = value; _includeDataForTueSet = true; }
        }

        public SqlBoolean PIn_IncludeDataForWed
        {
            get { return _includeDataForWed; }
            set { _includeDataForWed = value; _includeDataForWedSet = true; }
        }

        public SqlBoolean PIn_IncludeDataForThu
        {
            get { return _includeDataForThu; }
            set { _includeDataForThu = value; _includeDataForThuSet = true; }
        }

        public SqlBoolean PIn_IncludeDataForFri
        {
            get { return _includeDataForFri; }
            set { _includeDataForFri = value; _includeDataForFriSet = true; }
        }

        public SqlBoolean PIn_IncludeDataForSat
        {
            get { return _includeDataForSat; }
            set { _includeDataForSat = value; _includeDataForSatSet = true; }
        }

        public SqlBoolean PIn_IncludeDataForSun
        {
            get { return _includeDataForSun; }
            set { _includeDataForSun = value; _includeDataForSunSet = true; }
        }

        /// <summary>
        /// Paired with PIn_FKLowTimeInterval. The class does not check that the low value is below
        /// the high value; both integers go to the procedure exactly as assigned.
        /// </summary>
        public SqlInt32 PIn_FKHighTimeInterval
        {
            get { return _fKHighTimeInterval; }
            set { _fKHighTimeInterval = value; _fKHighTimeIntervalSet = true; }
        }

        public SqlInt32 PIn_FKLowTimeInterval
        {
            get { return _fKLowTimeInterval; }
            set { _fKLowTimeInterval = value; _fKLowTimeIntervalSet = true; }
        }

        public SqlInt32 PIn_FKReportPeriodInterval
        {
            get { return _fKReportPeriodInterval; }
            set { _fKReportPeriodInterval = value; _fKReportPeriodIntervalSet = true; }
        }

        #endregion

        #region ExecuteReader
        /// <summary>
        /// Opens a connection, starts the procedure and returns the open reader without reading any
        /// rows. The connection stays open until the caller closes or disposes the returned reader.
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
			// Stays null if opening or executing throws, but in that case the exception propagates
			// and nothing is returned.
			SqlDataReader reader = null;
			// Disposing the command at the end of this block does not close the reader it
			// produced, so the returned reader remains usable.
			using (SqlCommand command = new SqlCommand())
			{
				// The connection is disposed here only if opening or executing fails. Otherwise its
				// lifetime is tied to the reader that is handed back.
				SqlConnection connection = new SqlConnection(ConnectionString);
				command.Connection = connection;
				// The same schema-qualified name appears in all four execute methods, so a rename
				// has to be made in each of them.
				command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByQueue]";
				command.CommandType = CommandType.StoredProcedure;

				// Added before the inputs and read back after execution. SQL Server fills a
				// ReturnValue-direction parameter from the procedure's RETURN statement whatever
				// its name.
				SqlParameter paramReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter param_FKDevice = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                param_FKDevice.Direction = ParameterDirection.Input;
                // Example: on a fresh instance that never assigned PIn_FKDevice, the flag is false
                // and the value is Null. Value therefore stays unassigned, SqlClient sends the
                // parameter as DEFAULT, and the procedure's declared default is used, or the call
                // fails if there is none. The non-null test also lets a subclass that writes the
                // protected field directly, without the flag, still have its value sent.
                if (this._fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    param_FKDevice.Value = PIn_FKDevice;
                }

                // SqlDateTime values go to a DateTime parameter. Out-of-range .NET dates already
                // fail when they are converted to SqlDateTime, before they reach this point.
                SqlParameter param_StartDate = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
                param_StartDate.Direction = ParameterDirection.Input;
                if (this._startDateSet || !this.PIn_StartDate.IsNull)
                {
                    param_StartDate.Value = PIn_StartDate;
                }

                SqlParameter param_EndDate = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
                param_EndDate.Direction = ParameterDirection.Input;
                if (this._endDateSet || !this.PIn_EndDate.IsNull)
                {
                    param_EndDate.Value = PIn_EndDate;
                }

                // Each weekday flag maps to a bit parameter. Every one of the seven blocks that
                // follow uses the same rule: a flag that was set, or a non-null value, gets a
                // value, and anything else is left for the procedure's default.
                SqlParameter param_IncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                param_IncludeDataForMon.Direction = ParameterDirection.Input;
                if (this._includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                {
                    param_IncludeDataForMon.Value = PIn_IncludeDataForMon;
                }

                SqlParameter param_IncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                param_IncludeDataForTue.Direction = ParameterDirection.Input;
                if (this._includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                {
                    param_IncludeDataForTue.Value = PIn_IncludeDataForTue;
                }

                SqlParameter param_IncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                param_IncludeDataForWed.Direction = ParameterDirection.Input;
                if (this._includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                {
                    param_IncludeDataForWed.Value = PIn_IncludeDataForWed;
                }

                SqlParameter param_IncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                param_IncludeDataForThu.Direction = ParameterDirection.Input;
                if (this._includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                {
                    param_IncludeDataForThu.Value = PIn_IncludeDataForThu;
                }

                SqlParameter param_IncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                param_IncludeDataForFri.Direction = ParameterDirection.Input;
                if (this._includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                {
                    param_IncludeDataForFri.Value = PIn_IncludeDataForFri;
                }

                SqlParameter param_IncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                param_IncludeDataForSat.Direction = ParameterDirection.Input;
                if (this._includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                {
                    param_IncludeDataForSat.Value = PIn_IncludeDataForSat;
                }

                SqlParameter param_IncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                param_IncludeDataForSun.Direction = ParameterDirection.Input;
                if (this._includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                {
                    param_IncludeDataForSun.Value = PIn_IncludeDataForSun;
                }

                // The three interval keys are sent as plain Int parameters. No range or ordering
                // check happens before they reach the procedure.
                SqlParameter param_FKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                param_FKHighTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    param_FKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                }

                SqlParameter param_FKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                param_FKLowTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    param_FKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                }

                SqlParameter param_FKReportPeriodInterval = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                param_FKReportPeriodInterval.Direction = ParameterDirection.Input;
                if (this._fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    param_FKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                }

                // Opening and executing are wrapped together so that a failure in either one
                // releases the connection. Nothing else would release it, because the connection
                // is outside any using block.
                try
                {
                    connection.Open();
                    // CloseConnection ties the connection to the reader: when the caller closes or
                    // disposes the reader, the connection closes too.
                    reader = command.ExecuteReader(CommandBehavior.CloseConnection);
                }
                catch
                {
                    // Runs only on failure. The reader was never created in that case, so
                    // disposing the connection here is the only release, and the bare throw keeps
                    // the original exception and stack trace.
                    connection.Dispose();
                    throw;
                }
                // The null and DBNull test guards the int cast. When it fails, ReturnValue keeps
                // whatever an earlier run stored.
                if (paramReturnValue.Value != null && paramReturnValue.Value != System.DBNull.Value)
                {
					this._returnValue = (int)paramReturnValue.Value;
				}
			}
			// Ownership passes to the caller, who must dispose this reader to free the connection.
			return reader;
        }
        #endregion

        #region ExecuteDataSet
        /// <summary>
        /// Runs the procedure to completion, buffers every result set into a new DataSet, and
        /// closes the connection before returning. It also records the row count of the first table
        /// and the return value.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {
			// A new DataSet is made on every call, so results from earlier runs are never mixed
			// in.
			DataSet dataSet = new DataSet();
			using (SqlCommand command = new SqlCommand())
			using (SqlConnection connection = new SqlConnection(ConnectionString))
			{
				// Unlike ExecuteReader, here both the command and the connection are in using
				// blocks, so the connection is released even if filling fails.
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByQueue]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter paramReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter param_FKDevice = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                param_FKDevice.Direction = ParameterDirection.Input;
                // The parameter block repeats ExecuteReader's rule exactly. An input that was
                // never set and is still Null goes out with no value, so the procedure's default
                // applies.
                if (this._fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    param_FKDevice.Value = PIn_FKDevice;
                }

                SqlParameter param_StartDate = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
                param_StartDate.Direction = ParameterDirection.Input;
                if (this._startDateSet || !this.PIn_StartDate.IsNull)
                {
                    param_StartDate.Value = PIn_StartDate;
                }

                SqlParameter param_EndDate = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
                param_EndDate.Direction = ParameterDirection.Input;
                if (this._endDateSet || !this.PIn_EndDate.IsNull)
                {
                    param_EndDate.Value = PIn_EndDate;
                }

                SqlParameter param_IncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                param_IncludeDataForMon.Direction = ParameterDirection.Input;
                if (this._includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                {
                    param_IncludeDataForMon.Value = PIn_IncludeDataForMon;
                }

                SqlParameter param_IncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                param_IncludeDataForTue.Direction = ParameterDirection.Input;
                if (this._includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                {
                    param_IncludeDataForTue.Value = PIn_IncludeDataForTue;
                }

                SqlParameter param_IncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                param_IncludeDataForWed.Direction = ParameterDirection.Input;
                if (this._includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                {
                    param_IncludeDataForWed.Value = PIn_IncludeDataForWed;
                }

                SqlParameter param_IncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                param_IncludeDataForThu.Direction = ParameterDirection.Input;
                if (this._includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                {
                    param_IncludeDataForThu.Value = PIn_IncludeDataForThu;
                }

                SqlParameter param_IncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                param_IncludeDataForFri.Direction = ParameterDirection.Input;
                if (this._includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                {
                    param_IncludeDataForFri.Value = PIn_IncludeDataForFri;
                }

                SqlParameter param_IncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                param_IncludeDataForSat.Direction = ParameterDirection.Input;
                if (this._includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                {
                    param_IncludeDataForSat.Value = PIn_IncludeDataForSat;
                }

                SqlParameter param_IncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                param_IncludeDataForSun.Direction = ParameterDirection.Input;
                if (this._includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                {
                    param_IncludeDataForSun.Value = PIn_IncludeDataForSun;
                }

                SqlParameter param_FKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                param_FKHighTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    param_FKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                }

                SqlParameter param_FKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                param_FKLowTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    param_FKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                }

                SqlParameter param_FKReportPeriodInterval = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                param_FKReportPeriodInterval.Direction = ParameterDirection.Input;
                if (this._fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    param_FKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                }

                // Opened explicitly; Fill leaves an already-open connection open, and the using
                // block then closes it.
                connection.Open();
				SqlDataAdapter adapter = new SqlDataAdapter(command);
				// Each result set becomes its own table. The adapter names them Table, Table1,
				// Table2 and so on, in the order the procedure returns them.
				adapter.Fill(dataSet);
				// Requires at least one result set, since Tables[0] must exist. Only the first
				// table is counted; for example, result sets of 4 and 9 rows give RecordsAffected
				// = 4.
				this._recordsAffected = dataSet.Tables[0].Rows.Count;
                // By the time Fill has returned, every result set has been consumed, so the return
                // value parameter has been populated when the procedure issued a RETURN.
                if (paramReturnValue.Value != null && paramReturnValue.Value != System.DBNull.Value)
                {
					this._returnValue = (int)paramReturnValue.Value;
				}
			}
			// The caller owns the DataSet; it holds no connection, so no disposal is required to
			// free database resources.
			return dataSet;
		}
		#endregion

		#region FillDataSet
		/// <summary>
		/// Same run as ExecuteDataSet, but the rows land in a table of the caller's DataSet chosen
		/// by name rather than in a new DataSet.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			// Both arguments are checked before any connection is created, so invalid arguments
			// never cause a database round trip.
			if (ds == null)
				throw new ArgumentNullException("ds is null");
			// An empty table name is rejected just like null, and with the same exception type.
			if (tableName == null || tableName.Length == 0)
				throw new ArgumentNullException("tableName is null or not specified");
			// The command and the connection are both disposed when the block ends, whether
			// filling succeeds or throws.
			using (SqlCommand command = new SqlCommand())
			using (SqlConnection connection = new SqlConnection(ConnectionString))
			{
				command.Connection = connection;
				command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByQueue]";
				command.CommandType = CommandType.StoredProcedure;

				SqlParameter paramReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter param_FKDevice = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                param_FKDevice.Direction = ParameterDirection.Input;
                // Parameter handling is identical to the other execute methods; only the
                // destination of the rows differs.
                if (this._fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    param_FKDevice.Value = PIn_FKDevice;
                }

                SqlParameter param_StartDate = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
                param_StartDate.Direction = ParameterDirection.Input;
                if (this._startDateSet || !this.PIn_StartDate.IsNull)
                {
                    param_StartDate.Value = PIn_StartDate;
                }

                SqlParameter param_EndDate = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
                param_EndDate.Direction = ParameterDirection.Input;
                if (this._endDateSet || !this.PIn_EndDate.IsNull)
                {
                    param_EndDate.Value = PIn_EndDate;
                }

                SqlParameter param_IncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                param_IncludeDataForMon.Direction = ParameterDirection.Input;
                if (this._includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                {
                    param_IncludeDataForMon.Value = PIn_IncludeDataForMon;
                }

                SqlParameter param_IncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                param_IncludeDataForTue.Direction = ParameterDirection.Input;
                if (this._includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                {
                    param_IncludeDataForTue.Value = PIn_IncludeDataForTue;
                }

                SqlParameter param_IncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                param_IncludeDataForWed.Direction = ParameterDirection.Input;
                if (this._includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                {
                    param_IncludeDataForWed.Value = PIn_IncludeDataForWed;
                }

                SqlParameter param_IncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                param_IncludeDataForThu.Direction = ParameterDirection.Input;
                if (this._includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                {
                    param_IncludeDataForThu.Value = PIn_IncludeDataForThu;
                }

                SqlParameter param_IncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                param_IncludeDataForFri.Direction = ParameterDirection.Input;
                if (this._includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                {
                    param_IncludeDataForFri.Value = PIn_IncludeDataForFri;
                }

                SqlParameter param_IncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                param_IncludeDataForSat.Direction = ParameterDirection.Input;
                if (this._includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                {
                    param_IncludeDataForSat.Value = PIn_IncludeDataForSat;
                }

                SqlParameter param_IncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                param_IncludeDataForSun.Direction = ParameterDirection.Input;
                if (this._includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                {
                    param_IncludeDataForSun.Value = PIn_IncludeDataForSun;
                }

                SqlParameter param_FKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                param_FKHighTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    param_FKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                }

                SqlParameter param_FKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                param_FKLowTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    param_FKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                }

                SqlParameter param_FKReportPeriodInterval = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                param_FKReportPeriodInterval.Direction = ParameterDirection.Input;
                if (this._fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    param_FKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                }

                // Opened before Fill so that it stays open across the whole fill and the reading
                // of the return value, then closed by the using block.
                connection.Open();
				SqlDataAdapter adapter = new SqlDataAdapter(command);
				// The first result set goes into tableName, which is created if it is missing. Any
				// further result sets go into tables named tableName1, tableName2 and so on.
				adapter.Fill(ds, tableName);
				// Counts every row now in the named table, including rows that were there before
				// the call. Example: a table with no primary key that already holds 5 rows, plus 3
				// returned rows, gives RecordsAffected = 8.
				this._recordsAffected = ds.Tables[tableName].Rows.Count;
                // Same guarded read as in the other methods; without a usable value, ReturnValue
                // keeps its earlier value.
                if (paramReturnValue.Value != null && paramReturnValue.Value != System.DBNull.Value)
                {
					this._returnValue = (int)paramReturnValue.Value;
				}
			}
		}
		#endregion

        #region Execute
        /// <summary>
        /// Reads the procedure's first result set into a typed collection, creating one row object
        /// per record. It also records the reader's RecordsAffected and the return value.
        /// </summary>
        public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueueRowCollection Execute()
        {
            // Created before the database work, so a procedure that returns no rows yields an
            // empty collection rather than null.
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueueRowCollection rowCollection = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueueRowCollection();
            using (SqlCommand command = new SqlCommand())
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                command.Connection = connection;
                command.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_DNISByQueue]";
                command.CommandType = CommandType.StoredProcedure;

                SqlParameter paramReturnValue = command.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paramReturnValue.Direction = ParameterDirection.ReturnValue;

                SqlParameter param_FKDevice = command.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
                param_FKDevice.Direction = ParameterDirection.Input;
                // The parameter rule matches the other methods: the value is sent when it was set
                // or is non-null, and otherwise the procedure's default applies.
                if (this._fKDeviceSet || !this.PIn_FKDevice.IsNull)
                {
                    param_FKDevice.Value = PIn_FKDevice;
                }

                SqlParameter param_StartDate = command.Parameters.Add("@StartDate", SqlDbType.DateTime);
                param_StartDate.Direction = ParameterDirection.Input;
                if (this._startDateSet || !this.PIn_StartDate.IsNull)
                {
                    param_StartDate.Value = PIn_StartDate;
                }

                SqlParameter param_EndDate = command.Parameters.Add("@EndDate", SqlDbType.DateTime);
                param_EndDate.Direction = ParameterDirection.Input;
                if (this._endDateSet || !this.PIn_EndDate.IsNull)
                {
                    param_EndDate.Value = PIn_EndDate;
                }

                SqlParameter param_IncludeDataForMon = command.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
                param_IncludeDataForMon.Direction = ParameterDirection.Input;
                if (this._includeDataForMonSet || !this.PIn_IncludeDataForMon.IsNull)
                {
                    param_IncludeDataForMon.Value = PIn_IncludeDataForMon;
                }

                SqlParameter param_IncludeDataForTue = command.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
                param_IncludeDataForTue.Direction = ParameterDirection.Input;
                if (this._includeDataForTueSet || !this.PIn_IncludeDataForTue.IsNull)
                {
                    param_IncludeDataForTue.Value = PIn_IncludeDataForTue;
                }

                SqlParameter param_IncludeDataForWed = command.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
                param_IncludeDataForWed.Direction = ParameterDirection.Input;
                if (this._includeDataForWedSet || !this.PIn_IncludeDataForWed.IsNull)
                {
                    param_IncludeDataForWed.Value = PIn_IncludeDataForWed;
                }

                SqlParameter param_IncludeDataForThu = command.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
                param_IncludeDataForThu.Direction = ParameterDirection.Input;
                if (this._includeDataForThuSet || !this.PIn_IncludeDataForThu.IsNull)
                {
                    param_IncludeDataForThu.Value = PIn_IncludeDataForThu;
                }

                SqlParameter param_IncludeDataForFri = command.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
                param_IncludeDataForFri.Direction = ParameterDirection.Input;
                if (this._includeDataForFriSet || !this.PIn_IncludeDataForFri.IsNull)
                {
                    param_IncludeDataForFri.Value = PIn_IncludeDataForFri;
                }

                SqlParameter param_IncludeDataForSat = command.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
                param_IncludeDataForSat.Direction = ParameterDirection.Input;
                if (this._includeDataForSatSet || !this.PIn_IncludeDataForSat.IsNull)
                {
                    param_IncludeDataForSat.Value = PIn_IncludeDataForSat;
                }

                SqlParameter param_IncludeDataForSun = command.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
                param_IncludeDataForSun.Direction = ParameterDirection.Input;
                if (this._includeDataForSunSet || !this.PIn_IncludeDataForSun.IsNull)
                {
                    param_IncludeDataForSun.Value = PIn_IncludeDataForSun;
                }

                SqlParameter param_FKHighTimeInterval = command.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
                param_FKHighTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKHighTimeIntervalSet || !this.PIn_FKHighTimeInterval.IsNull)
                {
                    param_FKHighTimeInterval.Value = PIn_FKHighTimeInterval;
                }

                SqlParameter param_FKLowTimeInterval = command.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
                param_FKLowTimeInterval.Direction = ParameterDirection.Input;
                if (this._fKLowTimeIntervalSet || !this.PIn_FKLowTimeInterval.IsNull)
                {
                    param_FKLowTimeInterval.Value = PIn_FKLowTimeInterval;
                }

                SqlParameter param_FKReportPeriodInterval = command.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
                param_FKReportPeriodInterval.Direction = ParameterDirection.Input;
                if (this._fKReportPeriodIntervalSet || !this.PIn_FKReportPeriodInterval.IsNull)
                {
                    param_FKReportPeriodInterval.Value = PIn_FKReportPeriodInterval;
                }

                // The connection is opened here and released by the using block that encloses the
                // command and the connection.
                connection.Open();
                // Opened without CloseConnection; the enclosing using block closes the connection
                // once the reader is done.
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    try
                    {
                        // Only the first result set is read; any later result sets are not turned
                        // into rows.
                        while (reader.Read())
                        {
                            // Each row is built while the reader is on the current record, and the
                            // reader moves off that record at the next Read call.
                            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueueRow row = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueueRow(reader);
                            rowCollection.Add(row);
                        }
                    }
                    finally
                    {
                        // This also runs when reading or row construction throws, so the reader is
                        // closed and the count is still recorded before the exception leaves the
                        // method.
                        if (!reader.IsClosed)
                        {
                            reader.Close();
                            // Read after Close, because the reader's final affected-row count is
                            // available once it is closed. For a procedure that only selects, this
                            // is normally -1.
                            this._recordsAffected = reader.RecordsAffected;
                        }
                    }
                }
                // The reader is closed by now, so the return value parameter has been populated
                // whenever the procedure issued a RETURN.
                if (paramReturnValue.Value != null && paramReturnValue.Value != System.DBNull.Value)
                {
                    this._returnValue = (int)paramReturnValue.Value;
                }
            }
            // The connection is already disposed when this returns, so the collection stands alone
            // with no live database link.
            return rowCollection;
        }
        #endregion

        #region Static ExecuteReader
        /// <summary>
        /// One-call form of ExecuteReader for callers that do not keep an instance. The temporary
        /// instance is discarded, so its ReturnValue and RecordsAffected cannot be read afterwards.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            // The parameterless constructor still calls ConnectionUtilty.GetConnectionString(),
            // and the next line then overwrites that value.
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueue procedure = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueue();
            procedure.ConnectionString = connectionString;
            // Every setter is called, so all thirteen Set flags become true. Example: passing
            // SqlInt32.Null for fKLowTimeInterval sends an explicit SQL NULL, never DEFAULT, so
            // procedure defaults are never used through these static overloads.
            procedure.PIn_FKDevice = fKDevice;
            procedure.PIn_StartDate = startDate;
            procedure.PIn_EndDate = endDate;
            procedure.PIn_IncludeDataForMon = includeDataForMon;
            procedure.PIn_IncludeDataForTue = includeDataForTue;
            procedure.PIn_IncludeDataForWed = includeDataForWed;
            procedure.PIn_IncludeDataForThu = includeDataForThu;
            procedure.PIn_IncludeDataForFri = includeDataForFri;
            procedure.PIn_IncludeDataForSat = includeDataForSat;
            procedure.PIn_IncludeDataForSun = includeDataForSun;
            procedure.PIn_FKHighTimeInterval = fKHighTimeInterval;
            procedure.PIn_FKLowTimeInterval = fKLowTimeInterval;
            procedure.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            SqlDataReader reader = procedure.ExecuteReader();
            // The returned reader still owns the open connection, and closing it closes the
            // connection through CloseConnection.
            return reader;
        }
        #endregion

        #region Static ExecuteDataSet
        /// <summary>
        /// One-call form of ExecuteDataSet with the same rule: every argument counts as set, so
        /// Null arguments become explicit SQL NULLs.
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            // Built and discarded within this call, so the row count and return value gathered by
            // the run cannot be read afterwards.
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueue procedure = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueue();
            procedure.ConnectionString = connectionString;
            procedure.PIn_FKDevice = fKDevice;
            procedure.PIn_StartDate = startDate;
            procedure.PIn_EndDate = endDate;
            procedure.PIn_IncludeDataForMon = includeDataForMon;
            procedure.PIn_IncludeDataForTue = includeDataForTue;
            procedure.PIn_IncludeDataForWed = includeDataForWed;
            procedure.PIn_IncludeDataForThu = includeDataForThu;
            procedure.PIn_IncludeDataForFri = includeDataForFri;
            procedure.PIn_IncludeDataForSat = includeDataForSat;
            procedure.PIn_IncludeDataForSun = includeDataForSun;
            procedure.PIn_FKHighTimeInterval = fKHighTimeInterval;
            procedure.PIn_FKLowTimeInterval = fKLowTimeInterval;
            procedure.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            // Nothing is left open once this returns, because the instance method has already
            // disposed its connection.
            DataSet dataSet = procedure.ExecuteDataSet();
            return dataSet;
        }
        #endregion

        #region Static Execute
        /// <summary>
        /// One-call form of Execute. Null arguments are sent as SQL NULL rather than omitted, and
        /// the row collection is the only result the caller receives.
        /// </summary>
        public static Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueueRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval)
        {
            // The same pattern as the other static overloads: construct, override the connection
            // string, assign every input, then run.
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueue procedure = new Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueue();
            procedure.ConnectionString = connectionString;
            procedure.PIn_FKDevice = fKDevice;
            procedure.PIn_StartDate = startDate;
            procedure.PIn_EndDate = endDate;
            procedure.PIn_IncludeDataForMon = includeDataForMon;
            procedure.PIn_IncludeDataForTue = includeDataForTue;
            procedure.PIn_IncludeDataForWed = includeDataForWed;
            procedure.PIn_IncludeDataForThu = includeDataForThu;
            procedure.PIn_IncludeDataForFri = includeDataForFri;
            procedure.PIn_IncludeDataForSat = includeDataForSat;
            procedure.PIn_IncludeDataForSun = includeDataForSun;
            procedure.PIn_FKHighTimeInterval = fKHighTimeInterval;
            procedure.PIn_FKLowTimeInterval = fKLowTimeInterval;
            procedure.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
            // The temporary instance goes out of scope after this line, together with its
            // RecordsAffected and ReturnValue.
            Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueueRowCollection coll = procedure.Execute();
            return coll;
        }
        #endregion
	}
}
