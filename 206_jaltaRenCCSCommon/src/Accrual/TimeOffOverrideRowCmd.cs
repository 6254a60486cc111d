/*
 * Runs one stored procedure that selects time-off override rows, filtered by an optional employee
 * GUID, time-off type GUID and starting date. The result comes back as a live reader, a DataSet,
 * or a Collection of TimeOffOverrideRow. A connection can come from a ConnectionString, in which
 * case this class opens and closes it. It can also be supplied by the caller, optionally with a
 * transaction, in which case the caller keeps ownership. GetConnection makes that choice at the
 * start of every execute method and records it in a shared flag. The finally blocks and the
 * reader's close behavior then read that flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics.CodeAnalysis;

namespace jaltaRen.CCS.Common.Accrual
{
    public class TimeOffOverrideRowCmd
    {
        /// <summary>
        /// A caller-supplied connection. When it is non-null, it takes precedence over
        /// ConnectionString.
        /// </summary>
        protected SqlConnection _connection = null;
        protected SqlTransaction _transaction = null;
        protected int _returnValue = new int();
        protected bool _employeeIDSet = false;
        protected bool _timeOffTypeIDSet = false;
        protected bool _fromDateSet = false;
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Rewritten by GetConnection at the start of every execute method. It tells the rest of
        /// that call whether the connection may be closed and disposed here.
        /// </summary>
        protected bool _ownsConnection = true;
        /// <summary>
        /// Stays -1 until ExecuteDataSet or Execute records a count. ExecuteReader never changes
        /// it.
        /// </summary>
        protected int _recordsAffected = -1;
        protected SqlGuid _employeeID = SqlGuid.Null;
        protected SqlGuid _timeOffTypeID = SqlGuid.Null;
        protected SqlDateTime _fromDate = SqlDateTime.Null;

        public TimeOffOverrideRowCmd()
        { }

        /// <param name="connectionString"></param>	
        public TimeOffOverrideRowCmd(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <param name="connection"></param>	
        public TimeOffOverrideRowCmd(SqlConnection connection)
        {
            Connection = connection;
        }

        /// <param name="connection"></param>	
        /// <param name="transaction"></param>	
        public TimeOffOverrideRowCmd(SqlConnection connection, SqlTransaction transaction)
        {
            Connection = connection;
            Transaction = transaction;
        }

        public string ConnectionString
        {
            get { return this._connectionString; }
            set { this._connectionString = value; }
        }

        public SqlConnection Connection
        {
            get { return this._connection; }
            set { this._connection = value; }
        }

        public SqlTransaction Transaction
        {
            get { return _transaction; }
            set { _transaction = value; }
        }


        public int ReturnValue
        {
            get { return this._returnValue; }
        }		
        public int RecordsAffected
        {
            get { return this._recordsAffected; }
        }
        public SqlGuid EmployeeID
        {
            get { return this._employeeID; }
            set { this._employeeID = value; _employeeIDSet = true; }
        }
        public SqlGuid TimeOffTypeID
        {
            get { return this._timeOffTypeID; }
            set { this._timeOffTypeID = value; _timeOffTypeIDSet = true; }
        }
        public SqlDateTime FromDate
        {
            get { return this._fromDate; }
            set { this._fromDate = value; _fromDateSet = true; }
        }

        /// <summary>
        /// Prefers the supplied Connection and marks it as not owned. Otherwise it creates a new
        /// connection from ConnectionString and marks it as owned. For example, an instance built
        /// with the connection-string overload always gets a fresh connection on each call.
        /// </summary>
        private SqlConnection GetConnection()
        {
            if (Connection != null)
            {
                _ownsConnection = false;
                return Connection;
            }
            _ownsConnection = true;
            return new SqlConnection(ConnectionString);
        }

        /// <summary>
        /// Returns an open reader that the caller must close. For a connection this class owns,
        /// closing that reader also closes the connection.
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
            SqlDataReader rdr = null;

            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = GetConnection();

            try
            {
                cmd.Connection = cn;
                // Transaction may be null, in which case the command runs outside any transaction.
                cmd.Transaction = Transaction;
                cmd.CommandText = "[dbo].[proc_CCS_Accrual_SelecttblCCS_TimeOffOverride]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnParameter.Direction = ParameterDirection.ReturnValue;
                SqlParameter prmEmployeeID = cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
                prmEmployeeID.Direction = ParameterDirection.Input;
                // A value is assigned when the property was set or is non-null. If the property
                // was never set and is null, Value stays null, and SqlClient then lets the
                // procedure use its parameter default. If it was set to SqlDateTime.Null or
                // SqlGuid.Null, a database NULL is sent instead.
                if (this._employeeIDSet || !this.EmployeeID.IsNull) prmEmployeeID.Value = this.EmployeeID;
                SqlParameter prmTimeOffTypeID = cmd.Parameters.Add("@TimeOffTypeID", SqlDbType.UniqueIdentifier);
                prmTimeOffTypeID.Direction = ParameterDirection.Input;
                if (this._timeOffTypeIDSet || !this.TimeOffTypeID.IsNull) prmTimeOffTypeID.Value = this.TimeOffTypeID;
                SqlParameter prmFromDate = cmd.Parameters.Add("@FromDate", SqlDbType.DateTime);
                prmFromDate.Direction = ParameterDirection.Input;
                if (this._fromDateSet || !this.FromDate.IsNull) prmFromDate.Value = this.FromDate;
                // Opens only a closed connection. A caller's connection that was closed is opened
                // here and is not closed by this class afterwards.
                if (cn.State != ConnectionState.Open) cn.Open();
                // With an owned connection, CloseConnection makes the returned reader responsible
                // for closing it. With a supplied connection, the reader is opened without that
                // behavior, so closing the reader leaves the caller's connection open.
                if (_ownsConnection)
                {
                    rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                }
                else
                {
                    rdr = cmd.ExecuteReader();
                }

                // The value is checked for null and DBNull before the cast. If neither check
                // passes, ReturnValue keeps its previous value.
                if ((returnParameter.Value != null) && (returnParameter.Value != DBNull.Value)) 
                {
                    this._returnValue = (int)returnParameter.Value;
                }
            }
            finally
            {
                // The connection is disposed only when no reader was produced and this class owns
                // it. A supplied connection is never disposed here.
                if (rdr == null && _ownsConnection) cn.Dispose();
                cmd.Dispose();
            }
            return rdr;
        }
        public virtual DataSet ExecuteDataSet()
        {
            DataSet ds = new DataSet();
            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = GetConnection();

            try
            {
                cmd.Connection = cn;
                cmd.Transaction = Transaction;
                cmd.CommandText = "[dbo].[proc_CCS_Accrual_SelecttblCCS_TimeOffOverride]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnParameter.Direction = ParameterDirection.ReturnValue;
                SqlParameter prmEmployeeID = cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
                prmEmployeeID.Direction = ParameterDirection.Input;
                if (this._employeeIDSet || !this.EmployeeID.IsNull) prmEmployeeID.Value = this.EmployeeID;
                SqlParameter prmTimeOffTypeID = cmd.Parameters.Add("@TimeOffTypeID", SqlDbType.UniqueIdentifier);
                prmTimeOffTypeID.Direction = ParameterDirection.Input;
                if (this._timeOffTypeIDSet || !this.TimeOffTypeID.IsNull) prmTimeOffTypeID.Value = this.TimeOffTypeID;
                SqlParameter prmFromDate = cmd.Parameters.Add("@FromDate", SqlDbType.DateTime);
                prmFromDate.Direction = ParameterDirection.Input;
                if (this._fromDateSet || !this.FromDate.IsNull) prmFromDate.Value = this.FromDate;
                if (cn.State != ConnectionState.Open) cn.Open();
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                // Fill leaves an already-open connection open. For an owned connection, the
                // finally block closes it; a supplied one stays open.
                sda.Fill(ds);

                // Counts the rows of the first table only. For example, 5 override rows returned
                // sets RecordsAffected to 5.
                this._recordsAffected = ds.Tables[0].Rows.Count;

                if ((returnParameter.Value != null) && (returnParameter.Value != DBNull.Value)) 
                {
                    this._returnValue = (int)returnParameter.Value;
                }
            }
            finally
            {
                // Only an owned connection is closed and disposed. A supplied connection and its
                // transaction are left as they are for the caller.
                if (_ownsConnection)
                {
                    if (cn.State == ConnectionState.Open) cn.Close();
                    cn.Dispose();
                }
                cmd.Dispose();
            }
            return ds;
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Pattern.")]
        public virtual Collection<TimeOffOverrideRow> Execute()
        {
            Collection<TimeOffOverrideRow> coll = new Collection<TimeOffOverrideRow>();

            SqlCommand cmd = new SqlCommand();
            SqlConnection cn = GetConnection();

            try
            {
                cmd.Connection = cn;
                cmd.Transaction = Transaction;
                cmd.CommandText = "[dbo].[proc_CCS_Accrual_SelecttblCCS_TimeOffOverride]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnParameter.Direction = ParameterDirection.ReturnValue;
                SqlParameter prmEmployeeID = cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
                prmEmployeeID.Direction = ParameterDirection.Input;
                if (this._employeeIDSet || !this.EmployeeID.IsNull) prmEmployeeID.Value = this.EmployeeID;
                SqlParameter prmTimeOffTypeID = cmd.Parameters.Add("@TimeOffTypeID", SqlDbType.UniqueIdentifier);
                prmTimeOffTypeID.Direction = ParameterDirection.Input;
                if (this._timeOffTypeIDSet || !this.TimeOffTypeID.IsNull) prmTimeOffTypeID.Value = this.TimeOffTypeID;
                SqlParameter prmFromDate = cmd.Parameters.Add("@FromDate", SqlDbType.DateTime);
                prmFromDate.Direction = ParameterDirection.Input;
                if (this._fromDateSet || !this.FromDate.IsNull) prmFromDate.Value = this.FromDate;
                if (cn.State != ConnectionState.Open) cn.Open();
                SqlDataReader rdr = cmd.ExecuteReader();
                try
                {
                    while (rdr.Read())
                    {
                        // Each row object reads columns 0 to 3 of the current record, so the
                        // procedure's column order has to match TimeOffOverrideRow.
                        TimeOffOverrideRow row = new TimeOffOverrideRow(rdr);
                        coll.Add(row);
                    }
                }
                finally
                {
                    // The reader's RecordsAffected is taken after Close. If the reader is already
                    // closed, the stored count keeps its earlier value.
                    if (!(rdr.IsClosed)) 
                    {
                        rdr.Close();
                        this._recordsAffected = rdr.RecordsAffected;
                    }
                }
                if ((returnParameter.Value != null) && (returnParameter.Value != DBNull.Value)) 
                {
                    this._returnValue = (int)returnParameter.Value;
                }
            }
            finally
            {
                if (_ownsConnection)
                {
                    if (cn.State == ConnectionState.Open) cn.Close();
                    cn.Dispose();
                }
                cmd.Dispose();
            }
            return coll;
        }

        /// <summary>
        /// The static helpers always work from a connection string, so the connection is owned and
        /// no transaction is used. All three setters are called, so Null arguments are sent as
        /// explicit NULLs.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, SqlGuid employeeID, SqlGuid timeOffTypeID, SqlDateTime fromDate)
        {
            TimeOffOverrideRowCmd cmdObj = new TimeOffOverrideRowCmd();
            cmdObj.ConnectionString = connectionString;
            cmdObj.EmployeeID = employeeID;
            cmdObj.TimeOffTypeID = timeOffTypeID;
            cmdObj.FromDate = fromDate;
            return cmdObj.ExecuteReader();
        }
        public static DataSet ExecuteDataSet(string connectionString, SqlGuid employeeID, SqlGuid timeOffTypeID, SqlDateTime fromDate)
        {
            TimeOffOverrideRowCmd cmdObj = new TimeOffOverrideRowCmd();
            cmdObj.ConnectionString = connectionString;
            cmdObj.EmployeeID = employeeID;
            cmdObj.TimeOffTypeID = timeOffTypeID;
            cmdObj.FromDate = fromDate;
            return cmdObj.ExecuteDataSet();
        }

        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int", Justification = "Pattern.")]
        public static Collection<TimeOffOverrideRow> Execute(string connectionString, SqlGuid employeeID, SqlGuid timeOffTypeID, SqlDateTime fromDate)
        {
            TimeOffOverrideRowCmd cmdObj = new TimeOffOverrideRowCmd();
            cmdObj.ConnectionString = connectionString;
            cmdObj.EmployeeID = employeeID;
            cmdObj.TimeOffTypeID = timeOffTypeID;
            cmdObj.FromDate = fromDate;
            return cmdObj.Execute();
        }
    }
}
