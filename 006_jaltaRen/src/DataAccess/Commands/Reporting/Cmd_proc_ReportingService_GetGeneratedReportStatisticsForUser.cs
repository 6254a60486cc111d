/*
 * Runs the stored procedure proc_ReportingService_GetGeneratedReportStatisticsForUser for one user
 * GUID. It hands back the result set as an open reader, a new DataSet, a table in a caller's
 * DataSet, or a collection of typed row objects. The command class holds the connection string and
 * the @FKUser input as instance state. Each execute method builds a fresh SqlCommand from that
 * state, runs it, and then stores the procedure's return value and a record count on the instance
 * for the caller to read afterwards. Static overloads wrap construction, property setting and
 * execution in one call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.DataAccess.Commands.Reporting;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    /// <summary>
    /// Holds one result row, with every column kept as a nullable SQL type so that a database NULL
    /// stays distinguishable from zero or the minimum date.
    /// </summary>
    [Serializable]
    public class Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUserRow
    {
        public Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUserRow()
        {}

        /// <summary>
        /// The reader must already be positioned on a row (Read returned true), because the fields
        /// are copied from the current row only.
        /// </summary>
        public Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUserRow(SqlDataReader reader)
        {
            this.LoadFromReader(reader);
        }

        /// <summary>
        /// Columns are read by position, not by name: 0 is the date, and 1 to 4 are integers. The
        /// procedure must return them in that order and with those types, or GetDateTime or
        /// GetInt32 throws. A NULL column is skipped, so the field keeps its Null default; for
        /// example, a NULL in column 2 leaves Scheduled.IsNull true. A null or closed reader leaves
        /// every field Null.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            // Iterate through the fields and set primary properties
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0))
                {
                    this._flatDate = (SqlDateTime)reader.GetDateTime(0);
                }
                if (!reader.IsDBNull(1))
                {
                    this._runOnDemand = (SqlInt32)reader.GetInt32(1);
                }
                if (!reader.IsDBNull(2))
                {
                    this._scheduled = (SqlInt32)reader.GetInt32(2);
                }
                if (!reader.IsDBNull(3))
                {
                    this._offSet = (SqlInt32)reader.GetInt32(3);
                }
                if (!reader.IsDBNull(4))
                {
                    this._total = (SqlInt32)reader.GetInt32(4);
                }
            }
        }
		
        /// <summary>
        /// Starting from the SQL Null values means a row built with the parameterless constructor
        /// reports IsNull for every column until it is assigned.
        /// </summary>
        protected SqlDateTime _flatDate = SqlDateTime.Null;
        protected SqlInt32 _runOnDemand = SqlInt32.Null;
        protected SqlInt32 _scheduled = SqlInt32.Null;
        protected SqlInt32 _offSet = SqlInt32.Null;
        protected SqlInt32 _total = SqlInt32.Null;
        public SqlDateTime FlatDate
        {
            get{ return this._flatDate; }
            set{ this._flatDate = value; }
        }
        public SqlInt32 RunOnDemand
        {
            get{ return this._runOnDemand; }
            set{ this._runOnDemand = value; }
        }
        public SqlInt32 Scheduled
        {
            get{ return this._scheduled; }
            set{ this._scheduled = value; }
        }
        public SqlInt32 OffSet
        {
            get{ return this._offSet; }
            set{ this._offSet = value; }
        }
        public SqlInt32 Total
        {
            get{ return this._total; }
            set{ this._total = value; }
        }
    }

    public class Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUser
    {
        /// <summary>
        /// Takes its connection string from ConnectionUtilty.GetConnectionString(); the string
        /// constructor lets callers supply their own.
        /// </summary>
        public Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUser()
            : this(ConnectionUtilty.GetConnectionString())
        {
        }

        protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays -1 until an execute method completes, then holds a row count or the reader's
		/// RecordsAffected, depending on the method used.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Keeps its previous value when a run yields a null return value, so it is only meaningful
		/// after a run that set it.
		/// </summary>
		protected int _returnValue;

        public Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUser(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString
        {
            get{ return this._connectionString; }
            set{ this._connectionString = value; }
        }

        public int ReturnValue
        {
            get{ return this._returnValue; }
        }

        public int RecordsAffected
        {
            get{ return this._recordsAffected; }
        }

		/// <summary>
		/// Records that the setter was called, so an explicitly assigned SqlGuid.Null is still sent
		/// to the procedure as a database null rather than left unassigned.
		/// </summary>
		protected bool _fKUserSet;
		protected SqlGuid _fKUser = SqlGuid.Null;
		public SqlGuid PIn_FKUser
		{
			get { return this._fKUser; }
			set { this._fKUser = value; _fKUserSet = true; }
		}
		
        public virtual SqlDataReader ExecuteReader()
        {
            SqlDataReader reader = null;

            using (SqlCommand cmd = new SqlCommand())
            {
                SqlConnection conn = new SqlConnection(this.ConnectionString);
                // The connection is disposed here only if Open or ExecuteReader throws;
                // CommandBehavior.CloseConnection ties it to the returned reader, so the caller
                // must close or dispose the reader to release the connection.
                cmd.Connection = conn;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetGeneratedReportStatisticsForUser]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter returnParameter;
                returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnParameter.Direction = ParameterDirection.ReturnValue;

                SqlParameter tmpPIn_FKUser;
                tmpPIn_FKUser = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
                tmpPIn_FKUser.Direction = ParameterDirection.Input;
                // The parameter's Value is assigned when the property was set or holds a non-null
                // GUID. A fresh instance that was never given a user leaves Value unassigned.
                if (this._fKUserSet || !this.PIn_FKUser.IsNull)
                {
                    tmpPIn_FKUser.Value = this.PIn_FKUser;
                }
                try
                {
                    conn.Open();
                    reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                }
                catch
                {
                    conn.Dispose();
                    throw;
                }
                if ((returnParameter.Value != null) && (returnParameter.Value != DBNull.Value))
                {
                    this._returnValue = (int)returnParameter.Value;
                }
            }

            return reader;
        }

        /// <summary>
        /// The using blocks dispose the connection and command when the method exits, including
        /// when Open or Fill throws. Fill runs on the already-open connection and leaves it open
        /// for the using block to close.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {
            DataSet ds = new DataSet();

            using (SqlCommand cmd = new SqlCommand())
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                cmd.Connection = conn;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetGeneratedReportStatisticsForUser]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter returnParameter;
                returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnParameter.Direction = ParameterDirection.ReturnValue;

                SqlParameter tmpPIn_FKUser;
                tmpPIn_FKUser = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
                tmpPIn_FKUser.Direction = ParameterDirection.Input;
                if (this._fKUserSet || !this.PIn_FKUser.IsNull)
                {
                    tmpPIn_FKUser.Value = this.PIn_FKUser;
                }
                conn.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds);
                // Only the first table's rows are counted, so any further result sets the
                // procedure returns are not reflected in RecordsAffected.
                _recordsAffected = ds.Tables[0].Rows.Count;
                if ((returnParameter.Value != null) && (returnParameter.Value != DBNull.Value))
                {
                    this._returnValue = (int)returnParameter.Value;
                }
            }

            return ds;
        }

        /// <summary>
        /// Loads the result into the named table of a caller-supplied DataSet instead of creating a
        /// new one, which lets several commands share one DataSet.
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            if (ds == null)
            {
                throw new ArgumentNullException("ds is null");
            }
            if (tableName == null || tableName.Length == 0)
            {
                throw new ArgumentNullException("tableName is null or not specified");
            }

            using (SqlCommand cmd = new SqlCommand())
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                cmd.Connection = conn;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetGeneratedReportStatisticsForUser]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter returnParameter;
                returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnParameter.Direction = ParameterDirection.ReturnValue;

                SqlParameter tmpPIn_FKUser;
                tmpPIn_FKUser = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
                tmpPIn_FKUser.Direction = ParameterDirection.Input;
                if (this._fKUserSet || !this.PIn_FKUser.IsNull)
                {
                    tmpPIn_FKUser.Value = this.PIn_FKUser;
                }
                conn.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds, tableName);
                // The count is taken from the whole table after Fill, so rows already present are
                // included. For example, a table with 3 rows and no primary key that receives 2
                // new rows gives 5.
                _recordsAffected = ds.Tables[tableName].Rows.Count;
                if ((returnParameter.Value != null) && (returnParameter.Value != DBNull.Value))
                {
                    this._returnValue = (int)returnParameter.Value;
                }
            }
        }

        /// <summary>
        /// Maps every row of the reader to a row object in reading order. The finally block closes
        /// the reader even when a row's load throws partway through, so the rows read so far are
        /// discarded along with the exception.
        /// </summary>
        public virtual Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUserRowCollection Execute()
        {
            Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUserRowCollection coll = new Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUserRowCollection();

            using (SqlCommand cmd = new SqlCommand())
            using (SqlConnection conn = new SqlConnection(this.ConnectionString))
            {
                cmd.Connection = conn;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetGeneratedReportStatisticsForUser]";
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter returnParameter;
                returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                returnParameter.Direction = ParameterDirection.ReturnValue;

                SqlParameter tmpPIn_FKUser;
                tmpPIn_FKUser = cmd.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
                tmpPIn_FKUser.Direction = ParameterDirection.Input;
                if (this._fKUserSet || !this.PIn_FKUser.IsNull)
                {
                    tmpPIn_FKUser.Value = this.PIn_FKUser;
                }
                conn.Open();
                SqlDataReader reader = cmd.ExecuteReader();
                try
                {
                    while (reader.Read())
                    {
                        Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUserRow c = new Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUserRow(reader);
                        coll.Add(c);
                    }
                }
                finally
                {
                    if (!reader.IsClosed)
                    {
                        reader.Close();
                        // RecordsAffected is read after Close, once the reader has finished
                        // processing the batch.
                        _recordsAffected = reader.RecordsAffected;
                    }
                }
                // The return value is read after the reader has been closed.
                if ((returnParameter.Value != null) && (returnParameter.Value != DBNull.Value))
                {
                    this._returnValue = (int)returnParameter.Value;
                }
            }

            return coll;
        }

        /// <summary>
        /// Each static call works on a new instance, so ReturnValue and RecordsAffected are not
        /// reachable by the caller. The default constructor first resolves ConnectionUtilty's
        /// connection string, which the argument then replaces. As with the instance method, the
        /// caller must close the returned reader to release its connection.
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKUser)
        {
            Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUser def =
                new Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUser();
			def.ConnectionString = connectionString;
			def.PIn_FKUser = fKUser;
            return def.ExecuteReader();
        }

        /// <summary>
        /// Works like the reader overload but returns a DataSet filled over a connection that is
        /// already closed by the time it returns.
        /// </summary>
        public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKUser)
        {
            Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUser def =
                new Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUser();
			def.ConnectionString = connectionString;
			def.PIn_FKUser = fKUser;
            return def.ExecuteDataSet();
        }
		
        /// <summary>
        /// Returns the typed rows. Any failure from Open, ExecuteReader or a row load propagates to
        /// the caller.
        /// </summary>
        public static Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUserRowCollection Execute(string connectionString, SqlGuid fKUser)
        {
            Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUser def = 
                new Cmd_proc_ReportingService_GetGeneratedReportStatisticsForUser();
			def.ConnectionString = connectionString;
			def.PIn_FKUser = fKUser;
            return def.Execute();
        }
    }
}
