using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml.Serialization;					
using System.Data.SqlTypes;
using jaltaRen.DataAccess;
namespace jaltaRen.DataAccess.Commands.Reporting
{
	 /// <summary>
	 /// Wraps one call to the reporting stored procedure. Each parameter has a value field and a
	 /// flag that records whether a caller assigned it. One instance can be run more than once, and
	 /// each run builds a fresh command from the current field values.
	 /// </summary>
	 public class Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW
	 {
	 	 /// <summary>
	 	 /// Takes its connection string from ConnectionUtilty. The static helpers use this
	 	 /// constructor and then overwrite ConnectionString, so ConnectionUtilty is still called
	 	 /// even when a connection string is passed in.
	 	 /// </summary>
	 	 public Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW() : this(ConnectionUtilty.GetConnectionString()) {}
	 
	 	 public Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW(string connectionString)
	 	 {
	 	 	 ConnectionString = connectionString;
	 	 }
	 	 
	 	 #region [ Private Fields ]
	 	 /// <summary>
	 	 /// Holds the procedure's return code from the most recent run that reported one. If a run
	 	 /// returns null, the value from the earlier run stays in place.
	 	 /// </summary>
	 	 protected int _returnValue;
	 	 protected string _connectionString = string.Empty;
		 /// <summary>
		 /// Starts at -1, meaning no count has been recorded yet. ExecuteReader never changes it.
		 /// ExecuteDataSet and FillDataSet set it to a row count, and Execute sets it to the count
		 /// the reader reports.
		 /// </summary>
		 protected int _recordsAffected = -1;
 		 
	 	 /// <summary>
	 	 /// Each parameter pairs a Sql* value that starts as Null with a flag that starts as false.
	 	 /// Together they let the command tell "never assigned" apart from "assigned Null".
	 	 /// </summary>
	 	 protected SqlGuid _fKDevice = SqlGuid.Null;
	 	 protected bool _fKDeviceSet;
	 	 
	 	 protected SqlDateTime _startDate = SqlDateTime.Null;
	 	 protected bool _startDateSet;
	 	 
	 	 protected SqlDateTime _endDate = SqlDateTime.Null;
	 	 protected bool _endDateSet;
	 	 
	 	 protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
	 	 protected bool _includeDataForMonSet;
	 	 
	 	 protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
	 	 protected bool _includeDataForTueSet;
	 	 
	 	 protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
	 	 protected bool _includeDataForWedSet;
	 	 
	 	 protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
	 	 protected bool _includeDataForThuSet;
	 	 
	 	 protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
	 	 protected bool _includeDataForFriSet;
	 	 
	 	 protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
	 	 protected bool _includeDataForSatSet;
	 	 
	 	 protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
	 	 protected bool _includeDataForSunSet;
	 	 
	 	 protected SqlInt32 _fKHighTimeInterval = SqlInt32.Null;
	 	 protected bool _fKHighTimeIntervalSet;
	 	 
	 	 protected SqlInt32 _fKLowTimeInterval = SqlInt32.Null;
	 	 protected bool _fKLowTimeIntervalSet;
	 	 
	 	 protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
	 	 protected bool _fKReportPeriodIntervalSet;
	 	 #endregion
	 	 
	 	 
	 	 #region [ Public Properties ]
	 	 
	 	 /// <summary>
		 /// This holds the string that will be 
		 /// used to make the connection.  It is initially set to the string
		 /// supplied to the constructor, but can be changed.
		 /// </summary>
		 public string ConnectionString
		 {
		 	 get { return _connectionString; }
		 	 set { _connectionString = value; }
		 }
		 
		 
		 /// <summary>
		 /// Read-only, because only the Execute methods write it. After ExecuteReader it holds what
		 /// the return parameter held when the reader was opened.
		 /// </summary>
		 public int ReturnValue
		 {
		 	 get { return _returnValue; }
		 }
		 
