/*
 * Runs one stored procedure that takes an agent group GUID, a start date and an end date, and
 * returns its results in one of three forms: a live data reader, a DataSet, or a collection of row
 * objects that each hold an integer key and a text description. Input values are stored on the
 * command instance through the PIn_ properties, so they must be set before an execute method is
 * called. Each instance method builds a new command and connection, adds the return-value
 * parameter and the three inputs, and runs the procedure. It then stores the return value and a
 * row count for ReturnValue and RecordsAffected to report. Each static helper creates an instance,
 * copies its arguments in and calls the matching instance method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.DataAccess.Commands.Reporting;
using jaltaRen.DataAccess.Commands;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	/// <summary>
	/// One result row. Both fields start as SQL null and stay null when the matching column is DB
	/// null, so a caller can tell a missing value from zero or an empty string.
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroupRow
	{

		protected SqlInt32 _pkey = SqlInt32.Null;
		protected SqlString _stateDescription = SqlString.Null;

		public Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroupRow()
		{
		}

		/// <summary>
		/// Reads whichever record the reader is positioned on, so Read must already have returned
		/// true; Execute does this for each row.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroupRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader leaves both fields null instead of throwing.
			if (reader != null && !reader.IsClosed)
			{
				// Columns are read by position: column 0 must be an int and column 1 a string, or
				// the typed getters throw.
				if (!reader.IsDBNull(0)) _pkey = reader.GetInt32(0);
				if (!reader.IsDBNull(1)) _stateDescription = reader.GetString(1);
			}
		}

		public SqlInt32 Pkey
		{
			get
			{
				return _pkey;
			}
			set
			{
				_pkey = value;
			}
		}

		public SqlString StateDescription
		{
			get
			{
				return _stateDescription;
			}
			set
			{
				_stateDescription = value;
			}
		}
	}

	public class Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroup
	{
		protected int _returnValue;
		/// <summary>
		/// These flags record that a setter ran, even if it was given a null value; the execute
		/// methods use them to decide whether to send an explicit SQL NULL.
		/// </summary>
		protected bool _fKAgentGroupSet = false;
		protected bool _startDateSet = false;
		protected bool _endDateSet = false;

		/// <summary>
		/// The parameterless constructor takes its connection string from
		/// ConnectionUtilty.GetConnectionString.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroup() : this(ConnectionUtilty.GetConnectionString())
		{
		}

		protected string _connectionString = string.Empty;
		/// <summary>
		/// Stays -1 until an execute method has run far enough to set a count.
		/// </summary>
		protected int _recordsAffected = -1;
		protected SqlGuid _fKAgentGroup = SqlGuid.Null;
		protected SqlDateTime _startDate = SqlDateTime.Null;
		protected SqlDateTime _endDate = SqlDateTime.Null;

		public Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroup(string connectionString)
		{
			ConnectionString = connectionString;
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

		/// <summary>
		/// Keeps its previous value, initially 0, whenever a run yields no return value.
		/// </summary>
		public int ReturnValue
		{
			get
			{
				return _returnValue;
			}
		}

		public int RecordsAffected
		{
			get
			{
				return _recordsAffected;
			}
		}

		public SqlGuid PIn_FKAgentGroup
		{
			get
			{
				return _fKAgentGroup;
			}
			set
			{
				// Setting SqlGuid.Null here still marks the parameter as set, so SQL NULL is then
				// passed to the procedure explicitly.
				_fKAgentGroup = value;
				_fKAgentGroupSet = true;
			}
		}

		public SqlDateTime PIn_StartDate
		{
			get
			{
				return _startDate;
			}
			set
			{
				_startDate = value;
				_startDateSet = true;
			}
		}

		public SqlDateTime PIn_EndDate
		{
			get
			{
				return _endDate;
			}
			set
			{
				_endDate = value;
				_endDateSet = true;
			}
		}

		/// <summary>
		/// Only the command is disposed by the using block. On success the connection stays open
		/// inside the returned reader.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader reader = null;
			using (SqlCommand cmd = new SqlCommand())
			{
				SqlConnection cn = new SqlConnection(this.ConnectionString);
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrireraAgentGroup]";
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter retParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				retParam.Direction = ParameterDirection.ReturnValue;

				SqlParameter el_paramMyParameter = cmd.Parameters.Add("@FKAgentGroup", SqlDbType.UniqueIdentifier);
				el_paramMyParameter.Direction = ParameterDirection.Input;
				// If the property was never set, the flag is false and the value is Null, so no
				// value is assigned; the procedure's own declared default then decides what
				// happens. If it was set, even to Null, that value is sent.
				if (_fKAgentGroupSet || (!this.PIn_FKAgentGroup.IsNull)) el_paramMyParameter.Value = this.PIn_FKAgentGroup;
				
				SqlParameter el_paramMyParameter2 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				el_paramMyParameter2.Direction = ParameterDirection.Input;
				if (_startDateSet || (!this.PIn_StartDate.IsNull)) el_paramMyParameter2.Value = this.PIn_StartDate;
				
				SqlParameter el_paramMyParameter3 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				el_paramMyParameter3.Direction = ParameterDirection.Input;
				if (_endDateSet || (!this.PIn_EndDate.IsNull)) el_paramMyParameter3.Value = this.PIn_EndDate;

				try
				{
					cn.Open();
					// CloseConnection is what keeps the connection from leaking: once the reader is
					// returned the connection is not disposed here, so the caller must close or
					// dispose the returned reader to release it.
					reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);  // Note: Connection closes when the reader is closed.
				}
				catch
				{
					// If opening or executing fails, no reader exists to close the connection, so
					// it is disposed here before the error is rethrown.
					cn.Dispose();
					throw;
				}
           
				// ADO.NET fills the return value only once the reader is closed, so while the
				// returned reader is still open this check usually finds no value and _returnValue
				// keeps its earlier value.
				if (retParam.Value != DBNull.Value && retParam.Value != null) _returnValue = (int)(retParam.Value);
			}

			return reader;
		}

		/// <summary>
		/// Loads every result set of the procedure into a new DataSet, with the connection opened
		/// and closed inside this call.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			DataSet returnDS = new DataSet();

			using (SqlCommand cmd = new SqlCommand())
			{
				SqlConnection cn = new SqlConnection(this.ConnectionString);
				try
				{
					cmd.Connection = cn;
					cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrireraAgentGroup]";
					cmd.CommandType = CommandType.StoredProcedure;

					SqlParameter retParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
					retParam.Direction = ParameterDirection.ReturnValue;

					SqlParameter el_paramMyParameter = cmd.Parameters.Add("@FKAgentGroup", SqlDbType.UniqueIdentifier);
					el_paramMyParameter.Direction = ParameterDirection.Input;
					if (_fKAgentGroupSet || (!this.PIn_FKAgentGroup.IsNull)) el_paramMyParameter.Value = this.PIn_FKAgentGroup;
					
					SqlParameter el_paramMyParameter2 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
					el_paramMyParameter2.Direction = ParameterDirection.Input;
					if (_startDateSet || (!this.PIn_StartDate.IsNull)) el_paramMyParameter2.Value = this.PIn_StartDate;
					
					SqlParameter el_paramMyParameter3 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
					el_paramMyParameter3.Direction = ParameterDirection.Input;
					if (_endDateSet || (!this.PIn_EndDate.IsNull)) el_paramMyParameter3.Value = this.PIn_EndDate;

					cn.Open();
					SqlDataAdapter SqlDataAdapter1 = new SqlDataAdapter(cmd);
					SqlDataAdapter1.Fill(returnDS);

					// Only the first table is counted. Results of 5 rows and then 3 give 5, and a
					// procedure that returns no result set leaves no table, so this index throws.
					_recordsAffected = returnDS.Tables[0].Rows.Count;

					// Fill has already closed its reader, so the return value is available here.
					if (retParam.Value != DBNull.Value && retParam.Value != null) _returnValue = (int)(retParam.Value);
				}
				finally
				{
					// Close runs only if the connection is still open, but Dispose runs in every
					// case, including after a failed Open.
					if (cn.State == ConnectionState.Open) cn.Close();
					cn.Dispose();
				}
			}

			return returnDS;
		}

		/// <summary>
		/// Adds the procedure's rows to a DataSet the caller owns, under the given table name. An
		/// empty name is rejected the same way as a null one.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			if (ds == null) throw new ArgumentNullException("ds is null");
			if (tableName == null || tableName.Length == 0) throw new ArgumentNullException("tableName is null or not specified");

			using (SqlCommand cmd = new SqlCommand())
			{
				SqlConnection cn = new SqlConnection(this.ConnectionString);
				try
				{
					cmd.Connection = cn;
					cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrireraAgentGroup]";
					cmd.CommandType = CommandType.StoredProcedure;

					SqlParameter retParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
					retParam.Direction = ParameterDirection.ReturnValue;

					SqlParameter el_paramMyParameter = cmd.Parameters.Add("@FKAgentGroup", SqlDbType.UniqueIdentifier);
					el_paramMyParameter.Direction = ParameterDirection.Input;
					if (_fKAgentGroupSet || (!this.PIn_FKAgentGroup.IsNull)) el_paramMyParameter.Value = this.PIn_FKAgentGroup;
					
					SqlParameter el_paramMyParameter2 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
					el_paramMyParameter2.Direction = ParameterDirection.Input;
					if (_startDateSet || (!this.PIn_StartDate.IsNull)) el_paramMyParameter2.Value = this.PIn_StartDate;
					
					SqlParameter el_paramMyParameter3 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
					el_paramMyParameter3.Direction = ParameterDirection.Input;
					if (_endDateSet || (!this.PIn_EndDate.IsNull)) el_paramMyParameter3.Value = this.PIn_EndDate;

					cn.Open();
					SqlDataAdapter SqlDataAdapter1 = new SqlDataAdapter(cmd);
					// Rows are appended to an existing table of this name. With no primary key to
					// merge on, a table that held 4 rows plus 6 returned rows gives a count of 10
					// below.
					SqlDataAdapter1.Fill(ds, tableName);

					// This counts rows in the table named tableName, even if the caller's data set
					// already holds other tables.
					_recordsAffected = ds.Tables[tableName].Rows.Count;

					// The adapter's reader is closed by now, so the return value can be read.
					if (retParam.Value != DBNull.Value && retParam.Value != null) _returnValue = (int)(retParam.Value);
				}
				finally
				{
					if (cn.State == ConnectionState.Open) cn.Close();
					cn.Dispose();
				}
			}
		}

		/// <summary>
		/// Reads the rows one at a time into a new collection, and closes the reader and the
		/// connection before returning.
		/// </summary>
		public virtual Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroupRowCollection Execute()
		{
			Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroupRowCollection collection = new Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroupRowCollection();
			using (SqlCommand cmd = new SqlCommand())
			{
				SqlConnection cn = new SqlConnection(this.ConnectionString);
				try
				{
					cmd.Connection = cn;
					cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBrireraAgentGroup]";
					cmd.CommandType = CommandType.StoredProcedure;

					SqlParameter retParam = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
					retParam.Direction = ParameterDirection.ReturnValue;

					SqlParameter el_paramMyParameter = cmd.Parameters.Add("@FKAgentGroup", SqlDbType.UniqueIdentifier);
					el_paramMyParameter.Direction = ParameterDirection.Input;
					if (_fKAgentGroupSet || (!this.PIn_FKAgentGroup.IsNull)) el_paramMyParameter.Value = this.PIn_FKAgentGroup;
					
					SqlParameter el_paramMyParameter2 = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
					el_paramMyParameter2.Direction = ParameterDirection.Input;
					if (_startDateSet || (!this.PIn_StartDate.IsNull)) el_paramMyParameter2.Value = this.PIn_StartDate;
					
					SqlParameter el_paramMyParameter3 = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
					el_paramMyParameter3.Direction = ParameterDirection.Input;
					if (_endDateSet || (!this.PIn_EndDate.IsNull)) el_paramMyParameter3.Value = this.PIn_EndDate;

					cn.Open();
					
					// No CloseConnection behavior is requested here, because the outer finally
					// closes the connection itself.
					SqlDataReader reader = cmd.ExecuteReader( );

					try
					{
						while (reader.Read())
						{
							Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroupRow row = new Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroupRow(reader);
							collection.Add(row);
						}
					}
					finally
					{
						if (!reader.IsClosed)
						{
							reader.Close();
							// RecordsAffected is read after Close. It counts rows changed by
							// insert, update or delete statements, not rows read, and is -1 when
							// none ran, so unlike the DataSet methods it is not the size of the
							// collection.
							_recordsAffected = reader.RecordsAffected;
						}
					}

					// The reader is closed by now, so the return value is available.
					if (retParam.Value != DBNull.Value && retParam.Value != null) _returnValue = (int)(retParam.Value);
				}
				finally
				{
					if (cn.State == ConnectionState.Open) cn.Close();
					cn.Dispose();
				}
			}

			return collection;
		}

/// <summary>
/// The default constructor reads the configured connection string, which the next line replaces.
/// Every property is then assigned, so all three parameters are sent, including any null ones.
/// </summary>
public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKAgentGroup, SqlDateTime startDate, SqlDateTime endDate)
{
	Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroup command = new Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroup();
		command.ConnectionString = connectionString;
		command.PIn_FKAgentGroup = fKAgentGroup;
		command.PIn_StartDate = startDate;
		command.PIn_EndDate = endDate;
		return command.ExecuteReader();
}

/// <summary>
/// Works like the static ExecuteReader. Every input is sent, and the DataSet is complete with its
/// connection closed when it is returned.
/// </summary>
public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKAgentGroup, SqlDateTime startDate, SqlDateTime endDate)
{
	Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroup command = new Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroup();
		command.ConnectionString = connectionString;
		command.PIn_FKAgentGroup = fKAgentGroup;
		command.PIn_StartDate = startDate;
		command.PIn_EndDate = endDate;
		return command.ExecuteDataSet();
}

/// <summary>
/// Works the same way, but returns the filled row collection, so the caller has nothing to close.
/// </summary>
public static Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroupRowCollection Execute(string connectionString, SqlGuid fKAgentGroup, SqlDateTime startDate, SqlDateTime endDate)
{
	Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroup command = new Cmd_proc_ReportingService_Reports_Voice_CustomBrireraAgentGroup();
		command.ConnectionString = connectionString;
		command.PIn_FKAgentGroup = fKAgentGroup;
		command.PIn_StartDate = startDate;
		command.PIn_EndDate = endDate;
		return command.Execute();
}
	}
}
