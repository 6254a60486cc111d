/*
 * Runs one stored procedure that takes a start date, an end date and a user key, and returns its
 * result set in one of four forms: a live SqlDataReader, a new DataSet, rows added to a caller's
 * DataSet, or a typed collection of row objects. Each instance method builds the same command,
 * with a return-value parameter and three inputs. An input is sent only when its property was
 * assigned or holds a value. Each method opens its own connection and then stores the return code
 * and a row count in instance fields, which later calls overwrite. The static helpers create a
 * fresh instance per call, so their results share no state.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    
    /// <summary>
    /// One result row of the procedure, with one nullable SQL-typed field per column, filled by
    /// column position rather than by name.
    /// </summary>
    [Serializable()]
    public class Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeRow
    {
        /// <summary>
        /// Every field starts as Null. A column that is DBNULL, or a row built with the
        /// parameterless constructor, therefore reads back as IsNull instead of a default such as 0
        /// or Guid.Empty.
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
        protected SqlInt32 _fKReportClassifier = SqlInt32.Null;

        public Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeRow()
        {
        }

        /// <summary>
        /// Copies the reader's current row. The caller must already have called Read, and the
        /// reader keeps its position, so Execute can build one instance per row as it loops.
        /// </summary>
        public Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeRow(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

		/// <summary>
		/// Columns are read by ordinal 0 to 16, so the procedure's column order must match this
		/// list exactly; for example, a column inserted before DataSetFileName would shift it to
		/// ordinal 9. A column whose type does not match its Get call makes the reader throw
		/// InvalidCastException. Each non-null value converts implicitly into the matching Sql
		/// type.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader is skipped without error and leaves every field Null.
            if(reader != null && !reader.IsClosed)
            {

                { if(!reader.IsDBNull(0)) _pkey = reader.GetGuid(0); }
                { if(!reader.IsDBNull(1)) _fKReport = reader.GetInt32(1); }
                { if(!reader.IsDBNull(2)) _fKSchedule = reader.GetGuid(2); }
                { if(!reader.IsDBNull(3)) _requestDate = reader.GetDateTime(3); }
                { if(!reader.IsDBNull(4)) _flatRequestDate = reader.GetDateTime(4); }
                { if(!reader.IsDBNull(5)) _fKUser = reader.GetGuid(5); }
                { if(!reader.IsDBNull(6)) _fKState = reader.GetInt32(6); }
                { if(!reader.IsDBNull(7)) _fKOutputLanguage = reader.GetInt32(7); }
                { if(!reader.IsDBNull(8)) _dataSetFileName = reader.GetString(8); }
                { if(!reader.IsDBNull(9)) _excelDistIncludeChart = reader.GetBoolean(9); }
                { if(!reader.IsDBNull(10)) _excelDistFKMailGroup = reader.GetGuid(10); }
                { if(!reader.IsDBNull(11)) _excelDistPrintOut = reader.GetBoolean(11); }
                { if(!reader.IsDBNull(12)) _excelDistFKPrintState = reader.GetInt32(12); }
                { if(!reader.IsDBNull(13)) _excelDistFKMailState = reader.GetInt32(13); }
                { if(!reader.IsDBNull(14)) _excelDistFKMailContact = reader.GetGuid(14); }
                { if(!reader.IsDBNull(15)) _excelDistEmailSpecifiedAddress = reader.GetString(15); }
                { if(!reader.IsDBNull(16)) _fKReportClassifier = reader.GetInt32(16); }

            }
        }

#region "Public Properties..."

		/// <summary>
		/// The properties pass values straight through, with no flags or checks, so a row can also
		/// be built or edited by hand.
		/// </summary>
		public SqlGuid Pkey
		{
			get {return _pkey;}
			set {_pkey = value;}
		}
        
		public SqlInt32 FKReport
		{
			get {return _fKReport;}
			set {_fKReport = value;}
		}
        
		public SqlGuid FKSchedule
		{
			get {return _fKSchedule;}
			set {_fKSchedule = value;}
		}
        
		public SqlDateTime RequestDate
		{
			get {return _requestDate;}
			set {_requestDate = value;}
		}
        
		public SqlDateTime FlatRequestDate
		{
			get {return _flatRequestDate;}
			set {_flatRequestDate = value;}
		}
        
		public SqlGuid FKUser
		{
			get {return _fKUser;}
			set {_fKUser = value;}
		}
        
		public SqlInt32 FKState
		{
			get {return _fKState;}
			set {_fKState = value;}
		}
        
		public SqlInt32 FKOutputLanguage
		{
			get {return _fKOutputLanguage;}
			set {_fKOutputLanguage = value;}
		}
        
		public SqlString DataSetFileName
		{
			get {return _dataSetFileName;}
			set {_dataSetFileName = value;}
		}
        
		public SqlBoolean ExcelDistIncludeChart
		{
			get {return _excelDistIncludeChart;}
			set {_excelDistIncludeChart = value;}
		}
        
		public SqlGuid ExcelDistFKMailGroup
		{
			get {return _excelDistFKMailGroup;}
			set {_excelDistFKMailGroup = value;}
		}
        
		public SqlBoolean ExcelDistPrintOut
		{
			get {return _excelDistPrintOut;}
			set {_excelDistPrintOut = value;}
		}
        
		public SqlInt32 ExcelDistFKPrintState
		{
			get {return _excelDistFKPrintState;}
			set {_excelDistFKPrintState = value;}
		}
        
		public SqlInt32 ExcelDistFKMailState
		{
			get {return _excelDistFKMailState;}
			set {_excelDistFKMailState = value;}
		}
        
		public SqlGuid ExcelDistFKMailContact
		{
			get {return _excelDistFKMailContact;}
			set {_excelDistFKMailContact = value;}
		}
        
		public SqlString ExcelDistEmailSpecifiedAddress
		{
			get {return _excelDistEmailSpecifiedAddress;}
			set {_excelDistEmailSpecifiedAddress = value;}
		}
        
		public SqlInt32 FKReportClassifier
		{
			get {return _fKReportClassifier;}
			set {_fKReportClassifier = value;}
		}
#endregion
    }

    /// <summary>
    /// Wrapper for calling the procedure. Set the PIn_ properties, call one Execute method, then
    /// read ReturnValue and RecordsAffected. An instance can be run again, and each run overwrites
    /// both results.
    /// </summary>
    public class Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange
    {
        // Variables
        protected string _connectionString = string.Empty;

        /// <summary>
        /// Stays -1 until a method succeeds in setting it. It keeps that value after ExecuteReader,
        /// which never sets it.
        /// </summary>
        protected int _recordsAffected = -1;
        /// <summary>
        /// Starts at 0 and is only overwritten when the return parameter holds a non-null value, so
        /// a run that yields none leaves the previous code in place.
        /// </summary>
        protected int _returnValue;

        protected SqlDateTime _startDate = SqlDateTime.Null;

        protected SqlDateTime _endDate = SqlDateTime.Null;

        protected SqlGuid _fKUser = SqlGuid.Null;

        /// <summary>
        /// Records that a parameter was assigned, even to Null. An explicit Null is then still sent
        /// as a database NULL, while a parameter that was never touched is left out of the call.
        /// </summary>
        protected bool _startDateSet;
        protected bool _endDateSet;
        protected bool _fKUserSet;

        /// <summary>
        /// Takes its connection string from ConnectionUtilty.GetConnectionString. The static
        /// helpers replace it right after construction.
        /// </summary>
        public Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange(): this(
			ConnectionUtilty.GetConnectionString())
        {
        }

        public Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString
        {
            get { return _connectionString; }
            set {_connectionString = value;}
        }

        /// <summary>
        /// Return code of the procedure from the last run that produced one. There is no setter, so
        /// only the Execute methods change it.
        /// </summary>
        public int ReturnValue
        {
            get 
            {
                return _returnValue;
            }
        }
        
        /// <summary>
        /// Means different things by method: ExecuteDataSet and FillDataSet store the row count of
        /// the filled table, while Execute stores the reader's RecordsAffected.
        /// </summary>
        public int RecordsAffected
        {
            get 
            {
                return _recordsAffected;
            }
        }

        /// <summary>
        /// The setter also raises the flag, so assigning SqlDateTime.Null differs from never
        /// assigning the property: the first sends NULL, the second sends nothing.
        /// </summary>
        public SqlDateTime PIn_StartDate
        {
            get { return _startDate; }
            set 
            {
                _startDate = value;
                _startDateSet = true;
            }
        }

        public SqlDateTime PIn_EndDate
        {
            get { return _endDate; }
            set 
            {
                _endDate = value;
                _endDateSet = true;
            }
        }

        public SqlGuid PIn_FKUser
        {
            get { return _fKUser; }
            set {
                _fKUser = value;
                _fKUserSet = true;
            }
        }

        /// <summary>
        /// Returns an open reader whose connection closes when the caller closes or disposes it.
        /// The caller owns that reader and must close it, or the connection stays open.
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
            SqlDataReader dr = null;
            SqlCommand cmd = new SqlCommand();

            SqlConnection cn = new SqlConnection(ConnectionString);

            try
            {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange]";
                cmd.CommandType = CommandType.StoredProcedure;
                // Declared first so that the procedure's integer RETURN statement has somewhere to
                // land. The Execute methods read it after the call runs.
                SqlParameter pRET_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                pRET_VALUE.Direction = ParameterDirection.ReturnValue;

                SqlParameter pStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                pStartDate.Direction = ParameterDirection.Input;
                // The value is assigned only when the flag is set or the property holds a value.
                // For example, a new instance that never sets PIn_StartDate leaves Value
                // unassigned, so SqlClient sends no @StartDate and the procedure must supply its
                // own default or fail.
                if(_startDateSet || !PIn_StartDate.IsNull)
                {
                    pStartDate.Value = PIn_StartDate;
                }

                SqlParameter pEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                pEndDate.Direction = ParameterDirection.Input;
                if(_endDateSet || !PIn_EndDate.IsNull)
                {
                    pEndDate.Value = PIn_EndDate;
                }

                SqlParameter pFKUser = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
                pFKUser.Direction = ParameterDirection.Input;
                if(_fKUserSet || !PIn_FKUser.IsNull)
                {
                    pFKUser.Value = PIn_FKUser;
                }

                cn.Open();
                // CloseConnection ties the connection's lifetime to the reader, which is why
                // nothing in this method closes cn on success.
                dr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                
                if(pRET_VALUE.Value != null && pRET_VALUE.Value != System.DBNull.Value)
                {
                    _returnValue = (int)pRET_VALUE.Value;
                }

            }
            catch
            {
                // On any failure, the reader (if one was created) and the connection are released
                // here, because no reader reaches the caller; the exception is then rethrown
                // unchanged.
                if(dr != null) dr.Close();
                cn.Dispose();
                throw;
            }
            finally
            {

                // When a reader is returned, the connection is left open on purpose, because the
                // returned reader still needs it.
                cmd.Dispose();
            }
            return dr;
        }

        /// <summary>
        /// Buffers the whole result into a new DataSet, so the connection is closed before the
        /// method returns.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {
            DataSet ds = new DataSet();
            SqlCommand cmd = new SqlCommand();

            SqlConnection cn = new SqlConnection(ConnectionString);

            try
            {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter pRET_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                pRET_VALUE.Direction = ParameterDirection.ReturnValue;

                SqlParameter pStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                pStartDate.Direction = ParameterDirection.Input;
                if(_startDateSet || !PIn_StartDate.IsNull)
                {
                    pStartDate.Value = PIn_StartDate;
                }

                SqlParameter pEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                pEndDate.Direction = ParameterDirection.Input;
                if(_endDateSet || !PIn_EndDate.IsNull)
                {
                    pEndDate.Value = PIn_EndDate;
                }

                SqlParameter pFKUser = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
                pFKUser.Direction = ParameterDirection.Input;
                if(_fKUserSet || !PIn_FKUser.IsNull)
                {
                    pFKUser.Value = PIn_FKUser;
                }

                cn.Open();
                // The connection is already open, so Fill leaves it open, and the finally block
                // must close it.
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(ds);
                // Counts the rows of the first table only. If the procedure returned no result
                // set, ds has no tables and this line throws; the finally block still releases the
                // connection.
                _recordsAffected = ds.Tables[0].Rows.Count;
                
                if(pRET_VALUE.Value != null && pRET_VALUE.Value != System.DBNull.Value)
                {
                    _returnValue = (int)pRET_VALUE.Value;
                }

            }
            finally
            {
                // Runs on success and on failure alike, so every path closes and disposes the
                // connection and the command.
                if(cn.State == ConnectionState.Open) cn.Close();
                cn.Dispose();
                cmd.Dispose();
            }
            return ds;
        }

        /// <summary>
        /// Loads the result into a caller-supplied DataSet under the given table name, which lets
        /// several queries share one DataSet.
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            // Both checks run before any command or connection is created, so bad arguments cost
            // no database round trip.
            if(ds == null)
            {
                throw new ArgumentNullException("ds is null");
            }

            if(tableName == null || tableName.Length == 0)
            {
                throw new ArgumentNullException("tableName is null or not specified");
            }
            
            SqlCommand cmd = new SqlCommand();

            SqlConnection cn = new SqlConnection(ConnectionString);

            try
            {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter pRET_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                pRET_VALUE.Direction = ParameterDirection.ReturnValue;

                SqlParameter pStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                pStartDate.Direction = ParameterDirection.Input;
                if(_startDateSet || !PIn_StartDate.IsNull)
                {
                    pStartDate.Value = PIn_StartDate;
                }

                SqlParameter pEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                pEndDate.Direction = ParameterDirection.Input;
                if(_endDateSet || !PIn_EndDate.IsNull)
                {
                    pEndDate.Value = PIn_EndDate;
                }

                SqlParameter pFKUser = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
                pFKUser.Direction = ParameterDirection.Input;
                if(_fKUserSet || !PIn_FKUser.IsNull)
                {
                    pFKUser.Value = PIn_FKUser;
                }

                cn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // If ds already holds a table with this name, Fill adds the new rows to it, so the
                // count below can include rows that were there before this call.
                da.Fill(ds, tableName);
                // The count is taken from the table named tableName, even when ds already held
                // other tables.
                _recordsAffected = ds.Tables[tableName].Rows.Count;
                
                if(pRET_VALUE.Value != null && pRET_VALUE.Value != System.DBNull.Value)
                {
                    _returnValue = (int)pRET_VALUE.Value;
                }

            }
            finally
            {
                if(cn.State == ConnectionState.Open) cn.Close();
                cn.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Reads every row into a typed collection and closes the connection before returning. An
        /// empty result gives an empty collection, not null.
        /// </summary>
        public virtual Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeRowCollection Execute()
        {
            Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeRowCollection rows = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeRowCollection();
            SqlCommand cmd = new SqlCommand();

            SqlConnection cn = new SqlConnection(ConnectionString);

            try
            {
                cmd.Connection = cn;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter pRET_VALUE = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                pRET_VALUE.Direction = ParameterDirection.ReturnValue;

                SqlParameter pStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
                pStartDate.Direction = ParameterDirection.Input;
                if(_startDateSet || !PIn_StartDate.IsNull)
                {
                    pStartDate.Value = PIn_StartDate;
                }

                SqlParameter pEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
                pEndDate.Direction = ParameterDirection.Input;
                if(_endDateSet || !PIn_EndDate.IsNull)
                {
                    pEndDate.Value = PIn_EndDate;
                }

                SqlParameter pFKUser = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
                pFKUser.Direction = ParameterDirection.Input;
                if(_fKUserSet || !PIn_FKUser.IsNull)
                {
                    pFKUser.Value = PIn_FKUser;
                }

                cn.Open();
                // No CloseConnection here: the outer finally closes cn after the reader is done.
                SqlDataReader dr = cmd.ExecuteReader();
                try
                {
                    while(dr.Read())
                    {
                        // Each row copies the reader's current position before the next Read moves
                        // it.
                        Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeRow row = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeRow(dr);
                        rows.Add(row);
                    }
                }
                finally
                {
                    // Closing the reader first is required: RecordsAffected is final only once the
                    // reader is closed, and the return parameter is filled only after that.
                    if(!dr.IsClosed)
                    {
                        dr.Close();
                        _recordsAffected = dr.RecordsAffected;
                    }
                }
                
                // Read after the inner finally has closed the reader, which is when SqlClient
                // fills in the return value.
                if(pRET_VALUE.Value != null && pRET_VALUE.Value != System.DBNull.Value)
                {
                    _returnValue = (int)pRET_VALUE.Value;
                }

            }
            finally
            {
                if(cn.State == ConnectionState.Open) cn.Close();
                cn.Dispose();
                cmd.Dispose();
            }

            return rows;
        }

		/// <summary>
		/// One-call form. All three inputs are assigned, so each is sent, and a Null argument goes
		/// out as a database NULL. The temporary instance is discarded, so ReturnValue and
		/// RecordsAffected cannot be read.
		/// </summary>
		public static SqlDataReader ExecuteReader(
			string connectionString,
			SqlDateTime startDate,
			SqlDateTime endDate,
			SqlGuid fKUser)
		{
			Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange cmd = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange();
			cmd.ConnectionString = connectionString;
			
			cmd.PIn_StartDate = startDate;			
			cmd.PIn_EndDate = endDate;			
			cmd.PIn_FKUser = fKUser;			
			
			return cmd.ExecuteReader();
		}

		/// <summary>
		/// Same one-call pattern as above, returning a new DataSet.
		/// </summary>
		public static DataSet ExecuteDataSet(
			string connectionString,
			SqlDateTime startDate,
			SqlDateTime endDate,
			SqlGuid fKUser)
		{
			Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange cmd = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange();
			cmd.ConnectionString = connectionString;
			
			cmd.PIn_StartDate = startDate;			
			cmd.PIn_EndDate = endDate;			
			cmd.PIn_FKUser = fKUser;			
			
			return cmd.ExecuteDataSet();
		}

		/// <summary>
		/// Same one-call pattern as above, returning the typed row collection.
		/// </summary>
		public static Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRangeRowCollection Execute(
			string connectionString,
			SqlDateTime startDate,
			SqlDateTime endDate,
			SqlGuid fKUser)
		{
			Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange cmd = new Cmd_proc_ReportingService_GetAllGeneratedBaseReportsForUserDateRange();
			cmd.ConnectionString = connectionString;
			
			cmd.PIn_StartDate = startDate;			
			cmd.PIn_EndDate = endDate;			
			cmd.PIn_FKUser = fKUser;			
			
			return cmd.Execute();
		}
	}
}