		 /// <summary>
		 /// Indicates the number of rows that were reported as affected by the
		 /// any calls to Execute(), ExecuteDataSet() or FillDataSet() with this instance of the
		 /// object.
		 /// </summary>
		 public int RecordsAffected
		 {
		 	 get { return _recordsAffected;  }
		 }
		 
		  
		 /// <summary>
		 /// The value of the parameter being passed to the stored procedure.
		 /// This represents the value of the @PIn_FKDevice parameter that is passed to the
		 /// proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW
		 /// store procedure.
		 /// </summary>
		 public SqlGuid PIn_FKDevice
		 {
		 	 get { return _fKDevice; }
		 	 set { 
		 	 	 // The flag is set before the value is stored. Assigning SqlGuid.Null still counts
		 	 	 // as set, so Null is then sent to the procedure as an explicit database null.
		 	 	 _fKDeviceSet = true;
		 	 	 _fKDevice = value; 
		 	 }
		 }
		  
		 /// <summary>
		 /// The value of the parameter being passed to the stored procedure.
		 /// This represents the value of the @PIn_StartDate parameter that is passed to the
		 /// proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW
		 /// store procedure.
		 /// </summary>
		 public SqlDateTime PIn_StartDate
		 {
		 	 get { return _startDate; }
		 	 set { 
		 	 	 _startDateSet = true;
		 	 	 _startDate = value; 
		 	 }
		 }
		  
		 /// <summary>
		 /// The value of the parameter being passed to the stored procedure.
		 /// This represents the value of the @PIn_EndDate parameter that is passed to the
		 /// proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW
		 /// store procedure.
		 /// </summary>
		 public SqlDateTime PIn_EndDate
		 {
		 	 get { return _endDate; }
		 	 set { 
		 	 	 _endDateSet = true;
		 	 	 _endDate = value; 
		 	 }
		 }
		  
		 /// <summary>
		 /// The value of the parameter being passed to the stored procedure.
		 /// This represents the value of the @PIn_IncludeDataForMon parameter that is passed to the
		 /// proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW
		 /// store procedure.
		 /// </summary>
		 public SqlBoolean PIn_IncludeDataForMon
		 {
		 	 get { return _includeDataForMon; }
		 	 set { 
		 	 	 _includeDataForMonSet = true;
		 	 	 _includeDataForMon = value; 
		 	 }
		 }
		  
		 /// <summary>
		 /// The value of the parameter being passed to the stored procedure.
		 /// This represents the value of the @PIn_IncludeDataForTue parameter that is passed to the
		 /// proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW
		 /// store procedure.
		 /// </summary>
		 public SqlBoolean PIn_IncludeDataForTue
		 {
		 	 get { return _includeDataForTue; }
		 	 set { 
		 	 	 _includeDataForTueSet = true;
		 	 	 _includeDataForTue = value; 
		 	 }
		 }
		  
		 /// <summary>
		 /// The value of the parameter being passed to the stored procedure.
		 /// This represents the value of the @PIn_IncludeDataForWed parameter that is passed to the
		 /// proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW
		 /// store procedure.
		 /// </summary>
		 public SqlBoolean PIn_IncludeDataForWed
		 {
		 	 get { return _includeDataForWed; }
		 	 set { 
		 	 	 _includeDataForWedSet = true;
		 	 	 _includeDataForWed = value; 
		 	 }
		 }
		  
		 /// <summary>
		 /// The value of the parameter being passed to the stored procedure.
		 /// This represents the value of the @PIn_IncludeDataForThu parameter that is passed to the
		 /// proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW
		 /// store procedure.
		 /// </summary>
		 public SqlBoolean PIn_IncludeDataForThu
		 {
		 	 get { return _includeDataForThu; }
		 	 set { 
		 	 	 _includeDataForThuSet = true;
		 	 	 _includeDataForThu = value; 
		 	 }
		 }
		  
