/*
 * Runs one stored procedure with a single optional integer day count, returning its output in one
 * of four forms: a live reader, a new DataSet, rows added to a caller's DataSet, or a typed row
 * collection. Every execution method builds the same command with a return-value parameter and an
 * @Days input, then stores the return code and a row count in fields that ReturnValue and
 * RecordsAffected expose afterwards. The static overloads create an instance, overwrite its
 * connection string, set the day count and call the matching instance method.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting {
	// Stored Procedure: [dbo].[proc_DeleteReportsOldThanNDays]
	public class Cmd_proc_DeleteReportsOldThanNDays {
		protected int _returnValue;
		/// <summary>
		/// True once the PIn_Days setter has run, so an explicitly assigned SqlInt32.Null is still
		/// sent as a database null rather than left out.
		/// </summary>
		protected bool _daysSet;
		
		/// <summary>
		/// Takes the connection string from ConnectionUtilty.GetConnectionString; the static
		/// helpers replace it right after construction.
		/// </summary>
		public Cmd_proc_DeleteReportsOldThanNDays() : this(ConnectionUtilty.GetConnectionString()) {
		}
		
		protected string _connectionString = String.Empty;
		/// <summary>
		/// Stays -1 until an ExecuteDataSet, FillDataSet or Execute call stores a count;
		/// ExecuteReader never changes it.
		/// </summary>
		protected int _recordsAffected = -1;
		
		protected SqlInt32 _days = SqlInt32.Null;
		
		public Cmd_proc_DeleteReportsOldThanNDays(string connectionString) {
			ConnectionString = connectionString;
		}
		
		public string ConnectionString {
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		
		public int ReturnValue {
			get { return _returnValue; }
		}
		
		public int RecordsAffected {
			get { return _recordsAffected; }
		}
		
		public SqlInt32 PIn_Days {
			get { return _days; }
			set {
				_days = value;
				_daysSet = true;
			}
		}
		
		public virtual SqlDataReader ExecuteReader() {
			SqlDataReader rdr = null;
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try {
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_DeleteReportsOldThanNDays]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter prm;
				SqlParameter returnPrm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnPrm.Direction = ParameterDirection.ReturnValue;

				prm = cmd.Parameters.Add("@Days", SqlDbType.Int);
				prm.Direction = ParameterDirection.Input;
				// When the day count was never set and is null, the parameter keeps no value, so
				// SqlClient sends nothing for @Days and the procedure's own default applies.
				if (_daysSet || !PIn_Days.IsNull)
					prm.Value = PIn_Days;


				conn.Open();
				// With CloseConnection, closing the returned reader also closes the connection, so
				// the caller owns both through the reader.
				rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);

				if (returnPrm.Value != null && returnPrm.Value != DBNull.Value)
					_returnValue = (int)returnPrm.Value;
			} finally {
				// A null reader means execution failed before handing over the connection, so only
				// then is it disposed here; otherwise the reader owns it.
				if (rdr == null)
					conn.Dispose();
				cmd.Dispose();
			}
			return rdr;
		}
		
		public virtual DataSet ExecuteDataSet() {
			DataSet dataSet = new DataSet();
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try {
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_DeleteReportsOldThanNDays]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter prm;
				SqlParameter returnPrm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnPrm.Direction = ParameterDirection.ReturnValue;

				prm = cmd.Parameters.Add("@Days", SqlDbType.Int);
				prm.Direction = ParameterDirection.Input;
				if (_daysSet || !PIn_Days.IsNull)
					prm.Value = PIn_Days;


				conn.Open();
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				adapter.Fill(dataSet);
				// Counts rows in the first result table, e.g. a first table of 3 rows gives 3; a
				// procedure returning no result set gives 0.
				if (dataSet.Tables.Count > 0)
					_recordsAffected = dataSet.Tables[0].Rows.Count;
				else
					_recordsAffected = 0;

				if (returnPrm.Value != null && returnPrm.Value != DBNull.Value)
					_returnValue = (int)returnPrm.Value;
			} finally {
				if (conn.State == ConnectionState.Open )
					conn.Close();
				conn.Dispose();
				cmd.Dispose();
			}
			return dataSet;
		}
		
		/// <summary>
		/// Adds the procedure's result rows to the caller's DataSet under tableName instead of
		/// creating a new DataSet.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName) {
			if (ds == null)
				throw new ArgumentNullException("ds is null");

			// An empty name is rejected the same way as null.
			if (tableName == null || tableName.Length == 0)
				throw new ArgumentNullException("tableName is null or not specified");
				
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try {
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_DeleteReportsOldThanNDays]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter prm;
				SqlParameter returnPrm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnPrm.Direction = ParameterDirection.ReturnValue;

				prm = cmd.Parameters.Add("@Days", SqlDbType.Int);
				prm.Direction = ParameterDirection.Input;
				if (_daysSet || !PIn_Days.IsNull)
					prm.Value = PIn_Days;


				conn.Open();
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				adapter.Fill(ds, tableName);

				// Counts rows in the table named tableName.
				if (ds.Tables.Contains(tableName))
					_recordsAffected = ds.Tables[tableName].Rows.Count;
				else
					_recordsAffected = 0;

				if (returnPrm.Value != null && returnPrm.Value != DBNull.Value)
					_returnValue = (int)returnPrm.Value;
			} finally {
				if (conn.State == ConnectionState.Open )
					conn.Close();
				conn.Dispose();
				cmd.Dispose();
			}
		}
		
		public virtual Cmd_proc_DeleteReportsOldThanNDaysRowCollection Execute() {
			Cmd_proc_DeleteReportsOldThanNDaysRowCollection results = new Cmd_proc_DeleteReportsOldThanNDaysRowCollection();
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try {
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_DeleteReportsOldThanNDays]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter prm;
				SqlParameter returnPrm = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnPrm.Direction = ParameterDirection.ReturnValue;

				prm = cmd.Parameters.Add("@Days", SqlDbType.Int);
				prm.Direction = ParameterDirection.Input;
				if (_daysSet || !PIn_Days.IsNull)
					prm.Value = PIn_Days;


				conn.Open();
				SqlDataReader reader = cmd.ExecuteReader();
				try {
					while (reader.Read()) {
						// Each row object is built while the reader is positioned on that row.
						Cmd_proc_DeleteReportsOldThanNDaysRow dt = new Cmd_proc_DeleteReportsOldThanNDaysRow(reader);
						results.Add(dt);
					}
				} finally {
					// RecordsAffected is read after Close, when the count of rows changed by the
					// procedure's statements is final; it is -1 if only SELECTs ran.
					if (!reader.IsClosed) {
						reader.Close();
						_recordsAffected = reader.RecordsAffected;
					}
				}

				// The return value is read only after the reader has been closed, since SqlClient
				// fills return and output parameters only at that point.
				if (returnPrm.Value != null && returnPrm.Value != DBNull.Value)
					_returnValue = (int)returnPrm.Value;
			} finally {
				if (conn.State == ConnectionState.Open )
					conn.Close();
				conn.Dispose();
				cmd.Dispose();
			}
			return results;
		}
		
		/// <summary>
		/// Setting PIn_Days here marks the value as set, so passing SqlInt32.Null sends an explicit
		/// null instead of falling back to the procedure default.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlInt32 days) {
			Cmd_proc_DeleteReportsOldThanNDays sprocCommand = new Cmd_proc_DeleteReportsOldThanNDays();
			sprocCommand.ConnectionString = connectionString;
			sprocCommand.PIn_Days = days;
			return sprocCommand.ExecuteReader();
		}
		
		public static DataSet ExecuteDataSet(string connectionString, SqlInt32 days) {
			Cmd_proc_DeleteReportsOldThanNDays sprocCommand = new Cmd_proc_DeleteReportsOldThanNDays();
			sprocCommand.ConnectionString = connectionString;
			sprocCommand.PIn_Days = days;
			return sprocCommand.ExecuteDataSet();
		}
		
		public static Cmd_proc_DeleteReportsOldThanNDaysRowCollection Execute(string connectionString, SqlInt32 days) {
			Cmd_proc_DeleteReportsOldThanNDays sprocCommand = new Cmd_proc_DeleteReportsOldThanNDays();
			sprocCommand.ConnectionString = connectionString;
			sprocCommand.PIn_Days = days;
			return sprocCommand.Execute();
		}
	}
}
