/*
 * Runs the stored procedure [dbo].[proc_LoginUser] with one nvarchar username input and returns
 * its result in one of four forms: a live data reader, a new DataSet, rows added to a caller's
 * DataSet, or a typed collection of Cmd_proc_LoginUserRow objects. Each instance method builds its
 * own connection and command from ConnectionString and the username property, so both must be set
 * before the call. Each execute method stores the procedure's return code in ReturnValue, and all
 * but ExecuteReader also store a row figure in RecordsAffected. The static overloads create an
 * instance, replace its connection string and call the matching instance method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Management
{
	public class Cmd_proc_LoginUser
	{
		/// <summary>
		/// Takes its connection string from ConnectionUtilty; the static helpers overwrite it right
		/// after construction.
		/// </summary>
		public Cmd_proc_LoginUser()
			: this(ConnectionUtilty.GetConnectionString())
		{
		}

		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays 0 until an execute method reads a non-null return value.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Stays -1 until ExecuteDataSet, FillDataSet or Execute stores a count.
		/// </summary>
		protected int _recordsAffected = -1;
		protected SqlString _sUsername = SqlString.Null;
		/// <summary>
		/// Lets an explicitly assigned SqlString.Null still be passed to the procedure; if the
		/// property is never assigned and stays Null, the parameter's Value is left unassigned.
		/// </summary>
		protected bool _sUsernameSet;

		public Cmd_proc_LoginUser(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; } 
		}

		public int ReturnValue
		{
			get { return _returnValue; }
		}
		
		/// <summary>
		/// This will be the number of records affected when using ExecuteNonQuery and the 
		/// number of records returned when using ExecuteDataSet or Execute
		/// </summary>
		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}

		public SqlString PIn_sUsername
		{
			get { return _sUsername; }
			set 
			{
				_sUsername = value; 
				_sUsernameSet = true;
			}
		}

		/// <summary>
		/// Returns an open reader, and because of CommandBehavior.CloseConnection the connection
		/// closes when the caller closes that reader, so the caller owns its disposal.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader myResults = null;

			SqlCommand cmd = new SqlCommand();

			SqlConnection thisConnection = new SqlConnection(this.ConnectionString);
			
			try
			{
				cmd.Connection = thisConnection;
				cmd.CommandText = "[dbo].[proc_LoginUser]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter prmReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;				
				// Declared as nvarchar of size 50, the same setup used by all four execute
				// methods.
				SqlParameter prmSUsername = cmd.Parameters.Add("@sUsername", SqlDbType.NVarChar);
				prmSUsername.Direction = ParameterDirection.Input;
				prmSUsername.Size = 50;
				if(_sUsernameSet || !PIn_sUsername.IsNull)
					prmSUsername.Value = PIn_sUsername;

				thisConnection.Open();
				myResults = cmd.ExecuteReader(CommandBehavior.CloseConnection);

				if(prmReturnValue.Value != null && prmReturnValue.Value != System.DBNull.Value)
					_returnValue = (int)prmReturnValue.Value;
			}
			catch
			{
				// The connection is disposed only on failure; on success it must stay open for the
				// returned reader.
				thisConnection.Dispose();
				throw;
			}
			finally
			{
				// Only the command is disposed here, while the connection stays with the reader.
				cmd.Dispose();
			}
			return myResults;
		}

		/// <summary>
		/// Fills a new DataSet with the procedure's result sets and sets RecordsAffected to the
		/// first table's row count, for example 1 when one user row comes back, or 0 when there is
		/// no result set.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();

			SqlCommand cmd = new SqlCommand();

			SqlConnection thisConnection = new SqlConnection(this.ConnectionString);
			try
			{
				cmd.Connection = thisConnection;
				cmd.CommandText = "[dbo].[proc_LoginUser]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter prmReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;				
				SqlParameter prmSUsername = cmd.Parameters.Add("@sUsername", SqlDbType.NVarChar);
				prmSUsername.Direction = ParameterDirection.Input;
				prmSUsername.Size = 50;
				if(_sUsernameSet || !PIn_sUsername.IsNull)
					prmSUsername.Value = PIn_sUsername;

				// Opened before Fill, so the adapter leaves it open and the finally block closes
				// and disposes it.
				thisConnection.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(ds);
				
				if(ds.Tables.Count > 0)
					_recordsAffected = ds.Tables[0].Rows.Count;
				else
					_recordsAffected = 0;

				if(prmReturnValue.Value != null && prmReturnValue.Value != System.DBNull.Value)
					_returnValue = (int)prmReturnValue.Value;
			}
			finally
			{
				if(thisConnection.State == System.Data.ConnectionState.Open)
					thisConnection.Close();
				thisConnection.Dispose();
				cmd.Dispose();
			}
			return ds;
		}

		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			// A null ds, or a null or empty tableName, throws ArgumentNullException before any
			// connection is made.
			if (ds == null)
				throw new System.ArgumentNullException("ds is null");
			
			if (tableName == null || tableName.Length == 0)
				throw new System.ArgumentNullException("tableName is null or not specified");
			
			SqlCommand cmd = new SqlCommand();

			SqlConnection thisConnection = new SqlConnection(this.ConnectionString);
			
			try
			{
				cmd.Connection = thisConnection;
				cmd.CommandText = "[dbo].[proc_LoginUser]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter prmReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;				
				SqlParameter prmSUsername = cmd.Parameters.Add("@sUsername", SqlDbType.NVarChar);
				prmSUsername.Direction = ParameterDirection.Input;
				prmSUsername.Size = 50;
				if(_sUsernameSet || !PIn_sUsername.IsNull)
					prmSUsername.Value = PIn_sUsername;

				thisConnection.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(ds, tableName);
				
				// Counts rows of the named table that was just filled.
				if(ds.Tables[tableName] != null)
					_recordsAffected = ds.Tables[tableName].Rows.Count;
				else
					_recordsAffected = 0;

				if(prmReturnValue.Value != null && prmReturnValue.Value != System.DBNull.Value)
					_returnValue = (int)prmReturnValue.Value;
			}
			finally
			{
				if(thisConnection.State == System.Data.ConnectionState.Open)
					thisConnection.Close();
				thisConnection.Dispose();
				cmd.Dispose();
			}
		}

		/// <summary>
		/// Builds one Cmd_proc_LoginUserRow per row read; an empty result gives an empty
		/// collection.
		/// </summary>
		public virtual Cmd_proc_LoginUserRowCollection Execute()
		{
			Cmd_proc_LoginUserRowCollection _coll = new Cmd_proc_LoginUserRowCollection();

			SqlCommand cmd = new SqlCommand();

			SqlConnection thisConnection = new SqlConnection(this.ConnectionString);
			
			try
			{
				cmd.Connection = thisConnection;
				cmd.CommandText = "[dbo].[proc_LoginUser]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter prmReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;				
				SqlParameter prmSUsername = cmd.Parameters.Add("@sUsername", SqlDbType.NVarChar);
				prmSUsername.Direction = ParameterDirection.Input;
				prmSUsername.Size = 50;
				if(_sUsernameSet || !PIn_sUsername.IsNull)
					prmSUsername.Value = PIn_sUsername;

				thisConnection.Open();
				SqlDataReader reader = cmd.ExecuteReader();
				try
				{
					while(reader.Read())
					{
						// The row constructor reads the reader's current row, so it runs only
						// after Read has returned true.
						Cmd_proc_LoginUserRow c = new Cmd_proc_LoginUserRow(reader);
					_coll.Add(c);
					}
				}
				finally
				{
					if(!reader.IsClosed)
					{
						// The reader is closed before RecordsAffected and the return value
						// parameter are read, since both are final only after it closes.
						reader.Close();
						_recordsAffected = reader.RecordsAffected;
					}
				}
				if(prmReturnValue.Value != null && prmReturnValue.Value != System.DBNull.Value)
					_returnValue = (int)prmReturnValue.Value;
			}
			finally
			{
				if(thisConnection.State == System.Data.ConnectionState.Open)
					thisConnection.Close();
				thisConnection.Dispose();
				cmd.Dispose();
			}
			return _coll;
		}

		/// <summary>
		/// Creates a default instance, replaces its connection string and username, then calls the
		/// instance ExecuteReader; the caller must close the reader it gets back.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlString sUsername, SqlString sPassword)
		{
			Cmd_proc_LoginUser cmd = new Cmd_proc_LoginUser();
			cmd.ConnectionString = connectionString;
			cmd.PIn_sUsername = sUsername;
			return cmd.ExecuteReader();
		}

		/// <summary>
		/// Same pattern as the other static helpers, delegating to the instance ExecuteDataSet.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlString sUsername)
		{
			Cmd_proc_LoginUser cmd = new Cmd_proc_LoginUser();
			cmd.ConnectionString = connectionString;
			cmd.PIn_sUsername = sUsername;
			return cmd.ExecuteDataSet();
		}

		/// <summary>
		/// Same pattern as the other static helpers, delegating to the instance Execute.
		/// </summary>
		public static Cmd_proc_LoginUserRowCollection Execute(string connectionString, SqlString sUsername)
		{
			Cmd_proc_LoginUser cmd = new Cmd_proc_LoginUser();
			cmd.ConnectionString = connectionString;
			cmd.PIn_sUsername = sUsername;
			return cmd.Execute();
		}
	}
}