		 /// <summary>
		 /// The value of the parameter being passed to the stored procedure.
		 /// This represents the value of the @PIn_IncludeDataForFri parameter that is passed to the
		 /// proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW
		 /// store procedure.
		 /// </summary>
		 public SqlBoolean PIn_IncludeDataForFri
		 {
		 	 get { return _includeDataForFri; }
		 	 set { 
		 	 	 _includeDataForFriSet = true;
		 	 	 _includeDataForFri = value; 
		 	 }
		 }
		  
		 /// <summary>
		 /// The value of the parameter being passed to the stored procedure.
		 /// This represents the value of the @PIn_IncludeDataForSat parameter that is passed to the
		 /// proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW
		 /// store procedure.
		 /// </summary>
		 public SqlBoolean PIn_IncludeDataForSat
		 {
		 	 get { return _includeDataForSat; }
		 	 set { 
		 	 	 _includeDataForSatSet = true;
		 	 	 _includeDataForSat = value; 
		 	 }
		 }
		  
		 /// <summary>
		 /// The value of the parameter being passed to the stored procedure.
		 /// This represents the value of the @PIn_IncludeDataForSun parameter that is passed to the
		 /// proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW
		 /// store procedure.
		 /// </summary>
		 public SqlBoolean PIn_IncludeDataForSun
		 {
		 	 get { return _includeDataForSun; }
		 	 set { 
		 	 	 _includeDataForSunSet = true;
		 	 	 _includeDataForSun = value; 
		 	 }
		 }
		  
		 /// <summary>
		 /// The value of the parameter being passed to the stored procedure.
		 /// This represents the value of the @PIn_FKHighTimeInterval parameter that is passed to the
		 /// proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW
		 /// store procedure.
		 /// </summary>
		 public SqlInt32 PIn_FKHighTimeInterval
		 {
		 	 get { return _fKHighTimeInterval; }
		 	 set { 
		 	 	 _fKHighTimeIntervalSet = true;
		 	 	 _fKHighTimeInterval = value; 
		 	 }
		 }
		  
		 /// <summary>
		 /// The value of the parameter being passed to the stored procedure.
		 /// This represents the value of the @PIn_FKLowTimeInterval parameter that is passed to the
		 /// proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW
		 /// store procedure.
		 /// </summary>
		 public SqlInt32 PIn_FKLowTimeInterval
		 {
		 	 get { return _fKLowTimeInterval; }
		 	 set { 
		 	 	 _fKLowTimeIntervalSet = true;
		 	 	 _fKLowTimeInterval = value; 
		 	 }
		 }
		  
		 /// <summary>
		 /// The value of the parameter being passed to the stored procedure.
		 /// This represents the value of the @PIn_FKReportPeriodInterval parameter that is passed to the
		 /// proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW
		 /// store procedure.
		 /// </summary>
		 public SqlInt32 PIn_FKReportPeriodInterval
		 {
		 	 get { return _fKReportPeriodInterval; }
		 	 set { 
		 	 	 _fKReportPeriodIntervalSet = true;
		 	 	 _fKReportPeriodInterval = value; 
		 	 }
		 }
		 #endregion
		 
		 
		 #region [ Public Methods ]
		  
