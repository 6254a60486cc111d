/*
 * Runs the stored procedure [dbo].[proc_ReportingService_GetNextReportsForDistribution] with one
 * optional uniqueidentifier input, @UserName, and returns its result in one of four forms: an open
 * reader, a new DataSet, rows added to a caller's DataSet, or a typed row collection. Each
 * instance method builds its own command and connection from ConnectionString, binds the
 * return-value and @UserName parameters the same way, and keeps the procedure's integer return
 * value in ReturnValue. ExecuteDataSet, FillDataSet and Execute also store a count in
 * RecordsAffected, so both properties describe only the latest call on that instance. The static
 * overloads create a new instance, set its two inputs and delegate to the matching instance
 * method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    public class Cmd_proc_ReportingService_GetNextReportsForDistribution
    {
        /// <summary>
        /// Takes the connection string from ConnectionUtilty; the static overloads below still run
        /// this lookup before they replace the string with their own argument.
        /// </summary>
        public Cmd_proc_ReportingService_GetNextReportsForDistribution () : this(ConnectionUtilty.GetConnectionString ())
        {
        }

        protected string _connectionString = string.Empty ;
        /// <summary>
        /// Stays 0 until a call reads a non-null return value and is never reset, so a call whose
        /// return value comes back null leaves the previous call's value in place.
        /// </summary>
        protected int _returnValue = 0 ;
        /// <summary>
        /// Holds -1 until ExecuteDataSet, FillDataSet or Execute sets it; ExecuteReader never
        /// changes it.
        /// </summary>
        protected int _recordsAffected = -1 ;

        public Cmd_proc_ReportingService_GetNextReportsForDistribution (string connectionString)
        {
            ConnectionString = connectionString ;
        }

        public string ConnectionString
        {
            get { return _connectionString ; }
            set { _connectionString = value ; }
        }

        public int ReturnValue
        {
            get {  return _returnValue ; }
        }

        public int RecordsAffected
        {
            get {  return _recordsAffected ; }
        }

        #region Input Parameters

        protected SqlGuid _userName = SqlGuid.Null ;
        /// <summary>
        /// Records that the property was assigned, so assigning SqlGuid.Null still binds SQL NULL,
        /// while a parameter never assigned is left with no value at all.
        /// </summary>
        protected bool _userNameSet = false ;
        public SqlGuid PIn_UserName
        {
            get { return _userName ; }
            set
            {
                _userName = value ;
                _userNameSet = true ;
            }
        }

        #endregion




        /// <summary>
        /// The returned reader owns the open connection: it stays open until the caller closes or
        /// disposes the reader.
        /// </summary>
        public virtual SqlDataReader ExecuteReader ()
        {
            SqlDataReader theReader = null ;

            SqlCommand cmd = new SqlCommand () ;
            SqlConnection conn = new SqlConnection (ConnectionString) ;
            try
            {
                cmd.Connection = conn ;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetNextReportsForDistribution]" ;
                cmd.CommandType = CommandType.StoredProcedure ;

                SqlParameter retParameter = cmd.Parameters.Add ("@RETURN_VALUE", SqlDbType.Int) ;
                retParameter.Direction = ParameterDirection.ReturnValue ;

                SqlParameter userName = cmd.Parameters.Add ("@UserName", SqlDbType.UniqueIdentifier) ;
                userName.Direction = ParameterDirection.Input ;
                // Same test in every method: a value is bound when it was assigned or is non-null,
                // so the SqlGuid.Null from the field initializer alone binds nothing.
                if (_userNameSet || (!(PIn_UserName.IsNull))) {
                    userName.Value = PIn_UserName ;
                }

                conn.Open () ;
                // CloseConnection hands the connection to the reader, so it closes only when the
                // caller closes the returned reader; that is also why this method disposes conn
                // only when no reader was returned.
                theReader = cmd.ExecuteReader (CommandBehavior.CloseConnection) ;

                if (retParameter.Value != null  && retParameter.Value != System.DBNull.Value)
                {
                    _returnValue = (int) retParameter.Value ;
                }
            }
            finally
            {
                // A null reader here means Open or ExecuteReader threw, and nothing else would
                // close the connection.
                if (theReader == null)
                {
                    conn.Dispose () ;
                }
                cmd.Dispose () ;
            }

            return theReader ;
        }

        /// <summary>
        /// Returns a new DataSet with one table for each result set the procedure yields.
        /// </summary>
        public virtual DataSet ExecuteDataSet ()
        {
            DataSet theDataSet = new DataSet () ;

            SqlCommand cmd = new SqlCommand () ;
            SqlConnection conn = new SqlConnection (ConnectionString) ;
            try
            {
                cmd.Connection = conn ;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetNextReportsForDistribution]" ;
                cmd.CommandType = CommandType.StoredProcedure ;

                SqlParameter retParameter = cmd.Parameters.Add ("@RETURN_VALUE", SqlDbType.Int) ;
                retParameter.Direction = ParameterDirection.ReturnValue ;

                SqlParameter userName = cmd.Parameters.Add ("@UserName", SqlDbType.UniqueIdentifier) ;
                userName.Direction = ParameterDirection.Input ;
                if (_userNameSet || (!(PIn_UserName.IsNull))) {
                    userName.Value = PIn_UserName ;
                }

                // The connection is opened before Fill, so the adapter leaves it open and the
                // finally block has to close it.
                conn.Open () ;
                SqlDataAdapter adapter = new SqlDataAdapter (cmd) ;
                adapter.Fill(theDataSet) ;

                // Only the first table is counted: result sets of 3 and 5 rows give
                // RecordsAffected 3, and no result set gives 0.
                if (theDataSet.Tables.Count > 0)
                {
                    _recordsAffected = theDataSet.Tables[0].Rows.Count ; 
                }
                else
                {
                    _recordsAffected = 0 ; 
                }

                if (retParameter.Value != null  && retParameter.Value != System.DBNull.Value)
                {
                    _returnValue = (int) retParameter.Value ;
                }
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close () ;
                }
                conn.Dispose () ;
                cmd.Dispose () ;
            }

            return theDataSet ;
        }

        /// <summary>
        /// Loads the result into the caller's DataSet under tableName instead of a new one; both
        /// arguments are checked before any connection is created.
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            if (ds == null)
            {
                throw new ArgumentNullException ("ds is null") ;
            }

            if (tableName == null || tableName.Length == 0)
            {
                throw new ArgumentNullException ("tableName is null or not specified") ;
            }
            SqlCommand cmd = new SqlCommand () ;
            SqlConnection conn = new SqlConnection (ConnectionString) ;
            try
            {
                cmd.Connection = conn ;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetNextReportsForDistribution]" ;
                cmd.CommandType = CommandType.StoredProcedure ;

                SqlParameter retParameter = cmd.Parameters.Add ("@RETURN_VALUE", SqlDbType.Int) ;
                retParameter.Direction = ParameterDirection.ReturnValue ;

                SqlParameter userName = cmd.Parameters.Add ("@UserName", SqlDbType.UniqueIdentifier) ;
                userName.Direction = ParameterDirection.Input ;
                if (_userNameSet || (!(PIn_UserName.IsNull))) {
                    userName.Value = PIn_UserName ;
                }

                conn.Open () ;
                SqlDataAdapter adapter = new SqlDataAdapter (cmd) ;
                // Rows land in tableName, and the count below reads that same table.
                adapter.Fill (ds, tableName) ;

                // Rows the table already held before this call are counted together with the ones
                // just loaded.
                if (ds.Tables.Contains (tableName))
                {
                    _recordsAffected = ds.Tables[tableName].Rows.Count ; 
                }
                else
                {
                    _recordsAffected = 0 ; 
                }

                if (retParameter.Value != null  && retParameter.Value != System.DBNull.Value)
                {
                    _returnValue = (int) retParameter.Value ;
                }
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close () ;
                }
                conn.Dispose () ;
                cmd.Dispose () ;
            }
        }

        /// <summary>
        /// Reads the first result set row by row, wraps each row in the row class and returns them
        /// in reader order; an empty result gives an empty collection.
        /// </summary>
        public virtual Cmd_proc_ReportingService_GetNextReportsForDistributionRowCollection Execute ()
        {
            Cmd_proc_ReportingService_GetNextReportsForDistributionRowCollection returnCollection = new Cmd_proc_ReportingService_GetNextReportsForDistributionRowCollection () ;
            SqlCommand cmd = new SqlCommand () ;
            SqlConnection conn = new SqlConnection (ConnectionString) ;
            try
            {
                cmd.Connection = conn ;
                cmd.CommandText = "[dbo].[proc_ReportingService_GetNextReportsForDistribution]" ;
                cmd.CommandType = CommandType.StoredProcedure ;

                SqlParameter retParameter = cmd.Parameters.Add ("@RETURN_VALUE", SqlDbType.Int) ;
                retParameter.Direction = ParameterDirection.ReturnValue ;

                SqlParameter userName = cmd.Parameters.Add ("@UserName", SqlDbType.UniqueIdentifier) ;
                userName.Direction = ParameterDirection.Input ;
                if (_userNameSet || (!(PIn_UserName.IsNull))) {
                    userName.Value = PIn_UserName ;
                }

                conn.Open () ;
                SqlDataReader rdr = cmd.ExecuteReader () ;
                try
                {
                    while (rdr.Read())
                    {
                        Cmd_proc_ReportingService_GetNextReportsForDistributionRow row = new Cmd_proc_ReportingService_GetNextReportsForDistributionRow (rdr) ;
                        returnCollection.Add (row) ;
                    }
                }
                finally
                {
                    // The reader's RecordsAffected is read only after Close and counts rows
                    // changed by insert, update or delete statements, not rows returned, unlike
                    // the counts the DataSet methods store.
                    if (!(rdr.IsClosed))
                    {
                        rdr.Close () ;
                        _recordsAffected = rdr.RecordsAffected ;
                    }
                }

                // Read after the reader is closed, because a return value is only filled in once
                // the results have been consumed.
                if (retParameter.Value != null  && retParameter.Value != System.DBNull.Value)
                {
                    _returnValue = (int) retParameter.Value ;
                }
            }
            finally
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close () ;
                }
                conn.Dispose () ;
                cmd.Dispose () ;
            }

            return returnCollection ;
        }

        /// <summary>
        /// Each static overload works on a new instance, so its ReturnValue and RecordsAffected are
        /// not visible to the caller afterwards.
        /// </summary>
        public static SqlDataReader ExecuteReader (string connectionString, SqlGuid userName)
        {
            Cmd_proc_ReportingService_GetNextReportsForDistribution command = new Cmd_proc_ReportingService_GetNextReportsForDistribution () ;
            command.ConnectionString = connectionString ;
            command.PIn_UserName = userName ;
            return command.ExecuteReader () ;
        }

        public static DataSet ExecuteDataSet (string connectionString, SqlGuid userName)
        {
            Cmd_proc_ReportingService_GetNextReportsForDistribution command = new Cmd_proc_ReportingService_GetNextReportsForDistribution () ;
            command.ConnectionString = connectionString ;
            command.PIn_UserName = userName ;
            return command.ExecuteDataSet () ;
        }

        public static Cmd_proc_ReportingService_GetNextReportsForDistributionRowCollection Execute (string connectionString, SqlGuid userName)
        {
            Cmd_proc_ReportingService_GetNextReportsForDistribution command = new Cmd_proc_ReportingService_GetNextReportsForDistribution () ;
            command.ConnectionString = connectionString ;
            command.PIn_UserName = userName ;
            return command.Execute () ;
        }
    }
}
