/*
 * Runs one stored procedure with a single uniqueidentifier input and offers its result in four
 * forms: an open reader the caller owns, a new DataSet, rows added to a named table in a caller's
 * DataSet, or a collection of row objects. Each instance method builds its own command and
 * connection from ConnectionString and binds @FKBaseReport the same way. It then stores the
 * procedure's return value, and for three of the methods a count, in fields that the read-only
 * properties expose after the call. The static overloads create a throwaway instance, set the
 * connection string and parameter, and delegate, so their ReturnValue and RecordsAffected cannot
 * be read afterwards.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting{
	public class Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport {
		/// <summary>
		/// Stays 0 until a call finds a non-null return value. A later call that finds none keeps
		/// the earlier value instead of resetting it.
		/// </summary>
		protected int _returnValue;
		/// <summary>
		/// Set by the PIn_FKBaseReport setter even when the value assigned is SqlGuid.Null. The
		/// parameter-binding step uses this flag to tell an explicit null from a value never set.
		/// </summary>
		protected bool _fKBaseReportSet;
		/// <summary>
		/// Chains to the connection-string constructor, passing the value returned by
		/// ConnectionUtilty.GetConnectionString.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport() : this(ConnectionUtilty.GetConnectionString()) {
		}

		protected string _connectionString = String.Empty;
		/// <summary>
		/// Stays -1 until ExecuteDataSet, FillDataSet or Execute assigns it; ExecuteReader never
		/// changes it.
		/// </summary>
		protected int _recordsAffected = -1;
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		
		
		public Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport(string connectionString) {
			ConnectionString = connectionString;
		}
		
		public string ConnectionString {
			get {
				return _connectionString;
			}
			set {
				_connectionString = value;
			}
		}
		
		public int ReturnValue {
			get {
				return _returnValue;
			}
		}
		
		public int RecordsAffected {
			get {
				return _recordsAffected;
			}
		}
		
		public SqlGuid PIn_FKBaseReport {
			get {
				return _fKBaseReport;
			}
			set {
				_fKBaseReport = value;
				_fKBaseReportSet = true;
			}
		}
		
		/// <summary>
		/// The caller owns the returned reader and must close it; CloseConnection makes closing the
		/// reader close the connection as well. If opening or executing throws, the connection is
		/// disposed here.
		/// </summary>
		public virtual SqlDataReader ExecuteReader() {
			SqlDataReader reader = null;
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);
			try {
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter prmReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter prm = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				// Example: after the setter is given SqlGuid.Null, the flag is true, so the null
				// is passed and the procedure receives NULL. If the property was never set, both
				// tests fail, prm.Value stays unset, and SqlClient sends no value, so the
				// procedure's own default for @FKBaseReport applies.
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull) {
					prm.Value = PIn_FKBaseReport;
				}
				cn.Open();
				// SqlClient fills the return-value parameter only after the reader has been
				// closed. So the check below normally finds no value here, and ReturnValue keeps
				// whatever it held before.
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				if (prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value) {
					_returnValue = (int)prmReturnValue.Value;
				}
			} finally {
				// A null reader means Open or ExecuteReader threw. Otherwise the open connection
				// now belongs to the returned reader and must not be disposed here.
				if (reader == null) {
					cn.Dispose();
				}
				cmd.Dispose();
			}
			return reader;
		}
		
		/// <summary>
		/// Fill loads every result set the procedure returns into new tables of a fresh DataSet.
		/// RecordsAffected is set to the row count of the first table only, and ds.Tables[0] throws
		/// if the procedure returned no result set.
		/// </summary>
		public virtual DataSet ExecuteDataSet() {
			DataSet ds = new DataSet();
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);
			try {
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter prmReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter prm = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull) {
					prm.Value = PIn_FKBaseReport;
				}
				cn.Open();
				// The connection is already open, so Fill leaves it open; the finally block below
				// closes and disposes it whether or not Fill throws.
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				adapter.Fill(ds);
				_recordsAffected = ds.Tables[0].Rows.Count;
				if (prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value) {
					_returnValue = (int)prmReturnValue.Value;
				}
			} finally {
				if (cn.State == ConnectionState.Open) {
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
			return ds;
		}
		
		/// <summary>
		/// Rejects a null DataSet and a null or empty table name before any connection is created.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName) {
			if (ds == null) {
				throw new ArgumentNullException("ds is null");
			} if (tableName == null || tableName.Length == 0) {
				throw new ArgumentNullException("tableName is null or not specified");
			}
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);
			try {
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter prmReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter prm = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull) {
					prm.Value = PIn_FKBaseReport;
				}
				cn.Open();
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				// The first result set goes into tableName, and any further sets go into tables
				// named by adding 1, 2 and so on to it. Rows for a table that already exists are
				// merged into it rather than replacing it.
				int rowsFilled = adapter.Fill(ds, tableName);
				// This uses the count reported by Fill, so only the rows just loaded are counted,
				// even if the DataSet already held other tables.
				_recordsAffected = rowsFilled;
				if (prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value) {
					_returnValue = (int)prmReturnValue.Value;
				}
			} finally {
				if (cn.State == ConnectionState.Open) {
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
		}
		
		/// <summary>
		/// Reads only the first result set, making one row object per row in order. It closes the
		/// reader before checking the return value, so ReturnValue is filled by this method.
		/// </summary>
		public virtual Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRowCollection Execute() {
			Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRowCollection collection = new Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRowCollection();
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);
			try {
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter prmReturnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				prmReturnValue.Direction = ParameterDirection.ReturnValue;
				SqlParameter prm = cmd.Parameters.Add("@FKBaseReport", SqlDbType.UniqueIdentifier);
				prm.Direction = ParameterDirection.Input;
				if (_fKBaseReportSet || !PIn_FKBaseReport.IsNull) {
					prm.Value = PIn_FKBaseReport;
				}
				cn.Open();
				// Opened without CloseConnection, so closing the reader leaves the connection open
				// until the outer finally block closes it.
				SqlDataReader reader = cmd.ExecuteReader();
				try {
					while (reader.Read()) {
						Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow row = new Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow(reader);
						collection.Add(row);
					}
				} finally {
					if (!reader.IsClosed) {
						reader.Close();
						// Read after Close, as SqlClient requires. This is the number of rows
						// changed by insert, update or delete statements in the procedure, or -1
						// if there were none; it is not the number of rows read.
						_recordsAffected = reader.RecordsAffected;
					}
				}
				if (prmReturnValue.Value != null && prmReturnValue.Value != DBNull.Value) {
					_returnValue = (int)prmReturnValue.Value;
				}
			} finally {
				if (cn.State == ConnectionState.Open) {
					cn.Close();
				}
				cn.Dispose();
				cmd.Dispose();
			}
			return collection;
		}
		
		/// <summary>
		/// The default constructor first looks up the default connection string, which the next
		/// line replaces. Assigning the parameter always sets the flag, so a SqlGuid.Null argument
		/// is sent as NULL rather than left to the procedure's default.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKBaseReport) {
			Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport cmd = new Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.ExecuteReader();
		}
		
		/// <summary>
		/// Same setup as the static ExecuteReader, but returns a filled DataSet; the instance, and
		/// with it the row count and return value, is discarded.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKBaseReport) {
			Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport cmd = new Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.ExecuteDataSet();
		}
		
		/// <summary>
		/// Same setup again, returning the row collection built by Execute; the collection is empty
		/// when the procedure returns no rows.
		/// </summary>
		public static Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRowCollection Execute(string connectionString, SqlGuid fKBaseReport) {
			Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport cmd = new Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReport();
			cmd.ConnectionString = connectionString;
			cmd.PIn_FKBaseReport = fKBaseReport;
			return cmd.Execute();
		}
	}
	
}