		 /// <summary>
		 /// Executes the command and returns
		 /// an open SqlDataReader.  NOTE:  It is your responsibility to close the
		 /// reader when done.
		 /// </summary>
		 public virtual SqlDataReader ExecuteReader()
		 {
		 	 // The connection is not wrapped in a using block, and the finally block closes it only
		 	 // when no reader was opened. The returned reader owns the connection through
		 	 // CommandBehavior.CloseConnection.
		 	 SqlDataReader reader = null;
		 	 SqlParameter p;
		 	 SqlCommand cmd = new SqlCommand();
		 	 SqlConnection conn = new SqlConnection(ConnectionString);
		 	 try
		 	 {
             // Create the command object
             cmd.Connection = conn;
			 cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW]";
             cmd.CommandType = CommandType.StoredProcedure;

             // Add the parameters
			p = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
			p.Direction = ParameterDirection.ReturnValue;
          p = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
          p.Direction = ParameterDirection.Input;
          // A value is attached only when the property was assigned or holds a non-null value. If
          // neither is true, p.Value stays null, and SqlClient then leaves the parameter out of
          // the call, so the procedure's own default applies. If the property was assigned Null, a
          // database null is sent instead. The same test is used for every input parameter below.
          if ((_fKDeviceSet || !PIn_FKDevice.IsNull)) {
               p.Value = PIn_FKDevice;
          }
          // The parameter names and SqlDbTypes here must match the procedure's signature. Bit
          // carries the weekday switches, and Int carries the interval keys.
          p = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
          p.Direction = ParameterDirection.Input;
          if ((_startDateSet || !PIn_StartDate.IsNull)) {
               p.Value = PIn_StartDate;
          }
          p = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
          p.Direction = ParameterDirection.Input;
          if ((_endDateSet || !PIn_EndDate.IsNull)) {
               p.Value = PIn_EndDate;
          }
          p = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
          p.Direction = ParameterDirection.Input;
          if ((_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)) {
               p.Value = PIn_IncludeDataForMon;
          }
          p = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
          p.Direction = ParameterDirection.Input;
          if ((_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)) {
               p.Value = PIn_IncludeDataForTue;
          }
          p = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
          p.Direction = ParameterDirection.Input;
          if ((_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)) {
               p.Value = PIn_IncludeDataForWed;
          }
          p = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
          p.Direction = ParameterDirection.Input;
          if ((_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)) {
               p.Value = PIn_IncludeDataForThu;
          }
          p = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
          p.Direction = ParameterDirection.Input;
          if ((_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)) {
               p.Value = PIn_IncludeDataForFri;
          }
          p = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
          p.Direction = ParameterDirection.Input;
          if ((_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)) {
               p.Value = PIn_IncludeDataForSat;
          }
          p = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
          p.Direction = ParameterDirection.Input;
          if ((_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)) {
               p.Value = PIn_IncludeDataForSun;
          }
          p = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
          p.Direction = ParameterDirection.Input;
          if ((_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)) {
               p.Value = PIn_FKHighTimeInterval;
          }
          p = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
          p.Direction = ParameterDirection.Input;
          if ((_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)) {
               p.Value = PIn_FKLowTimeInterval;
          }
          p = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
          p.Direction = ParameterDirection.Input;
          if ((_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)) {
               p.Value = PIn_FKReportPeriodInterval;
          }

             // Open the connection and execute the reader.

             conn.Open();
             // With CloseConnection, closing the returned reader also closes the connection. The
             // caller has to close the reader, or the connection stays open.
             reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);

			// The lookup is by name, so the order in which parameters were added does not matter.
			// A null or DBNull value leaves _returnValue unchanged.
			p = cmd.Parameters["@RETURN_VALUE"];
			if ((p.Value != DBNull.Value && p.Value != null))
			{
				_returnValue = (int)(p.Value);
			}
		 	 }
		 	 finally
		 	 {
		 	 	 // Disposing the command does not close the connection, so the open reader stays
		 	 	 // usable after this method returns.
		 	 	 cmd.Dispose();
		 	 	 if (reader == null)
		 	 	 {
		 	 	 	 conn.Dispose();
		 	 	 }
		 	 }

