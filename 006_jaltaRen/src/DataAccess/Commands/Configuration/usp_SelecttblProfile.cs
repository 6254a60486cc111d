// ------------------------------
// <summary>
//     usp_SelecttblProfile database stored procedure.
// </summary>
// ----------------------------

using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.Commands.Configuration
{   
    /// <summary>
    /// Wraps one stored procedure call: set ConnectionString and, if needed, PIn_Uid, then call
    /// ExecuteReader, ExecuteDataSet, FillDataSet or Execute. Each call builds its own command and
    /// connection, so calls do not share a connection. The fields keep the input and the results of
    /// the latest call, and they persist between calls on the same instance.
    /// </summary>
    public class usp_SelecttblProfile
    { 
        #region Fields
        /// <summary>
        /// Stays 0 until a call finds a non-null return value, and keeps the last such value after
        /// that.
        /// </summary>
        protected int _returnValue;
        /// <summary>
        /// Records that PIn_Uid was assigned, so the execute methods can tell an explicit
        /// SqlGuid.Null from a value that was never set.
        /// </summary>
        protected bool _uidSet;
        protected string _connectionString = string.Empty;
        /// <summary>
        /// Stays -1 until ExecuteDataSet, FillDataSet or Execute stores a count. ExecuteReader
        /// never changes it.
        /// </summary>
        protected int _recordsAffected = -1;
        protected System.Data.SqlTypes.SqlGuid _uid = System.Data.SqlTypes.SqlGuid.Null;
        #endregion // Fields

       #region Construction
        /// <summary>
        ///     Default constructor
        /// </summary>
        public usp_SelecttblProfile() : this(ConnectionUtilty.GetConnectionString()) { }

        /// <summary>
        ///     Constructor with connection string.
        /// </summary>
        /// <param name="connectionString">Connection string for database.</param>
        public usp_SelecttblProfile(string connectionString)
        {
            // Goes through the property setter, which does no validation. A bad string only shows
            // up when a connection is opened.
            ConnectionString = connectionString;
        }
        #endregion // Construction

        #region Properties
        /// <summary>
        ///     Connection string for database.
        /// </summary>
        public string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        /// <summary>
        ///     Return value of the stored procedure.
        /// </summary>
        public int ReturnValue
        {
            get { return _returnValue; }
        }

        /// <summary>
        ///     Number of records affected.
        /// </summary>
        public int RecordsAffected
        {
            get { return _recordsAffected; }
        }

        /// <summary>
        ///     Input parameter @Uid.
        /// </summary>
        public System.Data.SqlTypes.SqlGuid PIn_Uid
        {
            // The setter always marks the value as set, even when the value is SqlGuid.Null, so
            // that null is passed on explicitly.
            get { return _uid; }
            set
            {
                _uid = value;
                _uidSet = true;
            }
        }
        #endregion // Properties
    
        #region Execution
    
        /// <summary>
        ///     Execute database stored procedure.
        /// </summary>
        public virtual SqlDataReader ExecuteReader()
        {
            // Stays null if anything throws before the reader is created, which the finally block
            // uses to decide who disposes the connection.
            SqlDataReader resultSet = null;
            SqlCommand cmAdo = new SqlCommand();
            SqlConnection connectionAdo = new SqlConnection(ConnectionString);

            try
            {
                #region Create SqlCommand object
                cmAdo.Connection = connectionAdo;
                cmAdo.CommandText = "[dbo].[usp_SelecttblProfile]";

                cmAdo.CommandType = System.Data.CommandType.StoredProcedure;
                // The return-value parameter is added first. Its value is read back after
                // execution into _returnValue.
                SqlParameter parameterRETURN_VALUE = cmAdo.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;
                SqlParameter parameteruid = cmAdo.Parameters.Add("@Uid", System.Data.SqlDbType.UniqueIdentifier);
                parameteruid.Direction = System.Data.ParameterDirection.Input;
                // When the uid was never set and is still null, Value is left unassigned and the
                // procedure runs without a supplied @Uid. Once the uid is assigned, even to
                // SqlGuid.Null, that value is passed.
                if (_uidSet || (PIn_Uid.IsNull == false)) parameteruid.Value = this.PIn_Uid;

                #endregion

                // execute the procedure and return results

                connectionAdo.Open();
                // CommandBehavior.CloseConnection hands the open connection to the returned
                // reader, so the caller must close or dispose the reader to release it; once a
                // reader is returned this method never closes the connection itself.
                resultSet = cmAdo.ExecuteReader(CommandBehavior.CloseConnection);

                // _returnValue changes only when the parameter holds a real value. Otherwise it
                // keeps whatever an earlier call stored.
                if((parameterRETURN_VALUE.Value != null) && (parameterRETURN_VALUE.Value != System.DBNull.Value))
                    _returnValue = (int)parameterRETURN_VALUE.Value;
            }
            finally
            {
                // The connection is disposed here only if no reader was produced. Once a reader
                // exists, the reader owns the connection. The command is disposed in both cases.
                if (resultSet == null) connectionAdo.Dispose();
                cmAdo.Dispose();
            }
            // return strongly typed record from the procedure
            return resultSet;
        }

        /// <summary>
        ///     Execute database stored procedure.
        /// </summary>
        public virtual DataSet ExecuteDataSet()
        {
            // Created before the try block, so a failure inside it propagates as an exception
            // rather than returning a partly filled set.
            DataSet recordsAdo = new DataSet();
            SqlCommand cmAdo = new SqlCommand();
            SqlConnection connectionAdo = new SqlConnection(ConnectionString);

            try
            {
                #region Create SqlCommand object
                cmAdo.Connection = connectionAdo;
                cmAdo.CommandText = "[dbo].[usp_SelecttblProfile]";

                cmAdo.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter parameterRETURN_VALUE = cmAdo.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;
                SqlParameter parameteruid = cmAdo.Parameters.Add("@Uid", System.Data.SqlDbType.UniqueIdentifier);
                parameteruid.Direction = System.Data.ParameterDirection.Input;
                if (_uidSet || (PIn_Uid.IsNull == false)) parameteruid.Value = this.PIn_Uid;

                #endregion

                // execute the procedure and return results

                connectionAdo.Open();
                // The adapter uses the command and the connection opened above. Because the
                // connection is already open, Fill leaves it open, and the finally block closes
                // it.
                SqlDataAdapter daAdo = new SqlDataAdapter(cmAdo);
                daAdo.Fill(recordsAdo);
                // Only the first table is counted. For example, two result sets with 3 and 5 rows
                // give _recordsAffected = 3, and no result set at all gives 0.
                if (recordsAdo.Tables.Count > 0) { _recordsAffected = recordsAdo.Tables[0].Rows.Count; } else { _recordsAffected = 0; }
                if((parameterRETURN_VALUE.Value != null) && (parameterRETURN_VALUE.Value != System.DBNull.Value))
                    _returnValue = (int)parameterRETURN_VALUE.Value;
            }
            finally
            {
                // Close is skipped when Open itself failed. Dispose still runs either way.
                if (connectionAdo.State == System.Data.ConnectionState.Open) connectionAdo.Close();
                connectionAdo.Dispose();
                cmAdo.Dispose();
            }
            // return strongly typed record from the procedure
            return recordsAdo;
        }

        /// <summary>
        ///     Execute database stored procedure.
        /// </summary>
        /// <param name="ds">Dataset to fill records into.</param>
        /// <param name="tableName">Name of table in dataset to fill records into.</param>
        public virtual void FillDataSet(DataSet ds, string tableName)
        {
            // Both checks run before any command or connection is created, so invalid arguments
            // never touch the database. An empty tableName is rejected the same way as null.
            if (ds == null)
				throw new System.ArgumentNullException("ds is null");
			if ((tableName == null) || (tableName.Length == 0))
				throw new System.ArgumentNullException("tableName is null or not specified");
			SqlCommand cmAdo = new SqlCommand();
            SqlConnection connectionAdo = new SqlConnection(ConnectionString);

            try
            {
                #region Create SqlCommand object
                cmAdo.Connection = connectionAdo;
                cmAdo.CommandText = "[dbo].[usp_SelecttblProfile]";

                cmAdo.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter parameterRETURN_VALUE = cmAdo.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;
                SqlParameter parameteruid = cmAdo.Parameters.Add("@Uid", System.Data.SqlDbType.UniqueIdentifier);
                parameteruid.Direction = System.Data.ParameterDirection.Input;
                if (_uidSet || (PIn_Uid.IsNull == false)) parameteruid.Value = this.PIn_Uid;

                #endregion

                // execute the procedure and return results

                connectionAdo.Open();
                SqlDataAdapter daAdo = new SqlDataAdapter(cmAdo);
                // Fill appends into the caller's table named tableName, creating it if absent. Any
                // further result sets go to tables named tableName1, tableName2 and so on. Rows
                // already in the table stay, so 2 existing rows plus 3 returned can give a count
                // of 5.
                daAdo.Fill(ds, tableName);
                // This counts the rows of the table filled under tableName.
                if (ds.Tables.Contains(tableName)) { _recordsAffected = ds.Tables[tableName].Rows.Count; } else { _recordsAffected = 0; }
                if((parameterRETURN_VALUE.Value != null) && (parameterRETURN_VALUE.Value != System.DBNull.Value))
                    _returnValue = (int)parameterRETURN_VALUE.Value;
            }
            finally
            {
                // Same cleanup as ExecuteDataSet: close only an opened connection, then dispose
                // the connection and the command.
                if (connectionAdo.State == System.Data.ConnectionState.Open) connectionAdo.Close();
                connectionAdo.Dispose();
                cmAdo.Dispose();
            }
        }

        /// <summary>
        ///     Execute database stored procedure.
        /// </summary>
        public virtual usp_SelecttblProfileRowCollection Execute()
        {
            // The collection is filled row by row from the reader. If reading throws part way, the
            // exception propagates and the partial collection is not returned.
            usp_SelecttblProfileRowCollection recordsAdo = new usp_SelecttblProfileRowCollection();
            SqlCommand cmAdo = new SqlCommand();
            SqlConnection connectionAdo = new SqlConnection(ConnectionString);

            try
            {
                #region Create SqlCommand object
                cmAdo.Connection = connectionAdo;
                cmAdo.CommandText = "[dbo].[usp_SelecttblProfile]";

                cmAdo.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter parameterRETURN_VALUE = cmAdo.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int);
                parameterRETURN_VALUE.Direction = System.Data.ParameterDirection.ReturnValue;
                SqlParameter parameteruid = cmAdo.Parameters.Add("@Uid", System.Data.SqlDbType.UniqueIdentifier);
                parameteruid.Direction = System.Data.ParameterDirection.Input;
                if (_uidSet || (PIn_Uid.IsNull == false)) parameteruid.Value = this.PIn_Uid;

                #endregion

                // execute the procedure and return results

                connectionAdo.Open();
                // Plain ExecuteReader without CloseConnection, so the outer finally remains
                // responsible for closing the connection.
                SqlDataReader drAdo = cmAdo.ExecuteReader();
                try
                {
                    while (drAdo.Read())
                    {
                        // Each row object is built from the reader while it is positioned on the
                        // current record, before Read advances it.
                        usp_SelecttblProfileRow record = new usp_SelecttblProfileRow(drAdo);
                        recordsAdo.Add(record);
                    }
                }
                finally
                {
                    // The reader is closed before RecordsAffected is taken. This count comes from
                    // the reader, not from the number of rows added to recordsAdo as the DataSet
                    // methods use.
                    if (!drAdo.IsClosed)
                    {
                        drAdo.Close();
                        _recordsAffected = drAdo.RecordsAffected;
                    }
                }
                // Read only after the reader block has finished, and only stored when a value is
                // present.
                if((parameterRETURN_VALUE.Value != null) && (parameterRETURN_VALUE.Value != System.DBNull.Value))
                    _returnValue = (int)parameterRETURN_VALUE.Value;
            }
            finally
            {
                // Runs after the inner finally, so the connection is released even when reading
                // rows throws.
                if (connectionAdo.State == System.Data.ConnectionState.Open) connectionAdo.Close();
                connectionAdo.Dispose();
                cmAdo.Dispose();
            }
            // return strongly typed record from the procedure
            return recordsAdo;
        }

        /// <summary>
        ///     Execute database stored procedure.
        /// </summary>
        /// <param name="connectionString">Connection string for database.</param>
        /// <param name="uid">System.Data.SqlTypes.SqlGuid</param>
        /// <returns>SqlDataReader</returns>
        public static SqlDataReader ExecuteReader(string connectionString, System.Data.SqlTypes.SqlGuid uid)
        {
            SqlDataReader resultSet = null;

            #region Create method object
		    // Each static call uses a fresh instance, so the caller cannot see ReturnValue or
		    // RecordsAffected afterwards. The default constructor's connection string is replaced
		    // on the next line.
		    usp_SelecttblProfile sp = new usp_SelecttblProfile();
            sp.ConnectionString = connectionString;
            // Assigning through the property sets _uidSet, so a SqlGuid.Null argument is passed as
            // an explicit null rather than omitted.
            sp.PIn_Uid = uid;
            #endregion

			// The caller receives the reader together with the open connection it owns, and must
			// close or dispose it.
			resultSet = sp.ExecuteReader();
            return resultSet;
        }

        /// <summary>
        ///     Execute database stored procedure.
        /// </summary>
        /// <param name="connectionString">Connection string for database.</param>
        /// <param name="uid">System.Data.SqlTypes.SqlGuid</param>
        /// <returns>DataSet</returns>
        public static DataSet ExecuteDataSet(string connectionString, System.Data.SqlTypes.SqlGuid uid)
        {
            DataSet resultSet = new DataSet();

            #region Create method object
		    usp_SelecttblProfile sp = new usp_SelecttblProfile();
            sp.ConnectionString = connectionString;
            sp.PIn_Uid = uid;
            #endregion

			// Replaces the DataSet created above with the one filled by the instance call.
			resultSet = sp.ExecuteDataSet();
            return resultSet;
        }

        /// <summary>
        ///     Execute database stored procedure with strongly typed result.
        /// </summary>
        /// <param name="connectionString">Connection string for database.</param>
        /// <param name="uid">System.Data.SqlTypes.SqlGuid</param>
        /// <returns>usp_SelecttblProfileRowCollection</returns>
        public static usp_SelecttblProfileRowCollection Execute(string connectionString, System.Data.SqlTypes.SqlGuid uid)
        {
            usp_SelecttblProfileRowCollection resultSet = new usp_SelecttblProfileRowCollection();

            #region Create method object
		    usp_SelecttblProfile sp = new usp_SelecttblProfile();
            sp.ConnectionString = connectionString;
            sp.PIn_Uid = uid;
            #endregion

			// Returns the instance method's collection. An exception from the call propagates and
			// no collection is returned.
			resultSet = sp.Execute();
            return resultSet;
        }        
       #endregion // Execution
    }
}
