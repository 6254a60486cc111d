/*
 * Runs the stored procedure [dbo].[proc_ReportingService_Reports_Voice_CustomBenefitAndProvider]
 * with thirteen input parameters. It hands back the results in one of four forms: a live reader, a
 * new DataSet, rows added to a caller's DataSet, or a typed row collection. Callers set the PIn_
 * properties first and then call one of the instance execute methods. Each method builds a fresh
 * command from the current property values, so one instance can run again after values change.
 * Every setter also raises a matching Set flag, which decides whether a Null value is sent or left
 * out. The static overloads do the whole sequence in one call on a new instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.Framework.Common;      
namespace jaltaRen.DataAccess.Commands.Reporting {
/// <summary>
/// Holds the parameter values and the captured results between calls. All of this state is per
/// instance; the static helpers build a throwaway instance for each call.
/// </summary>
public class Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProvider {
/// <summary>
/// Takes its connection string from ConnectionUtilty.GetConnectionString through the string
/// constructor. The static helpers use this constructor and then replace the string through their
/// ConnectionString initializer.
/// </summary>
public Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProvider():this(ConnectionUtilty.GetConnectionString()) {}
protected string _connectionString = string.Empty;
/// <summary>
/// Starts at 0 and is overwritten only when a run gets a non-null return value back, so otherwise
/// it keeps whatever an earlier run stored.
/// </summary>
protected int _returnValue;
/// <summary>
/// -1 means no count has been captured yet. ExecuteReader never changes it, and Execute changes it
/// only when the reader was still open as its finally block ran.
/// </summary>
protected int _recordsAffected = -1;
/// <summary>
/// Every parameter field starts as its type's Null. Together with its Set flag below, this tells a
/// value that was never given apart from one set to Null on purpose.
/// </summary>
protected SqlGuid _fKBenQueue = SqlGuid.Null;
protected SqlGuid _fKProvQueue = SqlGuid.Null;
protected SqlDateTime _startDate = SqlDateTime.Null;
protected SqlDateTime _endDate = SqlDateTime.Null;
protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
/// <summary>
/// Each flag is raised by the matching setter and never lowered again. Once a property has been
/// assigned, even with a Null, every later run of this instance gives that parameter a value.
/// </summary>
protected bool _fKBenQueueSet;
protected bool _fKProvQueueSet;
protected bool _startDateSet;
protected bool _endDateSet;
protected bool _fKHighTimeIntervalSet;
protected bool _fKLowTimeIntervalSet;
protected bool _includeDataForMonSet;
protected bool _includeDataForTueSet;
protected bool _includeDataForWedSet;
protected bool _includeDataForThuSet;
protected bool _includeDataForFriSet;
protected bool _includeDataForSatSet;
protected bool _includeDataForSunSet;
/// <summary>
/// Only stores the string; no connection is built or opened here, so a bad string shows up only
/// when an execute method opens the connection.
/// </summary>
public Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProvider(string connectionString) {
ConnectionString = connectionString;
}
/// <summary>
/// Read at the start of each execute method when the SqlConnection is created, so changing it
/// between runs affects only the next run.
/// </summary>
public string ConnectionString {
get { return _connectionString; }
set { _connectionString = value; }
}
/// <summary>
/// The procedure's return code as last captured by an execute method, or 0 if none was ever
/// captured.
/// </summary>
public int ReturnValue {
get { return _returnValue; }
}
/// <summary>
/// Row count stored by the last ExecuteDataSet, FillDataSet or Execute. Each of them measures it
/// differently, as noted in those methods.
/// </summary>
public int RecordsAffected {
get { return _recordsAffected; }
}
/// <summary>
/// Every PIn_ setter stores the value and raises its Set flag. Every getter returns the stored
/// value, which is the type's Null until it is set.
/// </summary>
public SqlGuid PIn_FKBenQueue {
get { return _fKBenQueue; }
set { 
_fKBenQueue = value;
_fKBenQueueSet = true;
}
}
public SqlGuid PIn_FKProvQueue {
get { return _fKProvQueue; }
set { 
_fKProvQueue = value;
_fKProvQueueSet = true;
}
}
/// <summary>
/// The SqlDateTime type limits this value to the SQL Server datetime range, so an out-of-range date
/// fails when the SqlDateTime is built, before this setter runs.
/// </summary>
public SqlDateTime PIn_StartDate {
get { return _startDate; }
set { 
_startDate = value;
_startDateSet = true;
}
}
public SqlDateTime PIn_EndDate {
get { return _endDate; }
set { 
_endDate = value;
_endDateSet = true;
}
}
public SqlInt32 PIn_FKHighTimeInterval {
get { return _fKHighTimeInterval; }
set { 
_fKHighTimeInterval = value;
_fKHighTimeIntervalSet = true;
}
}
public SqlInt32 PIn_FKLowTimeInterval {
get { return _fKLowTimeInterval; }
set { 
_fKLowTimeInterval = value;
_fKLowTimeIntervalSet = true;
}
}
/// <summary>
/// The seven day flags map one-to-one onto the procedure's seven Bit parameters. Each is sent on
/// its own, and this class puts no rule on how many of them are true.
/// </summary>
public SqlBoolean PIn_IncludeDataForMon {
get { return _includeDataForMon; }
set { 
_includeDataForMon = value;
_includeDataForMonSet = true;
}
}
public SqlBoolean PIn_IncludeDataForTue {
get { return _includeDataForTue; }
set { 
_includeDataForTue = value;
_includeDataForTueSet = true;
}
}
public SqlBoolean PIn_IncludeDataForWed {
get { return _includeDataForWed; }
set { 
_includeDataForWed = value;
_includeDataForWedSet = true;
}
}
public SqlBoolean PIn_IncludeDataForThu {
get { return _includeDataForThu; }
set { 
_includeDataForThu = value;
_includeDataForThuSet = true;
}
}
public SqlBoolean PIn_IncludeDataForFri {
get { return _includeDataForFri; }
set { 
_includeDataForFri = value;
_includeDataForFriSet = true;
}
}
public SqlBoolean PIn_IncludeDataForSat {
get { return _includeDataForSat; }
set { 
_includeDataForSat = value;
_includeDataForSatSet = true;
}
}
public SqlBoolean PIn_IncludeDataForSun {
get { return _includeDataForSun; }
set { 
_includeDataForSun = value;
_includeDataForSunSet = true;
}
}
/// <summary>
/// Returns an open SqlDataReader over the procedure's results. The caller must close or dispose it,
/// and closing it also closes the connection.
/// </summary>
public virtual SqlDataReader ExecuteReader() {
SqlDataReader returnReader = null;
SqlCommand cmdSqlCommand = new SqlCommand();
// On success this connection is not disposed here. CommandBehavior.CloseConnection hands it to the reader,
// and disposing it in this method would break the reader before the caller reads it.
SqlConnection conSqlConnection = new SqlConnection(ConnectionString);
try {
cmdSqlCommand.Connection = conSqlConnection;
// The brackets keep the schema and procedure name as quoted identifiers.
// CommandType.StoredProcedure makes SqlClient call the procedure by name with the parameters
// below, instead of running the text as a batch.
cmdSqlCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBenefitAndProvider]";
cmdSqlCommand.CommandType = CommandType.StoredProcedure;
// This parameter's ReturnValue direction is what makes SqlClient deliver the procedure's RETURN
// code into it.
SqlParameter paramReturnValue = cmdSqlCommand.Parameters.Add("@RETURN_VALUE",SqlDbType.Int);
paramReturnValue.Direction = ParameterDirection.ReturnValue;
SqlParameter paramFKBenQueue = cmdSqlCommand.Parameters.Add("@FKBenQueue",SqlDbType.UniqueIdentifier);
paramFKBenQueue.Direction = ParameterDirection.Input;
// The value is assigned when the property was ever set or holds a non-null value, and the same
// rule repeats for every input below. Example: never set, the field stays SqlGuid.Null, so Value
// is left unassigned and no value for @FKBenQueue is sent. Set explicitly to SqlGuid.Null, the
// flag is true, so a SQL NULL is sent. The !IsNull half matters only when a subclass writes the
// protected field directly.
if ((_fKBenQueueSet || !PIn_FKBenQueue.IsNull)) { paramFKBenQueue.Value = PIn_FKBenQueue;}
SqlParameter paramFKProvQueue = cmdSqlCommand.Parameters.Add("@FKProvQueue",SqlDbType.UniqueIdentifier);
paramFKProvQueue.Direction = ParameterDirection.Input;
if ((_fKProvQueueSet || !PIn_FKProvQueue.IsNull)) { paramFKProvQueue.Value = PIn_FKProvQueue;}
SqlParameter paramStartDate = cmdSqlCommand.Parameters.Add("@StartDate",SqlDbType.DateTime);
paramStartDate.Direction = ParameterDirection.Input;
if ((_startDateSet || !PIn_StartDate.IsNull)) { paramStartDate.Value = PIn_StartDate;}
SqlParameter paramEndDate = cmdSqlCommand.Parameters.Add("@EndDate",SqlDbType.DateTime);
paramEndDate.Direction = ParameterDirection.Input;
if ((_endDateSet || !PIn_EndDate.IsNull)) { paramEndDate.Value = PIn_EndDate;}
SqlParameter paramFKHighTimeInterval = cmdSqlCommand.Parameters.Add("@FKHighTimeInterval",SqlDbType.Int);
paramFKHighTimeInterval.Direction = ParameterDirection.Input;
if ((_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)) { paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;}
SqlParameter paramFKLowTimeInterval = cmdSqlCommand.Parameters.Add("@FKLowTimeInterval",SqlDbType.Int);
paramFKLowTimeInterval.Direction = ParameterDirection.Input;
if ((_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)) { paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;}
SqlParameter paramIncludeDataForMon = cmdSqlCommand.Parameters.Add("@IncludeDataForMon",SqlDbType.Bit);
paramIncludeDataForMon.Direction = ParameterDirection.Input;
if ((_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)) { paramIncludeDataForMon.Value = PIn_IncludeDataForMon;}
SqlParameter paramIncludeDataForTue = cmdSqlCommand.Parameters.Add("@IncludeDataForTue",SqlDbType.Bit);
paramIncludeDataForTue.Direction = ParameterDirection.Input;
if ((_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)) { paramIncludeDataForTue.Value = PIn_IncludeDataForTue;}
SqlParameter paramIncludeDataForWed = cmdSqlCommand.Parameters.Add("@IncludeDataForWed",SqlDbType.Bit);
paramIncludeDataForWed.Direction = ParameterDirection.Input;
if ((_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)) { paramIncludeDataForWed.Value = PIn_IncludeDataForWed;}
SqlParameter paramIncludeDataForThu = cmdSqlCommand.Parameters.Add("@IncludeDataForThu",SqlDbType.Bit);
paramIncludeDataForThu.Direction = ParameterDirection.Input;
if ((_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)) { paramIncludeDataForThu.Value = PIn_IncludeDataForThu;}
SqlParameter paramIncludeDataForFri = cmdSqlCommand.Parameters.Add("@IncludeDataForFri",SqlDbType.Bit);
paramIncludeDataForFri.Direction = ParameterDirection.Input;
if ((_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)) { paramIncludeDataForFri.Value = PIn_IncludeDataForFri;}
SqlParameter paramIncludeDataForSat = cmdSqlCommand.Parameters.Add("@IncludeDataForSat",SqlDbType.Bit);
paramIncludeDataForSat.Direction = ParameterDirection.Input;
if ((_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)) { paramIncludeDataForSat.Value = PIn_IncludeDataForSat;}
SqlParameter paramIncludeDataForSun = cmdSqlCommand.Parameters.Add("@IncludeDataForSun",SqlDbType.Bit);
paramIncludeDataForSun.Direction = ParameterDirection.Input;
if ((_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)) { paramIncludeDataForSun.Value = PIn_IncludeDataForSun;}
// The connection opens only after all fourteen parameters are built, so an exception while
// building them never leaves an open connection behind.
conSqlConnection.Open();
returnReader = cmdSqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
if ((paramReturnValue.Value != null) && (paramReturnValue.Value != DBNull.Value)) { _returnValue = (int)paramReturnValue.Value;}
} catch {
// Covers failures from Open as well as ExecuteReader: the connection is disposed and the same
// exception is rethrown. No reader exists yet to take ownership of the connection.
conSqlConnection.Dispose();
throw;
} finally {cmdSqlCommand.Dispose();}
// Reaching this line means ExecuteReader succeeded, so the reader is not null here.
return returnReader;
}
/// <summary>
/// Runs the procedure and buffers every result set into a new DataSet. The connection is closed
/// before the method returns, and the tables carry the adapter's default names.
/// </summary>
public virtual DataSet ExecuteDataSet() {
DataSet returnDataSet = new DataSet();
SqlCommand cmdSqlCommand = new SqlCommand();
SqlConnection conSqlConnection = new SqlConnection(ConnectionString);
// Unlike ExecuteReader, failures here are not caught. The finally block still closes and disposes
// the connection and disposes the command before the exception continues.
try {
cmdSqlCommand.Connection = conSqlConnection;
cmdSqlCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBenefitAndProvider]";
cmdSqlCommand.CommandType = CommandType.StoredProcedure;
SqlParameter paramReturnValue = cmdSqlCommand.Parameters.Add("@RETURN_VALUE",SqlDbType.Int);
paramReturnValue.Direction = ParameterDirection.ReturnValue;
SqlParameter paramFKBenQueue = cmdSqlCommand.Parameters.Add("@FKBenQueue",SqlDbType.UniqueIdentifier);
paramFKBenQueue.Direction = ParameterDirection.Input;
if ((_fKBenQueueSet || !PIn_FKBenQueue.IsNull)) { paramFKBenQueue.Value = PIn_FKBenQueue;}
SqlParameter paramFKProvQueue = cmdSqlCommand.Parameters.Add("@FKProvQueue",SqlDbType.UniqueIdentifier);
paramFKProvQueue.Direction = ParameterDirection.Input;
if ((_fKProvQueueSet || !PIn_FKProvQueue.IsNull)) { paramFKProvQueue.Value = PIn_FKProvQueue;}
SqlParameter paramStartDate = cmdSqlCommand.Parameters.Add("@StartDate",SqlDbType.DateTime);
paramStartDate.Direction = ParameterDirection.Input;
if ((_startDateSet || !PIn_StartDate.IsNull)) { paramStartDate.Value = PIn_StartDate;}
SqlParameter paramEndDate = cmdSqlCommand.Parameters.Add("@EndDate",SqlDbType.DateTime);
paramEndDate.Direction = ParameterDirection.Input;
if ((_endDateSet || !PIn_EndDate.IsNull)) { paramEndDate.Value = PIn_EndDate;}
SqlParameter paramFKHighTimeInterval = cmdSqlCommand.Parameters.Add("@FKHighTimeInterval",SqlDbType.Int);
paramFKHighTimeInterval.Direction = ParameterDirection.Input;
if ((_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)) { paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;}
SqlParameter paramFKLowTimeInterval = cmdSqlCommand.Parameters.Add("@FKLowTimeInterval",SqlDbType.Int);
paramFKLowTimeInterval.Direction = ParameterDirection.Input;
if ((_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)) { paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;}
SqlParameter paramIncludeDataForMon = cmdSqlCommand.Parameters.Add("@IncludeDataForMon",SqlDbType.Bit);
paramIncludeDataForMon.Direction = ParameterDirection.Input;
if ((_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)) { paramIncludeDataForMon.Value = PIn_IncludeDataForMon;}
SqlParameter paramIncludeDataForTue = cmdSqlCommand.Parameters.Add("@IncludeDataForTue",SqlDbType.Bit);
paramIncludeDataForTue.Direction = ParameterDirection.Input;
if ((_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)) { paramIncludeDataForTue.Value = PIn_IncludeDataForTue;}
SqlParameter paramIncludeDataForWed = cmdSqlCommand.Parameters.Add("@IncludeDataForWed",SqlDbType.Bit);
paramIncludeDataForWed.Direction = ParameterDirection.Input;
if ((_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)) { paramIncludeDataForWed.Value = PIn_IncludeDataForWed;}
SqlParameter paramIncludeDataForThu = cmdSqlCommand.Parameters.Add("@IncludeDataForThu",SqlDbType.Bit);
paramIncludeDataForThu.Direction = ParameterDirection.Input;
if ((_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)) { paramIncludeDataForThu.Value = PIn_IncludeDataForThu;}
SqlParameter paramIncludeDataForFri = cmdSqlCommand.Parameters.Add("@IncludeDataForFri",SqlDbType.Bit);
paramIncludeDataForFri.Direction = ParameterDirection.Input;
if ((_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)) { paramIncludeDataForFri.Value = PIn_IncludeDataForFri;}
SqlParameter paramIncludeDataForSat = cmdSqlCommand.Parameters.Add("@IncludeDataForSat",SqlDbType.Bit);
paramIncludeDataForSat.Direction = ParameterDirection.Input;
if ((_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)) { paramIncludeDataForSat.Value = PIn_IncludeDataForSat;}
SqlParameter paramIncludeDataForSun = cmdSqlCommand.Parameters.Add("@IncludeDataForSun",SqlDbType.Bit);
paramIncludeDataForSun.Direction = ParameterDirection.Input;
if ((_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)) { paramIncludeDataForSun.Value = PIn_IncludeDataForSun;}
// Because the connection is already open, Fill leaves it open afterwards, and the finally block
// has to close it. Had Fill found it closed, Fill would have opened and closed it itself.
conSqlConnection.Open();
SqlDataAdapter dataAdapter = new SqlDataAdapter(cmdSqlCommand);
// Fill reads every result set to the end, which is what makes the return parameter available to
// the check two lines below.
dataAdapter.Fill(returnDataSet);
// Counts only the rows of the first table. Example: a procedure that returns 12 rows and then 3
// rows gives two tables and a _recordsAffected of 12.
_recordsAffected = returnDataSet.Tables[0].Rows.Count;
if ((paramReturnValue.Value != null) && (paramReturnValue.Value != DBNull.Value)) { _returnValue = (int)paramReturnValue.Value;}
} finally { 
// The State check calls Close only on a connection that actually opened. If Open itself threw,
// only Dispose runs.
if ((conSqlConnection.State == ConnectionState.Open)) { conSqlConnection.Close();}
conSqlConnection.Dispose();
cmdSqlCommand.Dispose(); 
}
return returnDataSet;
}
/// <summary>
/// Adds the procedure's rows to the caller's DataSet under tableName instead of building a new one.
/// The caller keeps and owns ds.
/// </summary>
public virtual void FillDataSet(DataSet ds, string tableName) {
// Both argument checks run before any command or connection is created, so bad arguments cost no
// database work.
if (ds == null) {
throw new ArgumentNullException("ds is null");
}
// An empty string is rejected along with null, so Fill always receives a non-empty table name.
if ((tableName == null) || (tableName.Length == 0)) {
throw new ArgumentNullException("tableName is null or not specified");
}

SqlCommand cmdSqlCommand = new SqlCommand();
SqlConnection conSqlConnection = new SqlConnection(ConnectionString);
try {
cmdSqlCommand.Connection = conSqlConnection;
cmdSqlCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBenefitAndProvider]";
cmdSqlCommand.CommandType = CommandType.StoredProcedure;
SqlParameter paramReturnValue = cmdSqlCommand.Parameters.Add("@RETURN_VALUE",SqlDbType.Int);
paramReturnValue.Direction = ParameterDirection.ReturnValue;
SqlParameter paramFKBenQueue = cmdSqlCommand.Parameters.Add("@FKBenQueue",SqlDbType.UniqueIdentifier);
paramFKBenQueue.Direction = ParameterDirection.Input;
if ((_fKBenQueueSet || !PIn_FKBenQueue.IsNull)) { paramFKBenQueue.Value = PIn_FKBenQueue;}
SqlParameter paramFKProvQueue = cmdSqlCommand.Parameters.Add("@FKProvQueue",SqlDbType.UniqueIdentifier);
paramFKProvQueue.Direction = ParameterDirection.Input;
if ((_fKProvQueueSet || !PIn_FKProvQueue.IsNull)) { paramFKProvQueue.Value = PIn_FKProvQueue;}
SqlParameter paramStartDate = cmdSqlCommand.Parameters.Add("@StartDate",SqlDbType.DateTime);
paramStartDate.Direction = ParameterDirection.Input;
if ((_startDateSet || !PIn_StartDate.IsNull)) { paramStartDate.Value = PIn_StartDate;}
SqlParameter paramEndDate = cmdSqlCommand.Parameters.Add("@EndDate",SqlDbType.DateTime);
paramEndDate.Direction = ParameterDirection.Input;
if ((_endDateSet || !PIn_EndDate.IsNull)) { paramEndDate.Value = PIn_EndDate;}
SqlParameter paramFKHighTimeInterval = cmdSqlCommand.Parameters.Add("@FKHighTimeInterval",SqlDbType.Int);
paramFKHighTimeInterval.Direction = ParameterDirection.Input;
if ((_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)) { paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;}
SqlParameter paramFKLowTimeInterval = cmdSqlCommand.Parameters.Add("@FKLowTimeInterval",SqlDbType.Int);
paramFKLowTimeInterval.Direction = ParameterDirection.Input;
if ((_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)) { paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;}
SqlParameter paramIncludeDataForMon = cmdSqlCommand.Parameters.Add("@IncludeDataForMon",SqlDbType.Bit);
paramIncludeDataForMon.Direction = ParameterDirection.Input;
if ((_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)) { paramIncludeDataForMon.Value = PIn_IncludeDataForMon;}
SqlParameter paramIncludeDataForTue = cmdSqlCommand.Parameters.Add("@IncludeDataForTue",SqlDbType.Bit);
paramIncludeDataForTue.Direction = ParameterDirection.Input;
if ((_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)) { paramIncludeDataForTue.Value = PIn_IncludeDataForTue;}
SqlParameter paramIncludeDataForWed = cmdSqlCommand.Parameters.Add("@IncludeDataForWed",SqlDbType.Bit);
paramIncludeDataForWed.Direction = ParameterDirection.Input;
if ((_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)) { paramIncludeDataForWed.Value = PIn_IncludeDataForWed;}
SqlParameter paramIncludeDataForThu = cmdSqlCommand.Parameters.Add("@IncludeDataForThu",SqlDbType.Bit);
paramIncludeDataForThu.Direction = ParameterDirection.Input;
if ((_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)) { paramIncludeDataForThu.Value = PIn_IncludeDataForThu;}
SqlParameter paramIncludeDataForFri = cmdSqlCommand.Parameters.Add("@IncludeDataForFri",SqlDbType.Bit);
paramIncludeDataForFri.Direction = ParameterDirection.Input;
if ((_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)) { paramIncludeDataForFri.Value = PIn_IncludeDataForFri;}
SqlParameter paramIncludeDataForSat = cmdSqlCommand.Parameters.Add("@IncludeDataForSat",SqlDbType.Bit);
paramIncludeDataForSat.Direction = ParameterDirection.Input;
if ((_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)) { paramIncludeDataForSat.Value = PIn_IncludeDataForSat;}
SqlParameter paramIncludeDataForSun = cmdSqlCommand.Parameters.Add("@IncludeDataForSun",SqlDbType.Bit);
paramIncludeDataForSun.Direction = ParameterDirection.Input;
if ((_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)) { paramIncludeDataForSun.Value = PIn_IncludeDataForSun;}
conSqlConnection.Open();
SqlDataAdapter dataAdapter = new SqlDataAdapter(cmdSqlCommand);
// Fill adds the rows to tableName, creating the table if it is not already there. Rows already in
// the table are kept.
// This counts the rows that this Fill added or refreshed in tableName.
_recordsAffected = dataAdapter.Fill(ds, tableName);
// Fill has already read the results at this point, so the return code can be picked up here.
if ((paramReturnValue.Value != null) && (paramReturnValue.Value != DBNull.Value)) { _returnValue = (int)paramReturnValue.Value;}
} finally { 
if ((conSqlConnection.State == ConnectionState.Open)) { conSqlConnection.Close();}
conSqlConnection.Dispose();
cmdSqlCommand.Dispose(); 
}
}

/// <summary>
/// Reads the procedure's first result set row by row into a typed collection. The reader and the
/// connection are closed before returning, and an empty result gives an empty collection, not null.
/// </summary>
public virtual Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProviderRowCollection Execute() {
Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProviderRowCollection record = new Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProviderRowCollection();
SqlCommand cmdSqlCommand = new SqlCommand();
SqlConnection conSqlConnection = new SqlConnection(ConnectionString);
try {
cmdSqlCommand.Connection = conSqlConnection;
cmdSqlCommand.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_CustomBenefitAndProvider]";
cmdSqlCommand.CommandType = CommandType.StoredProcedure;
SqlParameter paramReturnValue = cmdSqlCommand.Parameters.Add("@RETURN_VALUE",SqlDbType.Int);
paramReturnValue.Direction = ParameterDirection.ReturnValue;
SqlParameter paramFKBenQueue = cmdSqlCommand.Parameters.Add("@FKBenQueue",SqlDbType.UniqueIdentifier);
paramFKBenQueue.Direction = ParameterDirection.Input;
if ((_fKBenQueueSet || !PIn_FKBenQueue.IsNull)) { paramFKBenQueue.Value = PIn_FKBenQueue;}
SqlParameter paramFKProvQueue = cmdSqlCommand.Parameters.Add("@FKProvQueue",SqlDbType.UniqueIdentifier);
paramFKProvQueue.Direction = ParameterDirection.Input;
if ((_fKProvQueueSet || !PIn_FKProvQueue.IsNull)) { paramFKProvQueue.Value = PIn_FKProvQueue;}
SqlParameter paramStartDate = cmdSqlCommand.Parameters.Add("@StartDate",SqlDbType.DateTime);
paramStartDate.Direction = ParameterDirection.Input;
if ((_startDateSet || !PIn_StartDate.IsNull)) { paramStartDate.Value = PIn_StartDate;}
SqlParameter paramEndDate = cmdSqlCommand.Parameters.Add("@EndDate",SqlDbType.DateTime);
paramEndDate.Direction = ParameterDirection.Input;
if ((_endDateSet || !PIn_EndDate.IsNull)) { paramEndDate.Value = PIn_EndDate;}
SqlParameter paramFKHighTimeInterval = cmdSqlCommand.Parameters.Add("@FKHighTimeInterval",SqlDbType.Int);
paramFKHighTimeInterval.Direction = ParameterDirection.Input;
if ((_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)) { paramFKHighTimeInterval.Value = PIn_FKHighTimeInterval;}
SqlParameter paramFKLowTimeInterval = cmdSqlCommand.Parameters.Add("@FKLowTimeInterval",SqlDbType.Int);
paramFKLowTimeInterval.Direction = ParameterDirection.Input;
if ((_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)) { paramFKLowTimeInterval.Value = PIn_FKLowTimeInterval;}
SqlParameter paramIncludeDataForMon = cmdSqlCommand.Parameters.Add("@IncludeDataForMon",SqlDbType.Bit);
paramIncludeDataForMon.Direction = ParameterDirection.Input;
if ((_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)) { paramIncludeDataForMon.Value = PIn_IncludeDataForMon;}
SqlParameter paramIncludeDataForTue = cmdSqlCommand.Parameters.Add("@IncludeDataForTue",SqlDbType.Bit);
paramIncludeDataForTue.Direction = ParameterDirection.Input;
if ((_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)) { paramIncludeDataForTue.Value = PIn_IncludeDataForTue;}
SqlParameter paramIncludeDataForWed = cmdSqlCommand.Parameters.Add("@IncludeDataForWed",SqlDbType.Bit);
paramIncludeDataForWed.Direction = ParameterDirection.Input;
if ((_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)) { paramIncludeDataForWed.Value = PIn_IncludeDataForWed;}
SqlParameter paramIncludeDataForThu = cmdSqlCommand.Parameters.Add("@IncludeDataForThu",SqlDbType.Bit);
paramIncludeDataForThu.Direction = ParameterDirection.Input;
if ((_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)) { paramIncludeDataForThu.Value = PIn_IncludeDataForThu;}
SqlParameter paramIncludeDataForFri = cmdSqlCommand.Parameters.Add("@IncludeDataForFri",SqlDbType.Bit);
paramIncludeDataForFri.Direction = ParameterDirection.Input;
if ((_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)) { paramIncludeDataForFri.Value = PIn_IncludeDataForFri;}
SqlParameter paramIncludeDataForSat = cmdSqlCommand.Parameters.Add("@IncludeDataForSat",SqlDbType.Bit);
paramIncludeDataForSat.Direction = ParameterDirection.Input;
if ((_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)) { paramIncludeDataForSat.Value = PIn_IncludeDataForSat;}
SqlParameter paramIncludeDataForSun = cmdSqlCommand.Parameters.Add("@IncludeDataForSun",SqlDbType.Bit);
paramIncludeDataForSun.Direction = ParameterDirection.Input;
if ((_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)) { paramIncludeDataForSun.Value = PIn_IncludeDataForSun;}
conSqlConnection.Open();
// This is a plain ExecuteReader without CloseConnection. The connection stays under this method's
// control, and the outer finally closes it.
SqlDataReader returnReader = cmdSqlCommand.ExecuteReader();
try {
// Each record becomes one row object built from the reader's current position, added in the order
// the procedure returns them. The loop never calls NextResult, so later result sets are not read.
while (returnReader.Read()) { 
Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProviderRow outRow = new Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProviderRow(returnReader);
record.Add(outRow);
}
} finally {
// The reader is closed before RecordsAffected and the return value are read, because SqlClient
// fills both only once the results are finished. A procedure that only runs SELECTs leaves
// RecordsAffected at -1, not at the number of rows in the collection.
if (!returnReader.IsClosed) {
returnReader.Close();
_recordsAffected = returnReader.RecordsAffected;
}
}
// The reader is already closed by now, so the return parameter has been filled.
if ((paramReturnValue.Value != null) && (paramReturnValue.Value != DBNull.Value)) { _returnValue = (int)paramReturnValue.Value;}
} finally { 
if ((conSqlConnection.State == ConnectionState.Open)) { conSqlConnection.Close();}
conSqlConnection.Dispose();
cmdSqlCommand.Dispose(); 
}
return record;

}
/// <summary>
/// Builds a throwaway instance, sets every property through the initializer, and calls the instance
/// ExecuteReader. Because all thirteen setters run, every Set flag is true, so a Null argument is
/// sent as SQL NULL rather than left out.
/// </summary>
public static SqlDataReader ExecuteReader(
string connectionString, SqlGuid fKBenQueue, SqlGuid fKProvQueue, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun
) {
// The caller receives only the reader; the throwaway instance's ReturnValue and RecordsAffected
// cannot be reached afterwards.
return new Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProvider {
ConnectionString = connectionString, 
PIn_FKBenQueue = fKBenQueue
	    ,  PIn_FKProvQueue = fKProvQueue
	    ,  PIn_StartDate = startDate
	    ,  PIn_EndDate = endDate
	    ,  PIn_FKHighTimeInterval = fKHighTimeInterval
	    ,  PIn_FKLowTimeInterval = fKLowTimeInterval
	    ,  PIn_IncludeDataForMon = includeDataForMon
	    ,  PIn_IncludeDataForTue = includeDataForTue
	    ,  PIn_IncludeDataForWed = includeDataForWed
	    ,  PIn_IncludeDataForThu = includeDataForThu
	    ,  PIn_IncludeDataForFri = includeDataForFri
	    ,  PIn_IncludeDataForSat = includeDataForSat
	    ,  PIn_IncludeDataForSun = includeDataForSun
	}.ExecuteReader();
}
/// <summary>
/// Same pattern as the static ExecuteReader, but the connection is already closed by the time the
/// DataSet comes back.
/// </summary>
public static DataSet ExecuteDataSet(
string connectionString, SqlGuid fKBenQueue, SqlGuid fKProvQueue, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun
) {
return new Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProvider {
ConnectionString = connectionString, 
PIn_FKBenQueue = fKBenQueue
	    ,  PIn_FKProvQueue = fKProvQueue
	    ,  PIn_StartDate = startDate
	    ,  PIn_EndDate = endDate
	    ,  PIn_FKHighTimeInterval = fKHighTimeInterval
	    ,  PIn_FKLowTimeInterval = fKLowTimeInterval
	    ,  PIn_IncludeDataForMon = includeDataForMon
	    ,  PIn_IncludeDataForTue = includeDataForTue
	    ,  PIn_IncludeDataForWed = includeDataForWed
	    ,  PIn_IncludeDataForThu = includeDataForThu
	    ,  PIn_IncludeDataForFri = includeDataForFri
	    ,  PIn_IncludeDataForSat = includeDataForSat
	    ,  PIn_IncludeDataForSun = includeDataForSun
	}.ExecuteDataSet();
}
/// <summary>
/// Same pattern again; the typed collection is the only result handed back, and the instance's
/// ReturnValue and RecordsAffected are lost with it.
/// </summary>
public static Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProviderRowCollection Execute(
string connectionString, SqlGuid fKBenQueue, SqlGuid fKProvQueue, SqlDateTime startDate, SqlDateTime endDate, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun
) {
return new Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProvider {
ConnectionString = connectionString, 
PIn_FKBenQueue = fKBenQueue
	    ,  PIn_FKProvQueue = fKProvQueue
	    ,  PIn_StartDate = startDate
	    ,  PIn_EndDate = endDate
	    ,  PIn_FKHighTimeInterval = fKHighTimeInterval
	    ,  PIn_FKLowTimeInterval = fKLowTimeInterval
	    ,  PIn_IncludeDataForMon = includeDataForMon
	    ,  PIn_IncludeDataForTue = includeDataForTue
	    ,  PIn_IncludeDataForWed = includeDataForWed
	    ,  PIn_IncludeDataForThu = includeDataForThu
	    ,  PIn_IncludeDataForFri = includeDataForFri
	    ,  PIn_IncludeDataForSat = includeDataForSat
	    ,  PIn_IncludeDataForSun = includeDataForSun
	}.Execute();
}
}
}
