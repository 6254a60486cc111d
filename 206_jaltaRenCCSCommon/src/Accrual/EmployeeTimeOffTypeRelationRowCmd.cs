/*
 * Runs one stored procedure that selects employee and time-off-type relation rows, filtered by two
 * optional GUID inputs. The result comes back in one of three shapes: a live SqlDataReader, a
 * filled DataSet, or a collection built row by row. Each instance method builds its own command
 * and connection from ConnectionString, so an instance can be reused by changing properties and
 * calling again. ReturnValue and RecordsAffected keep values from earlier calls until a later call
 * overwrites them. The static overloads create a new instance, set both inputs and run the
 * matching instance method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.CCS.Common.Accrual
{
	public class EmployeeTimeOffTypeRelationRowCmd
	{
		protected int _returnValue = new int();
		protected bool _employeeIDSet = false;
		protected bool _timeOffTypeIDSet = false;
		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays -1 until ExecuteDataSet or Execute records a count. ExecuteReader never changes
		/// it.
		/// </summary>
		protected int _recordsAffected = -1;
		protected SqlGuid _employeeID = SqlGuid.Null;
		protected SqlGuid _timeOffTypeID = SqlGuid.Null;

		public EmployeeTimeOffTypeRelationRowCmd()
		{}

		/// <param name="connectionString"></param>	
		public EmployeeTimeOffTypeRelationRowCmd(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString
		{
			get { return this._connectionString; }
			set { this._connectionString = value; }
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
		/// <summary>
		/// Returns an open reader; the caller owns both the reader and, through it, the connection.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader rdr = null;

			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_CCS_Accrual_SelecttblCCS_EmployeeTimeOffTypeRelation]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParameter.Direction = ParameterDirection.ReturnValue;
				SqlParameter prmEmployeeID = cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
				prmEmployeeID.Direction = ParameterDirection.Input;
				// A value is assigned when the property was set or is non-null. If the property
				// was never set and is null, Value stays null, and SqlClient then lets the
				// procedure use its parameter default. If it was set to SqlGuid.Null, a database
				// NULL is sent instead.
				if (this._employeeIDSet || !this.EmployeeID.IsNull) prmEmployeeID.Value = this.EmployeeID;
				SqlParameter prmTimeOffTypeID = cmd.Parameters.Add("@TimeOffTypeID", SqlDbType.UniqueIdentifier);
				prmTimeOffTypeID.Direction = ParameterDirection.Input;
				if (this._timeOffTypeIDSet || !this.TimeOffTypeID.IsNull) prmTimeOffTypeID.Value = this.TimeOffTypeID;
				cn.Open();
				// With CloseConnection, closing or disposing the returned reader also closes the
				// connection. That is why the finally block below leaves the connection alone
				// whenever a reader exists.
				rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				
				// The value is checked for null and DBNull before the cast. If neither check
				// passes, ReturnValue keeps its previous value.
				if ((returnParameter.Value != null) && (returnParameter.Value != DBNull.Value)) 
				{
					this._returnValue = (int)returnParameter.Value;
				}
			}
			finally
			{
				// The connection must stay open for a returned reader; without one it is disposed
				// here.
				if (rdr == null) cn.Dispose();
				cmd.Dispose();
			}
			return rdr;
		}
		/// <summary>
		/// Fills a new DataSet with every result set the procedure returns.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet ds = new DataSet();
			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_CCS_Accrual_SelecttblCCS_EmployeeTimeOffTypeRelation]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParameter.Direction = ParameterDirection.ReturnValue;
				SqlParameter prmEmployeeID = cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
				prmEmployeeID.Direction = ParameterDirection.Input;
				if (this._employeeIDSet || !this.EmployeeID.IsNull) prmEmployeeID.Value = this.EmployeeID;
				SqlParameter prmTimeOffTypeID = cmd.Parameters.Add("@TimeOffTypeID", SqlDbType.UniqueIdentifier);
				prmTimeOffTypeID.Direction = ParameterDirection.Input;
				if (this._timeOffTypeIDSet || !this.TimeOffTypeID.IsNull) prmTimeOffTypeID.Value = this.TimeOffTypeID;
				cn.Open();
				SqlDataAdapter sda = new SqlDataAdapter(cmd);
				sda.Fill(ds);
				
				// Counts the rows of the first table only. For example, 3 rows returned sets
				// RecordsAffected to 3, even when the procedure changed no rows.
				this._recordsAffected = ds.Tables[0].Rows.Count;
				if ((returnParameter.Value != null) && (returnParameter.Value != DBNull.Value)) 
				{
					this._returnValue = (int)returnParameter.Value;
				}
			}
			finally
			{
				// Fill leaves a connection that was already open still open, so it is closed and
				// disposed here on both success and failure.
				if (cn.State == ConnectionState.Open) cn.Close();
				cn.Dispose();
				cmd.Dispose();
			}
			return ds;
		}
		
		/// <summary>
		/// Builds one row object per record while the reader is positioned on that record, then
		/// adds it to the collection in reader order.
		/// </summary>
		public virtual EmployeeTimeOffTypeRelationRowCollection Execute()
		{
			EmployeeTimeOffTypeRelationRowCollection coll = new EmployeeTimeOffTypeRelationRowCollection();

			SqlCommand cmd = new SqlCommand();
			SqlConnection cn = new SqlConnection(ConnectionString);

			try
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_CCS_Accrual_SelecttblCCS_EmployeeTimeOffTypeRelation]";
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter returnParameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				returnParameter.Direction = ParameterDirection.ReturnValue;
				SqlParameter prmEmployeeID = cmd.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
				prmEmployeeID.Direction = ParameterDirection.Input;
				if (this._employeeIDSet || !this.EmployeeID.IsNull) prmEmployeeID.Value = this.EmployeeID;
				SqlParameter prmTimeOffTypeID = cmd.Parameters.Add("@TimeOffTypeID", SqlDbType.UniqueIdentifier);
				prmTimeOffTypeID.Direction = ParameterDirection.Input;
				if (this._timeOffTypeIDSet || !this.TimeOffTypeID.IsNull) prmTimeOffTypeID.Value = this.TimeOffTypeID;
				cn.Open();
				SqlDataReader rdr = cmd.ExecuteReader();
				try
				{
					while (rdr.Read())
					{
						EmployeeTimeOffTypeRelationRow row = new EmployeeTimeOffTypeRelationRow(rdr);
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
				if (cn.State == ConnectionState.Open) cn.Close();
				cn.Dispose();
				cmd.Dispose();
			}
			return coll;
		}
		
		/// <summary>
		/// All three static helpers always call both setters, so both flags are on. A SqlGuid.Null
		/// argument is therefore sent as an explicit NULL rather than left to the procedure
		/// default.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid employeeID, SqlGuid timeOffTypeID)
		{
			EmployeeTimeOffTypeRelationRowCmd cmdObj = new EmployeeTimeOffTypeRelationRowCmd();
			cmdObj.ConnectionString = connectionString;
			cmdObj.EmployeeID = employeeID;
			cmdObj.TimeOffTypeID = timeOffTypeID;
			return cmdObj.ExecuteReader();
		}
		
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid employeeID, SqlGuid timeOffTypeID)
		{
			EmployeeTimeOffTypeRelationRowCmd cmdObj = new EmployeeTimeOffTypeRelationRowCmd();
			cmdObj.ConnectionString = connectionString;
			cmdObj.EmployeeID = employeeID;
			cmdObj.TimeOffTypeID = timeOffTypeID;
			return cmdObj.ExecuteDataSet();
		}
		
		public static EmployeeTimeOffTypeRelationRowCollection Execute(string connectionString, SqlGuid employeeID, SqlGuid timeOffTypeID)
		{
			EmployeeTimeOffTypeRelationRowCmd cmdObj = new EmployeeTimeOffTypeRelationRowCmd();
			cmdObj.ConnectionString = connectionString;
			cmdObj.EmployeeID = employeeID;
			cmdObj.TimeOffTypeID = timeOffTypeID;
			return cmdObj.Execute();
		}
	}
}