             return reader;
         }
		  
		 /// <summary>
		 /// Executes the command and returns the results in a new DataSet.
		 /// The connection to the database is opened and closed automatically.
		 /// </summary>
		 public virtual DataSet ExecuteDataSet()
		 {
		 	 // This method gives back a new DataSet on every call. The connection is opened here
		 	 // and closed in the finally block.
		 	 DataSet ds = new DataSet();
		 	 SqlParameter p;
             SqlCommand cmd = new SqlCommand();
             SqlConnection conn = new SqlConnection(ConnectionString);
             try
             {
             	 // Create the command object
                 cmd.Connection = conn;
   				 cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW]";
                 cmd.CommandType = CommandType.StoredProcedure;

                 // Add the parameters
             	p = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
             	p.Direction = ParameterDirection.ReturnValue;
             p = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
             p.Direction = ParameterDirection.Input;
             if ((_fKDeviceSet || !PIn_FKDevice.IsNull)) {
                  p.Value = PIn_FKDevice;
             }
             p = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
             p.Direction = ParameterDirection.Input;
             if ((_startDateSet || !PIn_StartDate.IsNull)) {
                  p.Value = PIn_StartDate;
             }
             p = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
             p.Direction = ParameterDirection.Input;
             if ((_endDateSet || !PIn_EndDate.IsNull)) {
                  p.Value = PIn_EndDate;
             }
             p = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)) {
                  p.Value = PIn_IncludeDataForMon;
             }
             p = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)) {
                  p.Value = PIn_IncludeDataForTue;
             }
             p = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)) {
                  p.Value = PIn_IncludeDataForWed;
             }
             p = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)) {
                  p.Value = PIn_IncludeDataForThu;
             }
             p = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)) {
                  p.Value = PIn_IncludeDataForFri;
             }
             p = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)) {
                  p.Value = PIn_IncludeDataForSat;
             }
             p = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)) {
                  p.Value = PIn_IncludeDataForSun;
             }
             p = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
             p.Direction = ParameterDirection.Input;
             if ((_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)) {
                  p.Value = PIn_FKHighTimeInterval;
             }
             p = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
             p.Direction = ParameterDirection.Input;
             if ((_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)) {
                  p.Value = PIn_FKLowTimeInterval;
             }
             p = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
             p.Direction = ParameterDirection.Input;
             if ((_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)) {
                  p.Value = PIn_FKReportPeriodInterval;
             }

                 // Open the connection and execute the reader.
                 conn.Open();

                 // Fill does not close a connection that was already open before it ran. The
                 // finally block below closes it.
                 SqlDataAdapter da = new SqlDataAdapter(cmd);
                 da.Fill(ds);
                 // This counts the rows in the first table the adapter filled, not rows changed by
                 // the procedure. If the procedure returns no result set, Tables[0] does not exist
                 // and this line throws.
                 _recordsAffected = ds.Tables[0].Rows.Count;

			p = cmd.Parameters["@RETURN_VALUE"];
			if ((p.Value != DBNull.Value && p.Value != null))
			{
				_returnValue = (int)(p.Value);
			}
             }
             finally
             {
                 // The state check means Close runs only on a connection that actually opened.
                 // Dispose then runs whether or not Open succeeded.
                 if ((conn.State == ConnectionState.Open))
                 {
                     conn.Close();
                 }
                 conn.Dispose();
                 cmd.Dispose();
             }

			 return ds;
         }
		  
		 /// <summary>
		 /// Executes the command and fills the supplied DataSet
		 /// with a new table using the supplied tableName.
		 /// </summary>
		 /// <param name="ds">Supplied DataSet</param>
		 /// <param name="tableName">New Table to be created within DataSet</param>
		 public virtual void FillDataSet(DataSet ds, string tableName)
		 {
		 	// Both arguments are checked before any connection is created, so bad input fails
		 	// without touching the database. An empty table name is rejected the same way as a
		 	// null one.
		 	if ((ds == null))
             {
                 throw new System.ArgumentNullException("ds is null");
              }
             if ((tableName == null || tableName.Length == 0))
             {
                 throw new System.ArgumentNullException("tableName is null or not specified");
             }

             SqlCommand cmd = new SqlCommand();
             SqlConnection conn = new SqlConnection(ConnectionString);
             try
             {
             	 // Create the command object
             	 SqlParameter p;
                 cmd.Connection = conn;
                 cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW]";
                 cmd.CommandType = CommandType.StoredProcedure;

                 // Add the parameters
             	p = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
             	p.Direction = ParameterDirection.ReturnValue;
             p = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
             p.Direction = ParameterDirection.Input;
             if ((_fKDeviceSet || !PIn_FKDevice.IsNull)) {
                  p.Value = PIn_FKDevice;
             }
             p = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
             p.Direction = ParameterDirection.Input;
             if ((_startDateSet || !PIn_StartDate.IsNull)) {
                  p.Value = PIn_StartDate;
             }
             p = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
             p.Direction = ParameterDirection.Input;
             if ((_endDateSet || !PIn_EndDate.IsNull)) {
                  p.Value = PIn_EndDate;
             }
             p = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)) {
                  p.Value = PIn_IncludeDataForMon;
             }
             p = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)) {
                  p.Value = PIn_IncludeDataForTue;
             }
             p = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)) {
                  p.Value = PIn_IncludeDataForWed;
             }
             p = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)) {
                  p.Value = PIn_IncludeDataForThu;
             }
             p = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)) {
                  p.Value = PIn_IncludeDataForFri;
             }
             p = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)) {
                  p.Value = PIn_IncludeDataForSat;
             }
             p = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)) {
                  p.Value = PIn_IncludeDataForSun;
             }
             p = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
             p.Direction = ParameterDirection.Input;
             if ((_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)) {
                  p.Value = PIn_FKHighTimeInterval;
             }
             p = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
             p.Direction = ParameterDirection.Input;
             if ((_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)) {
                  p.Value = PIn_FKLowTimeInterval;
             }
             p = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
             p.Direction = ParameterDirection.Input;
             if ((_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)) {
                  p.Value = PIn_FKReportPeriodInterval;
             }

                 // Open the connection and execute the reader.
                 conn.Open();

                 SqlDataAdapter da = new SqlDataAdapter(cmd);
                 // Rows go into the table named tableName inside the caller's DataSet. Tables that
                 // already exist in that DataSet are left as they are.
                 da.Fill(ds, tableName);
                 // This reads the table named tableName, wherever it sits in the caller's DataSet.
                 _recordsAffected = ds.Tables[tableName].Rows.Count;

			p = cmd.Parameters["@RETURN_VALUE"];
			if ((p.Value != DBNull.Value && p.Value != null))
			{
				_returnValue = (int)(p.Value);
			}
             }
             finally
             {
                 if ((conn.State == ConnectionState.Open))
                 {
                     conn.Close();
                 }

                 conn.Dispose();
                 cmd.Dispose();
             }

         }
		 
		 /// <summary>
		 /// Executes the command and returns a collection of
		 /// Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoWRow rows in a collection.  The connection to the database is
		 /// opened and closed automatically.   This method
		 /// should primarily be used by applications that don't need to keep the results
		 /// around when the connection is closed.
		 /// </summary>
		 public virtual Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoWRowCollection Execute()
		 {
		 	 // Every row is copied into the collection while the reader is open, so the results
		 	 // can still be used after the connection closes. An empty result gives an empty
		 	 // collection, not null.
		 	 Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoWRowCollection coll = new Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoWRowCollection();
		 	 SqlParameter p;
             SqlCommand cmd = new SqlCommand();
             SqlConnection conn = new SqlConnection(ConnectionString);
             try
             {
             	 // Create the command object
                 cmd.Connection = conn;
                 cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW]";
                 cmd.CommandType = CommandType.StoredProcedure;

                 // Add the parameters
             	p = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
             	p.Direction = ParameterDirection.ReturnValue;
             p = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
             p.Direction = ParameterDirection.Input;
             if ((_fKDeviceSet || !PIn_FKDevice.IsNull)) {
                  p.Value = PIn_FKDevice;
             }
             p = cmd.Parameters.Add("@StartDate", SqlDbType.DateTime);
             p.Direction = ParameterDirection.Input;
             if ((_startDateSet || !PIn_StartDate.IsNull)) {
                  p.Value = PIn_StartDate;
             }
             p = cmd.Parameters.Add("@EndDate", SqlDbType.DateTime);
             p.Direction = ParameterDirection.Input;
             if ((_endDateSet || !PIn_EndDate.IsNull)) {
                  p.Value = PIn_EndDate;
             }
             p = cmd.Parameters.Add("@IncludeDataForMon", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForMonSet || !PIn_IncludeDataForMon.IsNull)) {
                  p.Value = PIn_IncludeDataForMon;
             }
             p = cmd.Parameters.Add("@IncludeDataForTue", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForTueSet || !PIn_IncludeDataForTue.IsNull)) {
                  p.Value = PIn_IncludeDataForTue;
             }
             p = cmd.Parameters.Add("@IncludeDataForWed", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForWedSet || !PIn_IncludeDataForWed.IsNull)) {
                  p.Value = PIn_IncludeDataForWed;
             }
             p = cmd.Parameters.Add("@IncludeDataForThu", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForThuSet || !PIn_IncludeDataForThu.IsNull)) {
                  p.Value = PIn_IncludeDataForThu;
             }
             p = cmd.Parameters.Add("@IncludeDataForFri", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForFriSet || !PIn_IncludeDataForFri.IsNull)) {
                  p.Value = PIn_IncludeDataForFri;
             }
             p = cmd.Parameters.Add("@IncludeDataForSat", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForSatSet || !PIn_IncludeDataForSat.IsNull)) {
                  p.Value = PIn_IncludeDataForSat;
             }
             p = cmd.Parameters.Add("@IncludeDataForSun", SqlDbType.Bit);
             p.Direction = ParameterDirection.Input;
             if ((_includeDataForSunSet || !PIn_IncludeDataForSun.IsNull)) {
                  p.Value = PIn_IncludeDataForSun;
             }
             p = cmd.Parameters.Add("@FKHighTimeInterval", SqlDbType.Int);
             p.Direction = ParameterDirection.Input;
             if ((_fKHighTimeIntervalSet || !PIn_FKHighTimeInterval.IsNull)) {
                  p.Value = PIn_FKHighTimeInterval;
             }
             p = cmd.Parameters.Add("@FKLowTimeInterval", SqlDbType.Int);
             p.Direction = ParameterDirection.Input;
             if ((_fKLowTimeIntervalSet || !PIn_FKLowTimeInterval.IsNull)) {
                  p.Value = PIn_FKLowTimeInterval;
             }
             p = cmd.Parameters.Add("@FKReportPeriodInterval", SqlDbType.Int);
             p.Direction = ParameterDirection.Input;
             if ((_fKReportPeriodIntervalSet || !PIn_FKReportPeriodInterval.IsNull)) {
                  p.Value = PIn_FKReportPeriodInterval;
             }

                 // Open the connection and execute the reader.
                 conn.Open();

                // No CommandBehavior is passed here. The reader does not own the connection, which
                // is closed in the outer finally block.
                SqlDataReader reader = cmd.ExecuteReader();
                try
                {
                    while (reader.Read()) {
                        // Each row is built from the reader's current record, so it has to be
                        // created inside the Read loop, before the reader moves on.
                        Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoWRow row = new Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoWRow(reader);
                        coll.Add(row);
                    }
                }
                finally
                {
                    // RecordsAffected is read only after Close, because that is when the count is
                    // final. For a procedure that only selects, the reader reports -1.
                    if (!reader.IsClosed) {
                        reader.Close();
                        _recordsAffected = reader.RecordsAffected;
                    }
                }

			// The return parameter is read after the reader is closed, which is when SqlClient
			// fills output and return values.
			p = cmd.Parameters["@RETURN_VALUE"];
			if ((p.Value != DBNull.Value && p.Value != null))
			{
				_returnValue = (int)(p.Value);
			}
             }
             finally
             {
                 if ((conn.State == ConnectionState.Open))
                 {
                     conn.Close();
                 }
                 conn.Dispose();
                 cmd.Dispose();
             }

             return coll;
         }

		 /// <summary>
		 /// Returns an open DataReader based on the specified parameters.
		 /// </summary>
		 public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval) {
			 // The helper builds a new instance, assigns every argument through the properties,
			 // and runs it. Every parameter is therefore marked as set, so a Null argument is sent
			 // as a database null and the procedure's defaults are not used.
			 Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW sproc = new Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW();
			 sproc.ConnectionString = connectionString;
			 sproc.PIn_FKDevice = fKDevice;
			 sproc.PIn_StartDate = startDate;
			 sproc.PIn_EndDate = endDate;
			 sproc.PIn_IncludeDataForMon = includeDataForMon;
			 sproc.PIn_IncludeDataForTue = includeDataForTue;
			 sproc.PIn_IncludeDataForWed = includeDataForWed;
			 sproc.PIn_IncludeDataForThu = includeDataForThu;
			 sproc.PIn_IncludeDataForFri = includeDataForFri;
			 sproc.PIn_IncludeDataForSat = includeDataForSat;
			 sproc.PIn_IncludeDataForSun = includeDataForSun;
			 sproc.PIn_FKHighTimeInterval = fKHighTimeInterval;
			 sproc.PIn_FKLowTimeInterval = fKLowTimeInterval;
			 sproc.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			 // The reader returned here keeps its connection open until the caller closes it.
			 return sproc.ExecuteReader();
		 }
		 
		 /// <summary>
		 /// Returns a DataSet based on the specified parameters.
		 /// </summary>
		 public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval) {
			 // Same as the ExecuteReader helper, but the connection is closed before this returns.
			 Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW sproc = new Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW();
			 sproc.ConnectionString = connectionString;
			 sproc.PIn_FKDevice = fKDevice;
			 sproc.PIn_StartDate = startDate;
			 sproc.PIn_EndDate = endDate;
			 sproc.PIn_IncludeDataForMon = includeDataForMon;
			 sproc.PIn_IncludeDataForTue = includeDataForTue;
			 sproc.PIn_IncludeDataForWed = includeDataForWed;
			 sproc.PIn_IncludeDataForThu = includeDataForThu;
			 sproc.PIn_IncludeDataForFri = includeDataForFri;
			 sproc.PIn_IncludeDataForSat = includeDataForSat;
			 sproc.PIn_IncludeDataForSun = includeDataForSun;
			 sproc.PIn_FKHighTimeInterval = fKHighTimeInterval;
			 sproc.PIn_FKLowTimeInterval = fKLowTimeInterval;
			 sproc.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			 return sproc.ExecuteDataSet();
		 }
		 
		 /// <summary>
		 /// A strongly-typed collection of proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoWRow objects.
		 /// </summary>
		 public static Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoWRowCollection Execute(string connectionString, SqlGuid fKDevice, SqlDateTime startDate, SqlDateTime endDate, SqlBoolean includeDataForMon, SqlBoolean includeDataForTue, SqlBoolean includeDataForWed, SqlBoolean includeDataForThu, SqlBoolean includeDataForFri, SqlBoolean includeDataForSat, SqlBoolean includeDataForSun, SqlInt32 fKHighTimeInterval, SqlInt32 fKLowTimeInterval, SqlInt32 fKReportPeriodInterval) {
			 // Same as the ExecuteReader helper, but the rows are returned already read into the
			 // typed collection. The return code and RecordsAffected are lost, because the
			 // instance is not exposed.
			 Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW sproc = new Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoW();
			 sproc.ConnectionString = connectionString;
			 sproc.PIn_FKDevice = fKDevice;
			 sproc.PIn_StartDate = startDate;
			 sproc.PIn_EndDate = endDate;
			 sproc.PIn_IncludeDataForMon = includeDataForMon;
			 sproc.PIn_IncludeDataForTue = includeDataForTue;
			 sproc.PIn_IncludeDataForWed = includeDataForWed;
			 sproc.PIn_IncludeDataForThu = includeDataForThu;
			 sproc.PIn_IncludeDataForFri = includeDataForFri;
			 sproc.PIn_IncludeDataForSat = includeDataForSat;
			 sproc.PIn_IncludeDataForSun = includeDataForSun;
			 sproc.PIn_FKHighTimeInterval = fKHighTimeInterval;
			 sproc.PIn_FKLowTimeInterval = fKLowTimeInterval;
			 sproc.PIn_FKReportPeriodInterval = fKReportPeriodInterval;
			 return sproc.Execute();
         }
		 #endregion       
      }
}
