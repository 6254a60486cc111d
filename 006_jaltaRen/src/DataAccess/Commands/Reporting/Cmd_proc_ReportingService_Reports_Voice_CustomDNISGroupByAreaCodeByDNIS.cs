/*
 * Runs one SQL Server stored procedure, which takes up to thirteen optional inputs, and hands back
 * its results in one of four shapes: an open SqlDataReader, a new DataSet, a table in a caller's
 * DataSet, or a typed row collection. Callers set the PIn_ properties on an instance and then call
 * one execute method. Each execute method builds a fresh SqlCommand from those properties, so the
 * same instance can run again with changed inputs. Every instance execute method copies the
 * procedure's return code into ReturnValue when one comes back, and all but ExecuteReader also
 * update RecordsAffected. The static overloads build a throwaway instance, assign every input and
 * run the matching instance method.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Data;
using System.Data.SqlClient;

#endregion

namespace jaltaRen.DataAccess.Commands.Reporting {
	/// <summary>
	/// Every input is a pair of fields: a value and a Set flag. Each execute call overwrites
	/// ReturnValue and RecordsAffected, so read them after the call that produced them and before
	/// the next one.
	/// </summary>
	public class Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS
	{
		#region Default Ctor
		/// <summary>
		/// The parameterless constructor takes its connection string from
		/// ConnectionUtilty.GetConnectionString(). The static overloads also start here and then
		/// replace ConnectionString with their own argument.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS() : this(ConnectionUtilty.GetConnectionString()) { }
		#endregion
	
		#region Table Members
		
		/// <summary>
		/// The string is only used when an execute method creates its SqlConnection, so a null or
		/// empty value first fails at cn.Open().
		/// </summary>
		protected string _connectionString = string.Empty;
		protected int _returnValue = default(int);
		/// <summary>
		/// Holds -1 until ExecuteDataSet, FillDataSet or Execute writes a count. ExecuteReader
		/// never changes it.
		/// </summary>
		protected int _recordsAffected = -1;
		/// <summary>
		/// Each xxxSet flag turns true when the matching PIn_ setter runs, and no code here turns
		/// it back. Together with the value, it decides whether the parameter carries a value or is
		/// left out of the call.
		/// </summary>
		protected bool _fKDNISSet = false;
		/// <summary>
		/// Every value field starts as its SqlTypes Null, so an input nobody touched reads as SQL
		/// null through its getter.
		/// </summary>
		protected SqlGuid _fKDNIS = SqlGuid.Null;
		protected bool _startDateSet = false;
		protected SqlDateTime _startDate = SqlDateTime.Null;
		protected bool _endDateSet = false;
		protected SqlDateTime _endDate = SqlDateTime.Null;
		protected bool _fKHighTimeIntervalSet = false;
		protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
		protected bool _fKLowTimeIntervalSet = false;
		protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
		protected bool _includeDataForMonSet = false;
		protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
		protected bool _includeDataForTueSet = false;
		protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
		protected bool _includeDataForWedSet = false;
		protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
		protected bool _includeDataForThuSet = false;
		protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
		protected bool _includeDataForFriSet = false;
		protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
		protected bool _includeDataForSatSet = false;
		protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
		protected bool _includeDataForSunSet = false;
		protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
		protected bool _overMidnightSet = false;
		protected SqlBoolean _overMidnight = SqlBoolean.Null;
		
		#endregion
		
		#region Ctor
		public Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS(string connectionString)
		{
			ConnectionString = connectionString;
		}
		#endregion
		
		#region Properties
		
		/// <summary>
		/// Changing this between calls is allowed, because each execute method reads it only when
		/// it creates its connection.
		/// </summary>
		public string ConnectionString {
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		
		/// <summary>
		/// Holds the integer from the procedure's RETURN statement on the latest call. It starts at
		/// 0 and keeps its old value when the return parameter comes back without a value.
		/// </summary>
		public int ReturnValue {
			get { return _returnValue; }
		}
		
		/// <summary>
		/// After ExecuteDataSet or FillDataSet, this is a row count from one result table. After
		/// Execute, it is the reader's RecordsAffected, which ADO.NET reports as -1 when no rows
		/// were inserted, updated or deleted.
		/// </summary>
		public int RecordsAffected {
			get { return _recordsAffected; }
		}
		
		/// <summary>
		/// Assigning any value, including SqlGuid.Null, marks the input as set. An explicit null is
		/// then sent to the procedure as SQL NULL instead of being left out.
		/// </summary>
		public SqlGuid PIn_FKDNIS {
			get { return _fKDNIS; }
			set { _fKDNIS = value; _fKDNISSet = true; }
		}
		
		/// <summary>
		/// SqlDateTime already limits values to the SQL Server datetime range, so the conversion to
		/// SqlDbType.DateTime cannot go out of range.
		/// </summary>
		public SqlDateTime PIn_StartDate {
			get { return _startDate; }
			set { _startDate = value; _startDateSet = true; }
		}
		
		public SqlDateTime PIn_EndDate {
			get { return _endDate; }
			set { _endDate = value; _endDateSet = true; }
		}
		
		/// <summary>
		/// The high and low intervals pass through unchanged as Int parameters. No ordering between
		/// them is checked in this class.
		/// </summary>
		public SqlInt32 PIn_FKHighTimeInterval {
			get { return _fKHighTimeInterval; }
			set { _fKHighTimeInterval = value; _fKHighTimeIntervalSet = true; }
		}
		
		public SqlInt32 PIn_FKLowTimeInterval {
			get { return _fKLowTimeInterval; }
			set { _fKLowTimeInterval = value; _fKLowTimeIntervalSet = true; }
		}
		
		/// <summary>
		/// The seven day flags and PIn_OverMidnight follow the same set-or-non-null rule. They go
		/// out as SqlDbType.Bit, so SqlBoolean.True is sent as 1 and False as 0.
		/// </summary>
		public SqlBoolean PIn_IncludeDataForMon {
			get { return _includeDataForMon; }
			set { _includeDataForMon = value; _includeDataForMonSet = true; }
		}
		
		public SqlBoolean PIn_IncludeDataForTue {
			get { return _includeDataForTue; }
			set { _includeDataForTue = value; _includeDataForTueSet = true; }
		}
		
		public SqlBoolean PIn_IncludeDataForWed {
			get { return _includeDataForWed; }
			set { _includeDataForWed = value; _includeDataForWedSet = true; }
		}
		
		public SqlBoolean PIn_IncludeDataForThu {
			get { return _includeDataForThu; }
			set { _includeDataForThu = value; _includeDataForThuSet = true; }
		}
		
		public SqlBoolean PIn_IncludeDataForFri {
			get { return _includeDataForFri; }
			set { _includeDataForFri = value; _includeDataForFriSet = true; }
		}
		
		public SqlBoolean PIn_IncludeDataForSat {
			get { return _includeDataForSat; }
			set { _includeDataForSat = value; _includeDataForSatSet = true; }
		}
		
		public SqlBoolean PIn_IncludeDataForSun {
			get { return _includeDataForSun; }
			set { _includeDataForSun = value; _includeDataForSunSet = true; }
		}
		
		public SqlBoolean PIn_OverMidnight {
			get { return _overMidnight; }
			set { _overMidnight = value; _overMidnightSet = true; }
		}
		
		#endregion
		
		#region Execute Reader
		/// <summary>
		/// Returns a reader that is still open. Because of CommandBehavior.CloseConnection, closing
		/// or disposing the reader closes the connection as well, so the caller owns the reader and
		/// must close it. RecordsAffected is not updated on this path.
		/// </summary>
		public virtual SqlDataReader ExecuteReader()
		{
			SqlDataReader reader = null;
			// The connection is not in a using block because it has to stay open after this method
			// returns, for the reader to use.
			SqlConnection cn = new SqlConnection(ConnectionString);
			using (SqlCommand cmd = new SqlCommand())
			{
				cmd.Connection = cn;
				// Each of the four execute methods repeats the same procedure name and parameter
				// list, so a change to the procedure's signature must be made in all four.
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				// The return-value parameter receives the integer from the procedure's RETURN
				// statement. The code further down copies it into _returnValue.
				SqlParameter p_returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				p_returnValue.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter p_pFKDNIS = cmd.Parameters.Add("@FKDNIS", SqlDbType.UniqueIdentifier);
				p_pFKDNIS.Direction = ParameterDirection.Input;
				// Value is assigned when the property was set (SqlGuid.Null goes out as SQL NULL)
				// or when the field holds a non-null value. Otherwise Value stays null, SqlClient
				// leaves the parameter out, and the procedure's own default applies; if the
				// procedure has no default, the call fails. Example: setting only PIn_StartDate
				// and PIn_EndDate sends those two and leaves the other eleven out.
				if(_fKDNISSet || !PIn_FKDNIS.IsNull) {
					p_pFKDNIS.Value = PIn_FKDNIS;
				}
				
				SqlParameter p_pStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				p_pStartDate.Direction = ParameterDirection.Input;
				if(_startDateSet || !PIn_StartDate.IsNull) {
					p_pStartDate.Value = PIn_StartDate;
				}
				
				SqlParameter p_pEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				p_pEndDate.Direction = ParameterDirection.Input;
				if(_endDateSet || !PIn_EndDate.IsNull) {
					p_pEndDate.Value = PIn_EndDate;
				}
				
				SqlParameter p_pFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				p_pFKHighTimeInterval.Direction = ParameterDirection.Input;
				if(_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) {
					p_pFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}
				
				SqlParameter p_pFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				p_pFKLowTimeInterval.Direction = ParameterDirection.Input;
				if(_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) {
					p_pFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}
				
				SqlParameter p_pIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				p_pIncludeDataForMon.Direction = ParameterDirection.Input;
				if(_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) {
					p_pIncludeDataForMon.Value = PIn_IncludeDataForMon;
				}
				
				SqlParameter p_pIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				p_pIncludeDataForTue.Direction = ParameterDirection.Input;
				if(_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) {
					p_pIncludeDataForTue.Value = PIn_IncludeDataForTue;
				}
				
				SqlParameter p_pIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				p_pIncludeDataForWed.Direction = ParameterDirection.Input;
				if(_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) {
					p_pIncludeDataForWed.Value = PIn_IncludeDataForWed;
				}
				
				SqlParameter p_pIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				p_pIncludeDataForThu.Direction = ParameterDirection.Input;
				if(_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) {
					p_pIncludeDataForThu.Value = PIn_IncludeDataForThu;
				}
				
				SqlParameter p_pIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				p_pIncludeDataForFri.Direction = ParameterDirection.Input;
				if(_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) {
					p_pIncludeDataForFri.Value = PIn_IncludeDataForFri;
				}
				
				SqlParameter p_pIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				p_pIncludeDataForSat.Direction = ParameterDirection.Input;
				if(_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) {
					p_pIncludeDataForSat.Value = PIn_IncludeDataForSat;
				}
				
				SqlParameter p_pIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				p_pIncludeDataForSun.Direction = ParameterDirection.Input;
				if(_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) {
					p_pIncludeDataForSun.Value = PIn_IncludeDataForSun;
				}
				
				SqlParameter p_pOverMidnight = cmd.Parameters.Add("@OverMidnight", SqlDbType.Bit);
				p_pOverMidnight.Direction = ParameterDirection.Input;
				if(_overMidnightSet || !PIn_OverMidnight.IsNull) {
					p_pOverMidnight.Value = PIn_OverMidnight;
				}
				
				{
					// If Open or ExecuteReader throws, the connection is disposed here, because it
					// is not wrapped in a using block.
					try {
						cn.Open();
						// The reader now controls the connection's lifetime: closing the reader
						// also closes cn.
						reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
					} catch {
						cn.Dispose();
						throw;
					}
					
					// The update is skipped when the return parameter has no value, so ReturnValue
					// keeps whatever an earlier call left there.
					if(p_returnValue.Value != null && p_returnValue.Value != DBNull.Value) {
						_returnValue = (int) p_returnValue.Value;
					}
				}
			}
			return reader;
		}
		#endregion
		
		#region Execute DataSet
		/// <summary>
		/// Buffers every result set into a new DataSet, one table per result set, so the connection
		/// is closed and disposed before the method returns.
		/// </summary>
		public virtual DataSet ExecuteDataSet()
		{
			// Created outside the using blocks so that it outlives the command and connection that
			// fill it.
			DataSet dataSet = new DataSet();
			using (SqlCommand cmd = new SqlCommand())
			using (SqlConnection cn = new SqlConnection(ConnectionString))
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter p_returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				p_returnValue.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter p_pFKDNIS = cmd.Parameters.Add("@FKDNIS", SqlDbType.UniqueIdentifier);
				p_pFKDNIS.Direction = ParameterDirection.Input;
				if(_fKDNISSet || !PIn_FKDNIS.IsNull) {
					p_pFKDNIS.Value = PIn_FKDNIS;
				}
				
				SqlParameter p_pStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				p_pStartDate.Direction = ParameterDirection.Input;
				if(_startDateSet || !PIn_StartDate.IsNull) {
					p_pStartDate.Value = PIn_StartDate;
				}
				
				SqlParameter p_pEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				p_pEndDate.Direction = ParameterDirection.Input;
				if(_endDateSet || !PIn_EndDate.IsNull) {
					p_pEndDate.Value = PIn_EndDate;
				}
				
				SqlParameter p_pFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				p_pFKHighTimeInterval.Direction = ParameterDirection.Input;
				if(_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) {
					p_pFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}
				
				SqlParameter p_pFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				p_pFKLowTimeInterval.Direction = ParameterDirection.Input;
				if(_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) {
					p_pFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}
				
				SqlParameter p_pIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				p_pIncludeDataForMon.Direction = ParameterDirection.Input;
				if(_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) {
					p_pIncludeDataForMon.Value = PIn_IncludeDataForMon;
				}
				
				SqlParameter p_pIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				p_pIncludeDataForTue.Direction = ParameterDirection.Input;
				if(_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) {
					p_pIncludeDataForTue.Value = PIn_IncludeDataForTue;
				}
				
				SqlParameter p_pIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				p_pIncludeDataForWed.Direction = ParameterDirection.Input;
				if(_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) {
					p_pIncludeDataForWed.Value = PIn_IncludeDataForWed;
				}
				
				SqlParameter p_pIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				p_pIncludeDataForThu.Direction = ParameterDirection.Input;
				if(_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) {
					p_pIncludeDataForThu.Value = PIn_IncludeDataForThu;
				}
				
				SqlParameter p_pIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				p_pIncludeDataForFri.Direction = ParameterDirection.Input;
				if(_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) {
					p_pIncludeDataForFri.Value = PIn_IncludeDataForFri;
				}
				
				SqlParameter p_pIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				p_pIncludeDataForSat.Direction = ParameterDirection.Input;
				if(_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) {
					p_pIncludeDataForSat.Value = PIn_IncludeDataForSat;
				}
				
				SqlParameter p_pIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				p_pIncludeDataForSun.Direction = ParameterDirection.Input;
				if(_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) {
					p_pIncludeDataForSun.Value = PIn_IncludeDataForSun;
				}
				
				SqlParameter p_pOverMidnight = cmd.Parameters.Add("@OverMidnight", SqlDbType.Bit);
				p_pOverMidnight.Direction = ParameterDirection.Input;
				if(_overMidnightSet || !PIn_OverMidnight.IsNull) {
					p_pOverMidnight.Value = PIn_OverMidnight;
				}
				
				{
					// The connection is opened explicitly, so Fill finds it open and leaves it
					// open. The using block around cn closes it afterwards.
					cn.Open();
					using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd)) {
						dataAdapter.Fill(dataSet);	
					}
					
					// When the procedure returns no result set, the DataSet has no tables and this
					// indexer throws. When it returns several, only the first table counts: tables
					// of 12 and 3 rows give 12.
					_recordsAffected = dataSet.Tables[0].Rows.Count;
					
					if(p_returnValue.Value != null && p_returnValue.Value != DBNull.Value) {
						_returnValue = (int) p_returnValue.Value;
					}
				}
			}
			return dataSet;
		}
		#endregion
		
		#region Fill DataSet
		/// <summary>
		/// Loads the results into ds under tableName, the way DataAdapter.Fill does. The first
		/// result set goes to tableName, and any further ones go to tables named tableName1,
		/// tableName2 and so on. Both arguments are checked before any database work starts.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName)
		{
			if(ds == null) {
				throw new ArgumentNullException("ds is null");
			}
			// An empty name is rejected the same way as null, so the table lookup after Fill
			// always uses a real name.
			if(tableName == null || tableName.Length == 0) {
				throw new ArgumentNullException("tableName is null or not specified");
			}
			using (SqlCommand cmd = new SqlCommand())
			using (SqlConnection cn = new SqlConnection(ConnectionString))
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter p_returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				p_returnValue.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter p_pFKDNIS = cmd.Parameters.Add("@FKDNIS", SqlDbType.UniqueIdentifier);
				p_pFKDNIS.Direction = ParameterDirection.Input;
				if(_fKDNISSet || !PIn_FKDNIS.IsNull) {
					p_pFKDNIS.Value = PIn_FKDNIS;
				}
				
				SqlParameter p_pStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				p_pStartDate.Direction = ParameterDirection.Input;
				if(_startDateSet || !PIn_StartDate.IsNull) {
					p_pStartDate.Value = PIn_StartDate;
				}
				
				SqlParameter p_pEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				p_pEndDate.Direction = ParameterDirection.Input;
				if(_endDateSet || !PIn_EndDate.IsNull) {
					p_pEndDate.Value = PIn_EndDate;
				}
				
				SqlParameter p_pFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				p_pFKHighTimeInterval.Direction = ParameterDirection.Input;
				if(_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) {
					p_pFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}
				
				SqlParameter p_pFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				p_pFKLowTimeInterval.Direction = ParameterDirection.Input;
				if(_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) {
					p_pFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}
				
				SqlParameter p_pIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				p_pIncludeDataForMon.Direction = ParameterDirection.Input;
				if(_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) {
					p_pIncludeDataForMon.Value = PIn_IncludeDataForMon;
				}
				
				SqlParameter p_pIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				p_pIncludeDataForTue.Direction = ParameterDirection.Input;
				if(_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) {
					p_pIncludeDataForTue.Value = PIn_IncludeDataForTue;
				}
				
				SqlParameter p_pIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				p_pIncludeDataForWed.Direction = ParameterDirection.Input;
				if(_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) {
					p_pIncludeDataForWed.Value = PIn_IncludeDataForWed;
				}
				
				SqlParameter p_pIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				p_pIncludeDataForThu.Direction = ParameterDirection.Input;
				if(_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) {
					p_pIncludeDataForThu.Value = PIn_IncludeDataForThu;
				}
				
				SqlParameter p_pIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				p_pIncludeDataForFri.Direction = ParameterDirection.Input;
				if(_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) {
					p_pIncludeDataForFri.Value = PIn_IncludeDataForFri;
				}
				
				SqlParameter p_pIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				p_pIncludeDataForSat.Direction = ParameterDirection.Input;
				if(_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) {
					p_pIncludeDataForSat.Value = PIn_IncludeDataForSat;
				}
				
				SqlParameter p_pIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				p_pIncludeDataForSun.Direction = ParameterDirection.Input;
				if(_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) {
					p_pIncludeDataForSun.Value = PIn_IncludeDataForSun;
				}
				
				SqlParameter p_pOverMidnight = cmd.Parameters.Add("@OverMidnight", SqlDbType.Bit);
				p_pOverMidnight.Direction = ParameterDirection.Input;
				if(_overMidnightSet || !PIn_OverMidnight.IsNull) {
					p_pOverMidnight.Value = PIn_OverMidnight;
				}
				
				{
					cn.Open();
					using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd)) {
						// If ds already holds a table of this name without a primary key, Fill
						// appends to it. The rows already there are then included in the count
						// below: 5 existing rows plus 7 new ones give 12.
						dataAdapter.Fill(ds, tableName);		
					}
					
					// This counts the rows of the table named tableName, which holds the first
					// result set. Other tables already in ds are not counted.
					_recordsAffected = ds.Tables[tableName].Rows.Count;
					
					if(p_returnValue.Value != null && p_returnValue.Value != DBNull.Value) {
						_returnValue = (int) p_returnValue.Value;
					}
				}
			}
		}
		#endregion
		
		#region Execute List<>
		/// <summary>
		/// Reads the first result set record by record and builds one typed row for each. An empty
		/// result gives an empty collection, not null.
		/// </summary>
		public virtual Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNISRowCollection Execute()
		{
			// The collection is created before connecting. If opening or reading throws, no partly
			// filled collection is returned.
			Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNISRowCollection list = new Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNISRowCollection();
			using (SqlCommand cmd = new SqlCommand())
			using (SqlConnection cn = new SqlConnection(ConnectionString))
			{
				cmd.Connection = cn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter p_returnValue = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				p_returnValue.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter p_pFKDNIS = cmd.Parameters.Add("@FKDNIS", SqlDbType.UniqueIdentifier);
				p_pFKDNIS.Direction = ParameterDirection.Input;
				if(_fKDNISSet || !PIn_FKDNIS.IsNull) {
					p_pFKDNIS.Value = PIn_FKDNIS;
				}
				
				SqlParameter p_pStartDate = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
				p_pStartDate.Direction = ParameterDirection.Input;
				if(_startDateSet || !PIn_StartDate.IsNull) {
					p_pStartDate.Value = PIn_StartDate;
				}
				
				SqlParameter p_pEndDate = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
				p_pEndDate.Direction = ParameterDirection.Input;
				if(_endDateSet || !PIn_EndDate.IsNull) {
					p_pEndDate.Value = PIn_EndDate;
				}
				
				SqlParameter p_pFKHighTimeInterval = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
				p_pFKHighTimeInterval.Direction = ParameterDirection.Input;
				if(_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull) {
					p_pFKHighTimeInterval.Value = PIn_FKHighTimeInterval;
				}
				
				SqlParameter p_pFKLowTimeInterval = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
				p_pFKLowTimeInterval.Direction = ParameterDirection.Input;
				if(_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull) {
					p_pFKLowTimeInterval.Value = PIn_FKLowTimeInterval;
				}
				
				SqlParameter p_pIncludeDataForMon = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
				p_pIncludeDataForMon.Direction = ParameterDirection.Input;
				if(_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull) {
					p_pIncludeDataForMon.Value = PIn_IncludeDataForMon;
				}
				
				SqlParameter p_pIncludeDataForTue = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
				p_pIncludeDataForTue.Direction = ParameterDirection.Input;
				if(_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull) {
					p_pIncludeDataForTue.Value = PIn_IncludeDataForTue;
				}
				
				SqlParameter p_pIncludeDataForWed = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
				p_pIncludeDataForWed.Direction = ParameterDirection.Input;
				if(_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull) {
					p_pIncludeDataForWed.Value = PIn_IncludeDataForWed;
				}
				
				SqlParameter p_pIncludeDataForThu = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
				p_pIncludeDataForThu.Direction = ParameterDirection.Input;
				if(_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull) {
					p_pIncludeDataForThu.Value = PIn_IncludeDataForThu;
				}
				
				SqlParameter p_pIncludeDataForFri = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
				p_pIncludeDataForFri.Direction = ParameterDirection.Input;
				if(_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull) {
					p_pIncludeDataForFri.Value = PIn_IncludeDataForFri;
				}
				
				SqlParameter p_pIncludeDataForSat = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
				p_pIncludeDataForSat.Direction = ParameterDirection.Input;
				if(_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull) {
					p_pIncludeDataForSat.Value = PIn_IncludeDataForSat;
				}
				
				SqlParameter p_pIncludeDataForSun = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
				p_pIncludeDataForSun.Direction = ParameterDirection.Input;
				if(_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull) {
					p_pIncludeDataForSun.Value = PIn_IncludeDataForSun;
				}
				
				SqlParameter p_pOverMidnight = cmd.Parameters.Add("@OverMidnight", SqlDbType.Bit);
				p_pOverMidnight.Direction = ParameterDirection.Input;
				if(_overMidnightSet || !PIn_OverMidnight.IsNull) {
					p_pOverMidnight.Value = PIn_OverMidnight;
				}
				
				{
					cn.Open();
					// This call uses the default CommandBehavior, so the reader does not own the
					// connection; the using on cn closes the connection instead.
					using (SqlDataReader reader = cmd.ExecuteReader()) {
						while(reader.Read()) {
							Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNISRow row = new Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNISRow(reader);
							list.Add(row);
						}
						// The reader is normally still open after the loop, so this branch runs.
						// RecordsAffected only holds its final count once the reader is closed,
						// which is why Close comes first. If the reader was already closed,
						// _recordsAffected keeps its previous value.
						if(!reader.IsClosed) {
							reader.Close();
							_recordsAffected = reader.RecordsAffected;
						}
					}
					
					// This runs after the reader is closed, which is when SqlClient fills in
					// return and output parameters.
					if(p_returnValue.Value != null && p_returnValue.Value != DBNull.Value) {
						_returnValue = (int) p_returnValue.Value;
					}
				}
			}
			return list;
		}
		#endregion
		
		#region ExecuteReader(static)
		/// <summary>
		/// Convenience form of ExecuteReader. It creates a temporary instance, assigns all thirteen
		/// inputs through their setters and returns that instance's reader. The caller still has to
		/// close the reader to release the connection.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDNIS, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlBoolean overMidnight)
		{
			// Going through the setters marks every input as set. Null arguments are therefore
			// sent as SQL NULL, never left to the procedure's defaults. The temporary instance's
			// ReturnValue cannot be reached once this returns.
			return new Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS() {
				ConnectionString = connectionString, PIn_FKDNIS = fKDNIS, PIn_StartDate = startDate, PIn_EndDate = endDate, PIn_FKHighTimeInterval = fKHighTimeInterval, PIn_FKLowTimeInterval = fKLowTimeInterval, PIn_IncludeDataForMon = includeDataForMon, PIn_IncludeDataForTue = includeDataForTue, PIn_IncludeDataForWed = includeDataForWed, PIn_IncludeDataForThu = includeDataForThu, PIn_IncludeDataForFri = includeDataForFri, PIn_IncludeDataForSat = includeDataForSat, PIn_IncludeDataForSun = includeDataForSun, PIn_OverMidnight = overMidnight
			}.ExecuteReader();
		}
		#endregion

		#region ExecuteDataSet(static)
		/// <summary>
		/// Works like the static ExecuteReader but returns ExecuteDataSet's result. As there, every
		/// input is sent, so the procedure's parameter defaults never take effect on this path.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDNIS, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlBoolean overMidnight)
		{
			return new Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS() {
				ConnectionString = connectionString, PIn_FKDNIS = fKDNIS, PIn_StartDate = startDate, PIn_EndDate = endDate, PIn_FKHighTimeInterval = fKHighTimeInterval, PIn_FKLowTimeInterval = fKLowTimeInterval, PIn_IncludeDataForMon = includeDataForMon, PIn_IncludeDataForTue = includeDataForTue, PIn_IncludeDataForWed = includeDataForWed, PIn_IncludeDataForThu = includeDataForThu, PIn_IncludeDataForFri = includeDataForFri, PIn_IncludeDataForSat = includeDataForSat, PIn_IncludeDataForSun = includeDataForSun, PIn_OverMidnight = overMidnight
			}.ExecuteDataSet();
		}
		#endregion
		
		#region Execute List<>(static)
		/// <summary>
		/// Works like the other static overloads but returns the typed row collection. The return
		/// code and RecordsAffected are lost with the temporary instance, so callers that need them
		/// must use an instance and read its properties after Execute.
		/// </summary>
		public static Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNISRowCollection Execute(string connectionString, SqlGuid fKDNIS, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlBoolean overMidnight)
		{
			return new Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS() {
				ConnectionString = connectionString, PIn_FKDNIS = fKDNIS, PIn_StartDate = startDate, PIn_EndDate = endDate, PIn_FKHighTimeInterval = fKHighTimeInterval, PIn_FKLowTimeInterval = fKLowTimeInterval, PIn_IncludeDataForMon = includeDataForMon, PIn_IncludeDataForTue = includeDataForTue, PIn_IncludeDataForWed = includeDataForWed, PIn_IncludeDataForThu = includeDataForThu, PIn_IncludeDataForFri = includeDataForFri, PIn_IncludeDataForSat = includeDataForSat, PIn_IncludeDataForSun = includeDataForSun, PIn_OverMidnight = overMidnight
			}.Execute();
		}
		#endregion
	}
}
