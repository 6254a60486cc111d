/*
 * Reads one employee's scheduling profile, meaning the hire date and fixed carry-over settings,
 * through a stored procedure. EmployeeSchedulingProfileCmd builds the call with an optional
 * employee ID and runs it in one of three ways: as a live reader, a filled DataSet, or a
 * Collection of EmployeeSchedulingProfileRow, each with a static shortcut that takes a connection
 * string. Rows are filled by column position. Each run either opens and owns a connection built
 * from ConnectionString, or borrows a supplied Connection and optional Transaction. Only owned
 * connections are closed by the command.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Collections.ObjectModel;

namespace jaltaRen.CCS.Common.Accrual
{
	[Serializable()]
	public class EmployeeSchedulingProfileRow
	{
		#region Private Members

		/// <summary>
		/// Every field starts as SQL null, so a row built without a reader reports every value as
		/// missing.
		/// </summary>
		protected SqlGuid _employeeID = SqlGuid.Null;
		protected SqlDateTime _hiredDate = SqlDateTime.Null;
		protected SqlBoolean _isFixedCarryOverDate = SqlBoolean.Null;
		protected SqlDateTime _fixedCarryOverDate = SqlDateTime.Null;

		#endregion
		#region Constructors

		/// <summary>
		/// AccrualData uses this empty row when the procedure returns no profile.
		/// </summary>
		public EmployeeSchedulingProfileRow() { }

		public EmployeeSchedulingProfileRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		#endregion
		#region Public Properties

		public SqlGuid EmployeeID
		{
			get { return _employeeID; }
			set { _employeeID = value; }
		}

		public SqlDateTime HiredDate
		{
			get { return _hiredDate; }
			set { _hiredDate = value; }
		}

		public SqlBoolean IsFixedCarryOverDate
		{
			get { return _isFixedCarryOverDate; }
			set { _isFixedCarryOverDate = value; }
		}

		public SqlDateTime FixedCarryOverDate
		{
			get { return _fixedCarryOverDate; }
			set { _fixedCarryOverDate = value; }
		}

		#endregion
		#region Helper Methods

		/// <summary>
		/// The caller must already have moved the reader onto a row. Columns 0 to 3 are the ID,
		/// hire date, fixed carry-over flag and fixed carry-over date, and both dates lose their
		/// time of day. A null or closed reader, or a database NULL, leaves the default SQL null.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
				if (!reader.IsDBNull(0))
					_employeeID = reader.GetGuid(0);
				if (!reader.IsDBNull(1))
					_hiredDate = reader.GetDateTime(1).Date;
				if (!reader.IsDBNull(2))
					_isFixedCarryOverDate = reader.GetBoolean(2);
				if (!reader.IsDBNull(3))
					_fixedCarryOverDate = reader.GetDateTime(3).Date;
			}
		}

		#endregion
	}

	public class EmployeeSchedulingProfileCmd
	{
		#region Private Members

		protected SqlConnection _connection;
		protected SqlTransaction _transaction;
		protected int _returnValue;

		/// <summary>
		/// Records that the setter ran, so an explicitly assigned SqlGuid.Null is still sent as a
		/// database NULL. If the setter never ran, the parameter's Value stays unassigned.
		/// </summary>
		protected bool _employeeIDSet;

		protected string _connectionString = string.Empty;
		/// <summary>
		/// Reset by GetConnection on every run, so it always describes the connection of the latest
		/// call.
		/// </summary>
		protected bool _ownsConnection = true;
		/// <summary>
		/// Stays -1 until ExecuteDataSet or Execute completes.
		/// </summary>
		protected int _recordsAffected = -1;

		protected SqlGuid _employeeID = SqlGuid.Null;

		#endregion
		#region Constructors

		public EmployeeSchedulingProfileCmd() { }

		public EmployeeSchedulingProfileCmd(
			string connectionString
		)
		{
			this.ConnectionString = connectionString;
		}

		public EmployeeSchedulingProfileCmd(
			SqlConnection connection
		)
		{
			this.Connection = connection;
		}

		public EmployeeSchedulingProfileCmd(
			SqlConnection connection,
			SqlTransaction transaction
		)
		{
			this.Connection = connection;
			this.Transaction = transaction;
		}

		#endregion
		#region Public Properties

		public string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}

		public SqlConnection Connection
		{
			get { return _connection; }
			set { _connection = value; }
		}

		public SqlTransaction Transaction
		{
			get { return _transaction; }
			set { _transaction = value; }
		}

		public int ReturnValue
		{
			get { return _returnValue; }
		}

		public int RecordsAffected
		{
			get { return _recordsAffected; }
		}

		public SqlGuid EmployeeID
		{
			get { return _employeeID; }
			set
			{ 
				_employeeID = value;
				_employeeIDSet = true;
			}
		}

		#endregion
		#region Helper Methods

		/// <summary>
		/// When an outside connection is given, the command does not own it.
		/// </summary>
		private SqlConnection GetConnection()
		{
			// Checked anew on every run, so setting Connection later switches the command to
			// borrowing.
			if (this.Connection != null)
			{
				_ownsConnection = false;
				return this.Connection;
			}
			_ownsConnection = true;
			return new SqlConnection(this.ConnectionString);
		}

		// ExecuteReader methods

		public virtual SqlDataReader ExecuteReader()
		{
			// The stored procedure call is built here. With an owned connection, the returned
			// reader carries CommandBehavior.CloseConnection, so disposing the reader closes that
			// connection.
			SqlDataReader rdr = null;
			SqlCommand cmd = new SqlCommand();
			SqlConnection connection = this.GetConnection();

			try
			{
				cmd.Connection = connection;
				cmd.Transaction = this.Transaction;

				cmd.CommandText = "[dbo].[proc_CCS_Accrual_SelecttblCCS_EmployeeSchedulingProfile]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter p;
				SqlParameter returnValueParam;

				returnValueParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParam.Direction = ParameterDirection.ReturnValue;

				p = cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
				p.Direction = ParameterDirection.Input;
				if (_employeeIDSet || !this.EmployeeID.IsNull)
				{
					p.Value = this.EmployeeID;
				}

				if (connection.State != ConnectionState.Open)
					connection.Open();

				if (_ownsConnection)
					rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				else
					rdr = cmd.ExecuteReader();

				if (returnValueParam.Value != null && returnValueParam.Value != DBNull.Value)
					_returnValue = (int)returnValueParam.Value;
			}
			finally
			{
				// If no reader was produced, an owned connection is disposed here. Once a reader
				// exists, the reader is responsible for closing it.
				if (rdr == null && _ownsConnection)
					connection.Dispose();
				cmd.Dispose();
			}
			return rdr;
		}

		/// <summary>
		/// Each call builds a fresh command that owns its own connection.
		/// </summary>
		public static SqlDataReader ExecuteReader(
			string connectionString,
			SqlGuid employeeID
		)
		{
			return new EmployeeSchedulingProfileCmd() {
				ConnectionString = connectionString,
				EmployeeID = employeeID
			}.ExecuteReader();
		}

		// ExecuteDataset methods

		public virtual DataSet ExecuteDataSet()
		{
			// Fills the DataSet through SqlDataAdapter and sets RecordsAffected to the number of
			// rows in the first table.
			DataSet ds = new DataSet();
			SqlCommand cmd = new SqlCommand();
			SqlConnection connection = this.GetConnection();

			try
			{
				cmd.Connection = connection;
				cmd.Transaction = this.Transaction;

				cmd.CommandText = "[dbo].[proc_CCS_Accrual_SelecttblCCS_EmployeeSchedulingProfile]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter p;
				SqlParameter returnValueParam;

				returnValueParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParam.Direction = ParameterDirection.ReturnValue;

				p = cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
				p.Direction = ParameterDirection.Input;
				if (_employeeIDSet || !this.EmployeeID.IsNull)
				{
					p.Value = this.EmployeeID;
				}

				if (connection.State != ConnectionState.Open)
					connection.Open();

				new SqlDataAdapter(cmd).Fill(ds);
				_recordsAffected = ds.Tables[0].Rows.Count;

				if (returnValueParam.Value != null && returnValueParam.Value != DBNull.Value)
					_returnValue = (int)returnValueParam.Value;
			}
			finally
			{
				// A borrowed connection is left open for its owner.
				if (_ownsConnection)
				{
					if (connection.State == ConnectionState.Open)
						connection.Close();
					connection.Dispose();
				}
				cmd.Dispose();
			}
			return ds;
		}

		public static DataSet ExecuteDataSet(
			string connectionString,
			SqlGuid employeeID
		)
		{
			return new EmployeeSchedulingProfileCmd() {
				ConnectionString = connectionString,
				EmployeeID = employeeID
			}.ExecuteDataSet();
		}

		// Execute methods

		public virtual Collection<EmployeeSchedulingProfileRow> Execute()
		{
			// Builds one EmployeeSchedulingProfileRow per result row. The reader is closed before
			// the connection is released.
			Collection<EmployeeSchedulingProfileRow> c = new Collection<EmployeeSchedulingProfileRow>();
			SqlCommand cmd = new SqlCommand();
			SqlConnection connection = this.GetConnection();

			try
			{
				cmd.Connection = connection;
				cmd.Transaction = this.Transaction;

				cmd.CommandText = "[dbo].[proc_CCS_Accrual_SelecttblCCS_EmployeeSchedulingProfile]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter p;
				SqlParameter returnValueParam;

				returnValueParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnValueParam.Direction = ParameterDirection.ReturnValue;

				p = cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
				p.Direction = ParameterDirection.Input;
				if (_employeeIDSet || !this.EmployeeID.IsNull)
				{
					p.Value = this.EmployeeID;
				}

				if (connection.State != ConnectionState.Open)
					connection.Open();

				SqlDataReader rdr = cmd.ExecuteReader();

				try
				{
					while (rdr.Read())
					{
						EmployeeSchedulingProfileRow row = new EmployeeSchedulingProfileRow(rdr);
						c.Add(row);
					}
				}
				finally
				{
					if (!rdr.IsClosed)
					{
						rdr.Close();
						// Read after closing. SqlClient reports -1 here when only SELECT
						// statements ran.
						_recordsAffected = rdr.RecordsAffected;
					}
				}

				if (returnValueParam.Value != null && returnValueParam.Value != DBNull.Value)
					_returnValue = (int)returnValueParam.Value;
			}
			finally
			{
				if (_ownsConnection)
				{
					if (connection.State == ConnectionState.Open)
						connection.Close();
					connection.Dispose();
				}
				cmd.Dispose();
			}
			return c;
		}

		public static Collection<EmployeeSchedulingProfileRow> Execute(
			string connectionString,
			SqlGuid employeeID
		)
		{
			return new EmployeeSchedulingProfileCmd() {
				ConnectionString = connectionString,
				EmployeeID = employeeID
			}.Execute();
		}

		#endregion
	}
}
