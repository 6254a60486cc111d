/*
 * Calls the [dbo].[usp_SelecttblProfileByUser] stored procedure with two optional
 * unique-identifier inputs and returns its result in one of four shapes: an open SqlDataReader, a
 * new DataSet, rows loaded into a named table of a caller's DataSet, or a typed
 * usp_SelecttblProfileByUserRowCollection. Input properties record whether they were assigned, and
 * every execute method uses that record to decide whether each parameter gets a value. Each call
 * stores the procedure's return code and, except on the reader path, a row count. Static overloads
 * build an instance with the parameterless constructor, replace its connection string with the
 * given one, assign both inputs and delegate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.Commands.Configuration
{
	/// <summary>
	/// A Command class which wraps the [dbo].[usp_SelecttblProfileByUser] stored procedure
	/// </summary>
	public class usp_SelecttblProfileByUser
	{
        #region Constructors

		/// <summary>
        /// Initializes a new instance of the usp_SelecttblProfileByUser class.
        /// </summary>
        public usp_SelecttblProfileByUser()
		: this(ConnectionUtilty.GetConnectionString())
		{
		}

		#endregion // Constructors

		#region Public Properties
		/// <summary>
		/// Set by both constructors; the parameterless one takes its value from
		/// ConnectionUtilty.GetConnectionString.
		/// </summary>
		protected string _connectionString = string.Empty;
		protected int _returnValue;
		/// <summary>
		/// Stays -1 until ExecuteDataSet, FillDataSet or Execute sets it; ExecuteReader never
		/// changes it.
		/// </summary>
		protected int _recordsAffected = -1;
		protected System.Data.SqlTypes.SqlGuid _fKprofile = System.Data.SqlTypes.SqlGuid.Null;
		protected System.Data.SqlTypes.SqlGuid _fKuser = System.Data.SqlTypes.SqlGuid.Null;
		/// <summary>
		/// Record that a setter ran, so an input explicitly set to SqlGuid.Null is still sent as a
		/// database null.
		/// </summary>
		protected bool _fKprofileSet;
		protected bool _fKuserSet;

        public usp_SelecttblProfileByUser(string connectionString)
        {
            this.ConnectionString = connectionString;
        }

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
		/// Gets the number of rows affected by the command
		/// </summary>
		public int RecordsAffected
		{
			get
			{
                return _recordsAffected;
			}
		}


        public System.Data.SqlTypes.SqlGuid PIn_FKprofile
		{
			set
			{
                _fKprofile = value;
                _fKprofileSet = true;
			}
            get
            {
                return _fKprofile;
            }
		}
        public System.Data.SqlTypes.SqlGuid PIn_FKuser
		{
			set
			{
                _fKuser = value;
                _fKuserSet = true;
			}
            get
            {
                return _fKuser;
            }
		}

		#endregion // Public Properties

		#region ExecuteReader Methods


		/// <summary>
		/// Executes the [dbo].[usp_SelecttblProfileByUser] stored procedure returning a SqlDataReader
		/// </summary>
		/// <returns>SqlDataReader</returns>
        public virtual SqlDataReader ExecuteReader()
        {
            SqlDataReader reader = null;
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.CommandText = "[dbo].[usp_SelecttblProfileByUser]";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

				// Create Parameters 
				SqlParameter prm;
				SqlParameter prmReturnValue;

				prmReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;

            	prm = cmd.Parameters.Add("@FKprofile", SqlDbType.UniqueIdentifier);
            	prm.Direction = ParameterDirection.Input;
            	// Example: PIn_FKuser set to SqlGuid.Null and PIn_FKprofile never set gives
            	// @FKuser a database null while @FKprofile keeps Value unassigned.
            	if (_fKprofileSet || (PIn_FKprofile.IsNull != true))
            		prm.Value = PIn_FKprofile;

            	prm = cmd.Parameters.Add("@FKuser", SqlDbType.UniqueIdentifier);
            	prm.Direction = ParameterDirection.Input;
            	if (_fKuserSet || (PIn_FKuser.IsNull != true))
            		prm.Value = PIn_FKuser;

                // Not in a using block, because the connection has to stay open for the reader
                // returned to the caller.
                SqlConnection cn = new SqlConnection(ConnectionString);
                cmd.Connection = cn;
                try
                {
                    cn.Open();
                    // CloseConnection hands the connection to the reader, which closes it when the
                    // caller closes or disposes the reader.
                    reader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
                }
                catch
                {
                    // When opening or executing fails there is no reader to close the connection,
                    // so it is disposed here before the exception is rethrown.
                    cn.Dispose();
                    throw;
                }
                if (prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value)
                {
                    _returnValue = (int)prmReturnValue.Value;
                }
            }

            return reader;
        }

        #endregion

		/// <summary>
		/// Executes the [dbo].[usp_SelecttblProfileByUser] stored procedure returning a DataSet
		/// </summary>
		/// <returns>DataSet</returns>
        public virtual DataSet ExecuteDataSet()
        {
            DataSet dataSet = new DataSet();
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.CommandText = "[dbo].[usp_SelecttblProfileByUser]";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

				// Create Parameters 
				SqlParameter prm;
				SqlParameter prmReturnValue;

				prmReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;

            	prm = cmd.Parameters.Add("@FKprofile", SqlDbType.UniqueIdentifier);
            	prm.Direction = ParameterDirection.Input;
            	if (_fKprofileSet || (PIn_FKprofile.IsNull != true))
            		prm.Value = PIn_FKprofile;

            	prm = cmd.Parameters.Add("@FKuser", SqlDbType.UniqueIdentifier);
            	prm.Direction = ParameterDirection.Input;
            	if (_fKuserSet || (PIn_FKuser.IsNull != true))
            		prm.Value = PIn_FKuser;
                
                using (SqlConnection cn = new SqlConnection(ConnectionString))
                {
                    cmd.Connection = cn;
                    cn.Open();
                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    adapter.Fill(dataSet);
                    // An empty DataSet, from a procedure returning no result set, gives 0 instead
                    // of an index error; otherwise only the first table's rows are counted.
                    _recordsAffected = dataSet.Tables.Count > 0 ? dataSet.Tables[0].Rows.Count : 0;
                    if (prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value)
                    {
                        _returnValue = (int)prmReturnValue.Value;
                    }
                }
            }

            return dataSet;
        }


		/// <summary>
		/// Executes the [dbo].[usp_SelecttblProfileByUser] stored procedure filling the given DataSet table
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			// Both arguments are checked before any database work, so a bad call never opens a
			// connection.
			if (ds == null)
				throw new ArgumentNullException("ds is null");
			if (tableName == null || tableName.Length == 0)
				throw new ArgumentNullException("tableName is null or not specified");
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.CommandText = "[dbo].[usp_SelecttblProfileByUser]";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

				// Create Parameters 
				SqlParameter prm;
				SqlParameter prmReturnValue;

				prmReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;

            	prm = cmd.Parameters.Add("@FKprofile", SqlDbType.UniqueIdentifier);
            	prm.Direction = ParameterDirection.Input;
            	if (_fKprofileSet || (PIn_FKprofile.IsNull != true))
            		prm.Value = PIn_FKprofile;

            	prm = cmd.Parameters.Add("@FKuser", SqlDbType.UniqueIdentifier);
            	prm.Direction = ParameterDirection.Input;
            	if (_fKuserSet || (PIn_FKuser.IsNull != true))
            		prm.Value = PIn_FKuser;
                
                using (SqlConnection cn = new SqlConnection(ConnectionString))
                {
                    cmd.Connection = cn;
                    cn.Open();
                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    // The first result set goes into the table named tableName, which is created
                    // if missing; further result sets get that name with 1, 2 and so on appended.
                    adapter.Fill(ds, tableName);
                    // Rows the named table held before this call are counted too, since Fill loads
                    // into an existing table rather than replacing it.
                    if (ds.Tables.Contains(tableName))
                    {
                        // This counts the rows in the named table, whatever other tables the
                        // DataSet already held.
                        _recordsAffected = ds.Tables[tableName].Rows.Count;
                    }
                    else
                    {
                        // Reached when Fill created no table of that name, as happens when the
                        // procedure returns no result set.
                        _recordsAffected = 0;
                    }

                    if (prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value)
                    {
                        _returnValue = (int)prmReturnValue.Value;
                    }
                }
            }
        }
		#region Execute Typed DataReader

		/// <summary>
		/// Executes the [dbo].[usp_SelecttblProfileByUser] stored procedure returning a typed usp_SelecttblProfileByUserRow collection
		/// </summary>
		/// <returns>usp_SelecttblProfileByUserRowCollection</returns>
		public virtual usp_SelecttblProfileByUserRowCollection Execute()
		{
			usp_SelecttblProfileByUserRowCollection result = new usp_SelecttblProfileByUserRowCollection();
			using (SqlCommand cmd = new SqlCommand())
			{
				cmd.CommandText = "[dbo].[usp_SelecttblProfileByUser]";
				cmd.CommandType = System.Data.CommandType.StoredProcedure;

				// Create parameters 
				SqlParameter prm;
				SqlParameter prmReturnValue;

				prmReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;

				prm = cmd.Parameters.Add("@FKprofile", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				if (_fKprofileSet || (PIn_FKprofile.IsNull != true))
					prm.Value = PIn_FKprofile;

				prm = cmd.Parameters.Add("@FKuser", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				if (_fKuserSet || (PIn_FKuser.IsNull != true))
					prm.Value = PIn_FKuser;
				using (SqlConnection cn = new SqlConnection(ConnectionString))
				{
					cmd.Connection = cn;

                    cn.Open();
					// Uses default behaviour here, so the connection is closed by its own using
					// block rather than by the reader.
					using (SqlDataReader reader = cmd.ExecuteReader())
					{
						try
						{
							while (reader.Read())
							{
								// Each row object is built from the reader's current position
								// before the next Read moves it on.
								usp_SelecttblProfileByUserRow row = new usp_SelecttblProfileByUserRow(reader);
								result.Add(row);
							}
						}
						finally
						{
							// In finally so the reader closes even when building a row throws;
							// RecordsAffected is read after Close and is -1 for a plain SELECT,
							// not the number of rows in result.
							if (!reader.IsClosed)
							{
								reader.Close();
								_recordsAffected = reader.RecordsAffected;
							}
						}
						// Checked after the reader is closed, since SqlClient fills return and
						// output parameters only once all results have been read.
						if (prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value)
						{
							_returnValue = (int)prmReturnValue.Value;
						}
					}
				}
			}
			
			return result;
		}
		#endregion //Typed



		#region ExecuteReader Static Method
		/// <summary>
		/// Executes the [dbo].[usp_SelecttblProfileByUser] stored procedure returning a SqlDataReader
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <returns>SqlDataReader</returns>
        public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKprofile, SqlGuid fKuser)
        {
            // The parameterless constructor first fetches the default connection string, which the
            // next line replaces with the caller's value.
            usp_SelecttblProfileByUser command = new usp_SelecttblProfileByUser();

            command.ConnectionString = connectionString;

            // Both inputs are always assigned here, so a null argument reaches the procedure as a
            // database null rather than as an unassigned parameter.
            command.PIn_FKprofile = fKprofile;

            command.PIn_FKuser = fKuser;

            return command.ExecuteReader();
        }

		/// <summary>
		/// Executes the [dbo].[usp_SelecttblProfileByUser] stored procedure returning a DataSet
		/// </summary>
		/// <returns>DataSet</returns>
        public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKprofile, SqlGuid fKuser)
        {
            // Same construction as the reader overload, ending in ExecuteDataSet; the row count
            // and return code stay on this short-lived instance.
            usp_SelecttblProfileByUser command = new usp_SelecttblProfileByUser();

            command.ConnectionString = connectionString;

            command.PIn_FKprofile = fKprofile;

            command.PIn_FKuser = fKuser;

            return command.ExecuteDataSet();
        }

		#region Execute Typed DataReader

		/// <summary>
		/// Executes the [dbo].[usp_SelecttblProfileByUser] stored procedure returning a typed usp_SelecttblProfileByUserRow collection
		/// </summary>
		/// <param name="connectionString">The connection string.</param>
		/// <returns>usp_SelecttblProfileByUserRowCollection</returns>
		public static usp_SelecttblProfileByUserRowCollection Execute(string connectionString, SqlGuid fKprofile, SqlGuid fKuser)
		{
			// Same construction again, ending in the typed Execute; the caller receives only the
			// collection, not ReturnValue or RecordsAffected.
			usp_SelecttblProfileByUser command = new usp_SelecttblProfileByUser();

			command.ConnectionString = connectionString;

			command.PIn_FKprofile = fKprofile;

			command.PIn_FKuser = fKuser;

			return command.Execute();

		}
		#endregion //Typed

		#endregion



	}
}
