/*
 * Runs the stored procedure
 * [dbo].[proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate] with a user
 * GUID and a request date. It returns the result as a live SqlDataReader, as a new or
 * caller-supplied DataSet, or as a collection of typed row objects. Callers set PIn_FKUser and
 * PIn_requestDate, and optionally ConnectionString, on an instance, then call one of the four
 * execute methods. The static overloads do those steps in a single call. Each execute method
 * builds its own connection and command, so an instance keeps only the parameter values, their set
 * flags, and the ReturnValue and RecordsAffected results of the latest call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    /// <summary>
    /// Represents the Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate Stored Procedure.
    /// </summary>
    /// <remarks>
    /// The class can be used to Execute the Stored Procedure and retrieve a DataSet, or it can be used to create instances of the 
    /// Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDateRow class containing typed properties relating to the DataSet response.
    /// </remarks>
    public class Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate
    {

        protected int _returnValue;
        protected bool _fKUserSet;
        protected bool _requestDateSet;

        /// <summary>
        /// Chains to the string constructor with the connection string from
        /// ConnectionUtilty.GetConnectionString. The static helpers use this constructor and then
        /// replace ConnectionString, so that lookup still runs for them.
        /// </summary>
        public Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate() : this(ConnectionUtilty.GetConnectionString())
        {
        }

        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until ExecuteDataSet, FillDataSet or Execute writes a count; ExecuteReader
        /// never changes it.
        /// </summary>
        protected int _recordsAffected = -1;
        protected SqlGuid _fKUser = SqlGuid.Null;
        protected SqlDateTime _requestDate = SqlDateTime.Null;

        /// <summary>
        /// Initializes a new instance of the Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate class.
        /// </summary>
        public Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        ///  Default Connection String value for the object.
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

        public int RecordsAffected
        {
            get { return _recordsAffected; }
        }

        public SqlGuid PIn_FKUser
        {
            get { return _fKUser; }
            // Assigning marks the parameter as set, so even SqlGuid.Null reaches the procedure as
            // a database NULL.
            set { _fKUser = value; _fKUserSet = true; }
        }
        public SqlDateTime PIn_requestDate
        {
            get { return _requestDate; }
            // Marks @requestDate as set in the same way, so SqlDateTime.Null is sent as a database
            // NULL.
            set { _requestDate = value; _requestDateSet = true; }
        }

        /// <summary>
        /// Returns an open reader that owns its connection: CommandBehavior.CloseConnection makes
        /// closing the reader also close the connection, so the caller must close or dispose the
        /// reader to release it.
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
            SqlDataReader myReader = null;
            SqlCommand myCommand = new SqlCommand();
            SqlConnection myConnection = new SqlConnection(ConnectionString);

            try
            {
                myCommand.Connection = myConnection;
                myCommand.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate]";
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter paramReturnValue = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paramReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramFKUser = myCommand.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
				paramFKUser.Direction = ParameterDirection.Input;
                // Value is assigned when the setter ran, or when the field is non-null, for
                // example after a subclass wrote the protected field directly; otherwise the
                // parameter's Value stays unassigned. The same test guards every parameter in all
                // four execute methods.
                if(_fKUserSet || !PIn_FKUser.IsNull)
                {
					paramFKUser.Value = PIn_FKUser;
				}
				SqlParameter paramrequestDate = myCommand.Parameters.Add("@requestDate", SqlDbType.DateTime);
				paramrequestDate.Direction = ParameterDirection.Input;
                if(_requestDateSet || !PIn_requestDate.IsNull)
                {
					paramrequestDate.Value = PIn_requestDate;
				}

				myConnection.Open();

				myReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
                if (paramReturnValue.Value != null && paramReturnValue.Value != DBNull.Value)
                {
                    _returnValue = (int)paramReturnValue.Value;
                }
            }
            finally
            {
                // A null reader means building, opening or executing failed, so the connection is
                // disposed here. Once a reader exists, the connection stays open for the caller.
                if (myReader == null)
                    myConnection.Dispose();
                myCommand.Dispose();
            }
            return myReader;
        }

        /// <summary>
        /// Fills a new DataSet with the result sets the procedure returns and counts the rows of
        /// the first one into RecordsAffected.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {
            DataSet ds = new DataSet();

            SqlCommand myCommand = new SqlCommand();
            SqlConnection myConnection = new SqlConnection(ConnectionString);

            try
            {
                myCommand.Connection = myConnection;
                myCommand.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate]";
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter paramReturnValue = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paramReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramFKUser = myCommand.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
				paramFKUser.Direction = ParameterDirection.Input;
                if(_fKUserSet || !PIn_FKUser.IsNull)
                {
					paramFKUser.Value = PIn_FKUser;
				}
				SqlParameter paramrequestDate = myCommand.Parameters.Add("@requestDate", SqlDbType.DateTime);
				paramrequestDate.Direction = ParameterDirection.Input;
                if(_requestDateSet || !PIn_requestDate.IsNull)
                {
					paramrequestDate.Value = PIn_requestDate;
				}

				// The connection is opened before Fill, and SqlDataAdapter.Fill leaves an already
				// open connection open, so the finally block is what closes it.
				myConnection.Open();

				SqlDataAdapter da = new SqlDataAdapter(myCommand);
				da.Fill(ds);
				// Needs at least one result set: with none, Tables[0] throws and ReturnValue is
				// not updated. For a single result of 12 rows, RecordsAffected becomes 12.
				_recordsAffected = ds.Tables[0].Rows.Count;
                if (paramReturnValue.Value != null && paramReturnValue.Value != DBNull.Value)
                {
                    _returnValue = (int)paramReturnValue.Value;
                }
            }
            finally
            {
                // Runs on success and on failure, so the connection is released even when Fill or
                // the row count throws.
                if(myConnection.State == ConnectionState.Open)
                    myConnection.Close();
                myConnection.Dispose();
                myCommand.Dispose();
            }
            return ds;
        }

        /// <summary>
        /// Loads the results into the caller's DataSet under tableName. Fill names later result
        /// sets tableName1, tableName2 and so on, and adds rows to an existing table of that name
        /// instead of replacing it.
        /// </summary>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {         
            // Both checks run before any connection is created, so bad arguments cost no database
            // round trip.
            if (ds == null)
            {
                throw new ArgumentNullException("ds is null");
            }
            if (tableName == null || tableName.Length == 0)
            {
                throw new ArgumentNullException("tableName is null or not specified");
            } 
               
            SqlCommand myCommand = new SqlCommand();
            SqlConnection myConnection = new SqlConnection(ConnectionString);

            try
            {
                myCommand.Connection = myConnection;
                myCommand.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate]";
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter paramReturnValue = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paramReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramFKUser = myCommand.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
				paramFKUser.Direction = ParameterDirection.Input;
                if(_fKUserSet || !PIn_FKUser.IsNull)
                {
					paramFKUser.Value = PIn_FKUser;
				}
				SqlParameter paramrequestDate = myCommand.Parameters.Add("@requestDate", SqlDbType.DateTime);
				paramrequestDate.Direction = ParameterDirection.Input;
                if(_requestDateSet || !PIn_requestDate.IsNull)
                {
					paramrequestDate.Value = PIn_requestDate;
				}

				myConnection.Open();

                SqlDataAdapter da = new SqlDataAdapter(myCommand);
                da.Fill(ds, tableName);
                // Falls back to the first table in the DataSet if no table named tableName is
                // present after the fill. RecordsAffected counts every row in the chosen table,
                // including rows it held before the call: a table with 3 rows that receives 5 more
                // reports 8.
                DataTable filledTable = ds.Tables.Contains(tableName) ? ds.Tables[tableName] : ds.Tables[0];
                _recordsAffected = filledTable.Rows.Count;
                if (paramReturnValue.Value != null && paramReturnValue.Value != DBNull.Value)
                {
                    _returnValue = (int)paramReturnValue.Value;
                }
            }
            finally
            {
                if (myConnection.State == ConnectionState.Open)
                    myConnection.Close();
                myConnection.Dispose();
                myCommand.Dispose();
            }
        }

        /// <summary>
        /// Reads each result row into a new row object and returns them as a collection; a result
        /// with no rows gives an empty collection.
        /// </summary>
        public virtual Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDateRowCollection Execute()
        {
            Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDateRowCollection returnCollection = new Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDateRowCollection();
            SqlCommand myCommand = new SqlCommand();
            SqlConnection myConnection = new SqlConnection(ConnectionString);

            try
            {
                myCommand.Connection = myConnection;
                myCommand.CommandText = "[dbo].[proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate]";
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter paramReturnValue = myCommand.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                paramReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter paramFKUser = myCommand.Parameters.Add("@FKUser", SqlDbType.UniqueIdentifier);
				paramFKUser.Direction = ParameterDirection.Input;
                if(_fKUserSet || !PIn_FKUser.IsNull)
                {
					paramFKUser.Value = PIn_FKUser;
				}
				SqlParameter paramrequestDate = myCommand.Parameters.Add("@requestDate", SqlDbType.DateTime);
				paramrequestDate.Direction = ParameterDirection.Input;
                if(_requestDateSet || !PIn_requestDate.IsNull)
                {
					paramrequestDate.Value = PIn_requestDate;
				}

				myConnection.Open();

				// Opened without CloseConnection, so the connection is closed separately in the
				// outer finally.
				SqlDataReader myReader = myCommand.ExecuteReader();
                try
                {
                    while(myReader.Read())
                    {
                        // The row constructor reads columns by position from the current record,
                        // so it has to run after Read returns true and before the next Read.
                        Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDateRow row = new Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDateRow(myReader);
                        returnCollection.Add(row);
                    }
                }
                finally
                {
                    // Closing the reader before paramReturnValue is read matters, because
                    // SqlClient fills return and output parameters only once the reader is closed.
                    // This inner finally also closes the reader when building a row throws.
                    if (!myReader.IsClosed)
                    {
                        myReader.Close();
                        // RecordsAffected is taken after Close; it is -1 when the procedure only
                        // selects.
                        _recordsAffected = myReader.RecordsAffected;
                    }
                }
                if (paramReturnValue.Value != null && paramReturnValue.Value != DBNull.Value)
                {
                    _returnValue = (int)paramReturnValue.Value;
                }
            }
            finally
            {
                // Closes and disposes the connection whether the read loop finished or threw.
                if(myConnection.State == ConnectionState.Open)
                    myConnection.Close();
                myConnection.Dispose();
                myCommand.Dispose();
            }
            return returnCollection;
        }

        /// <summary>
        /// Static method to execute the Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate Stored Procedure.
        /// </summary>
        /// <remarks>
        /// The class can be used to Execute the Stored Procedure and retrieve a DataSet, or it can be used to create instances of the 
        /// Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDateRow class containing typed properties relating to the DataSet response.
        /// </remarks>

        public static SqlDataReader ExecuteReader(string connectionString,
						SqlGuid fKUser, 
						SqlDateTime requestDate)
        {
            // Built with the parameterless constructor, then ConnectionString is overwritten with
            // the argument. Both properties are assigned through their setters, so a Null argument
            // is sent as a database NULL rather than left unassigned.
            Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate cmd = new Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate();
            cmd.PIn_FKUser = fKUser;
            cmd.PIn_requestDate = requestDate;
            cmd.ConnectionString = connectionString;

            return cmd.ExecuteReader();
        }
        /// <summary>
        /// Static method to execute the Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate Stored Procedure.
        /// </summary>
        /// <remarks>
        /// The class can be used to Execute the Stored Procedure and retrieve a DataSet, or it can be used to create instances of the 
        /// Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDateRow class containing typed properties relating to the DataSet response.
        /// </remarks>

        public static DataSet ExecuteDataSet(string connectionString,
						SqlGuid fKUser, 
						SqlDateTime requestDate)
        {
            // Follows the same steps as the reader helper, then returns a new DataSet filled by
            // the instance method.
            Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate cmd = new Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate();
            cmd.PIn_FKUser = fKUser;
            cmd.PIn_requestDate = requestDate;
            cmd.ConnectionString = connectionString;

            return cmd.ExecuteDataSet();
        }
        /// <summary>
        /// Static method to execute the Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate Stored Procedure.
        /// </summary>
        /// <remarks>
        /// The class can be used to Execute the Stored Procedure and retrieve a DataSet, or it can be used to create instances of the 
        /// Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDateRow class containing typed properties relating to the DataSet response.
        /// </remarks>

        public static Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDateRowCollection Execute(string connectionString,
						SqlGuid fKUser, 
						SqlDateTime requestDate)
        {
            // Follows the same steps as the other helpers, then returns the typed row collection
            // built by the instance Execute.
            Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate cmd = new Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate();
            cmd.PIn_FKUser = fKUser;
            cmd.PIn_requestDate = requestDate;
            cmd.ConnectionString = connectionString;

            return cmd.Execute();
        }
    }
}
