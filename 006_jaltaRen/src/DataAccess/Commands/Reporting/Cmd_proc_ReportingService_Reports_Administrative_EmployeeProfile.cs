/*
 * Runs the stored procedure proc_ReportingService_Reports_Administrative_EmployeeProfile with one
 * optional uniqueidentifier argument and returns its result in one of four shapes: an open
 * SqlDataReader, a new DataSet, rows added to a caller's DataSet, or a collection of typed row
 * objects. Each execute method builds its own command and connection from ConnectionString and
 * PIn_FKDevice, so those properties must be set before the call. The row class copies one reader
 * record into nullable SQL-typed fields by column position. ReturnValue and RecordsAffected keep
 * the values from the latest call that set them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using jaltaRen.Framework.Common;

namespace jaltaRen.DataAccess.Commands.Reporting {
	/// <summary>
	/// Holds one record of the employee profile result. Every field starts as its SqlTypes Null, so
	/// a NULL column, or a column that was never read, reports IsNull rather than 0 or an empty
	/// string.
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_Reports_Administrative_EmployeeProfileRow {
		protected SqlString _firstName = SqlString.Null;
		protected SqlString _lastName = SqlString.Null;
		protected SqlString _middleName = SqlString.Null;
		protected SqlString _suffix = SqlString.Null;
		protected SqlString _employeeID = SqlString.Null;
		protected SqlInt32 _isMonitoredInRealTime = SqlInt32.Null;
		protected SqlDateTime _activeDate = SqlDateTime.Null;
		protected SqlString _emailAddress = SqlString.Null;
		protected SqlInt32 _isScheduledIn6120CCS = SqlInt32.Null;
		protected SqlInt32 _isSupervisor = SqlInt32.Null;
		protected SqlString _loginUserName = SqlString.Null;
		protected SqlString _mailServer = SqlString.Null;
		protected SqlString _securityRoleName = SqlString.Null;
		protected SqlString _siteName = SqlString.Null;
		protected SqlDateTime _birthDate = SqlDateTime.Null;
		protected SqlDateTime _hireDate = SqlDateTime.Null;
		protected SqlString _supervisorName = SqlString.Null;
		protected SqlString _faxNumber = SqlString.Null;
		protected SqlString _businessPhoneNumber = SqlString.Null;
		protected SqlString _emergencyContactName = SqlString.Null;
		protected SqlString _emergencyContactRelation = SqlString.Null;
		protected SqlString _emergencyContactPhone = SqlString.Null;
		protected SqlString _homePhoneNumber = SqlString.Null;
		protected SqlString _streetAddress = SqlString.Null;
		protected SqlString _zIP = SqlString.Null;
		protected SqlString _pagerNumber = SqlString.Null;
		protected SqlString _stateProvince = SqlString.Null;
		protected SqlString _city = SqlString.Null;
		protected SqlString _countryID = SqlString.Null;
		
		/// <summary>
		/// Leaves every field at Null for a caller to fill through the setters.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Administrative_EmployeeProfileRow() {}
		/// <summary>
		/// The reader must already be positioned on a record, as it is after each successful Read
		/// in Execute. The constructor copies that record and does not advance the reader.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Administrative_EmployeeProfileRow(SqlDataReader reader) {
			LoadFromReader(reader);
		}
		/// <summary>
		/// Copies columns 0 through 28 by ordinal, so the procedure's column order must match these
		/// positions exactly. An inserted or reordered column shifts every later field. A column
		/// whose type doesn't match its getter, such as an int at a GetString position, throws
		/// InvalidCastException. A null or closed reader leaves all fields Null.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader) {
			if (reader != null && !reader.IsClosed) {
				// A DBNull column is skipped, so the field keeps its Null initializer; a NULL
				// middle name gives MiddleName.IsNull == true.
				if (!reader.IsDBNull(0)) _firstName = reader.GetString(0);
				if (!reader.IsDBNull(1)) _lastName = reader.GetString(1);
				if (!reader.IsDBNull(2)) _middleName = reader.GetString(2);
				if (!reader.IsDBNull(3)) _suffix = reader.GetString(3);
				if (!reader.IsDBNull(4)) _employeeID = reader.GetString(4);
				// Columns 5, 8 and 9 are read with GetInt32, which does no conversion, so the
				// procedure must return them as int; a bit column at these positions throws
				// InvalidCastException.
				if (!reader.IsDBNull(5)) _isMonitoredInRealTime = reader.GetInt32(5);
				// Columns 6, 14 and 15 must be date/time typed. The DateTime converts implicitly
				// to SqlDateTime, which throws SqlTypeException for values outside SqlDateTime's
				// range.
				if (!reader.IsDBNull(6)) _activeDate = reader.GetDateTime(6);
				if (!reader.IsDBNull(7)) _emailAddress = reader.GetString(7);
				if (!reader.IsDBNull(8)) _isScheduledIn6120CCS = reader.GetInt32(8);
				if (!reader.IsDBNull(9)) _isSupervisor = reader.GetInt32(9);
				if (!reader.IsDBNull(10)) _loginUserName = reader.GetString(10);
				if (!reader.IsDBNull(11)) _mailServer = reader.GetString(11);
				if (!reader.IsDBNull(12)) _securityRoleName = reader.GetString(12);
				if (!reader.IsDBNull(13)) _siteName = reader.GetString(13);
				if (!reader.IsDBNull(14)) _birthDate = reader.GetDateTime(14);
				if (!reader.IsDBNull(15)) _hireDate = reader.GetDateTime(15);
				if (!reader.IsDBNull(16)) _supervisorName = reader.GetString(16);
				if (!reader.IsDBNull(17)) _faxNumber = reader.GetString(17);
				if (!reader.IsDBNull(18)) _businessPhoneNumber = reader.GetString(18);
				if (!reader.IsDBNull(19)) _emergencyContactName = reader.GetString(19);
				if (!reader.IsDBNull(20)) _emergencyContactRelation = reader.GetString(20);
				if (!reader.IsDBNull(21)) _emergencyContactPhone = reader.GetString(21);
				if (!reader.IsDBNull(22)) _homePhoneNumber = reader.GetString(22);
				if (!reader.IsDBNull(23)) _streetAddress = reader.GetString(23);
				if (!reader.IsDBNull(24)) _zIP = reader.GetString(24);
				if (!reader.IsDBNull(25)) _pagerNumber = reader.GetString(25);
				if (!reader.IsDBNull(26)) _stateProvince = reader.GetString(26);
				if (!reader.IsDBNull(27)) _city = reader.GetString(27);
				if (!reader.IsDBNull(28)) _countryID = reader.GetString(28);
			}
		}
		
		public SqlString FirstName {
			get {
				return _firstName;
			}
			set {
				_firstName = value;
			}
		}
		public SqlString LastName {
			get {
				return _lastName;
			}
			set {
				_lastName = value;
			}
		}
		public SqlString MiddleName {
			get {
				return _middleName;
			}
			set {
				_middleName = value;
			}
		}
		public SqlString Suffix {
			get {
				return _suffix;
			}
			set {
				_suffix = value;
			}
		}
		public SqlString EmployeeID {
			get {
				return _employeeID;
			}
			set {
				_employeeID = value;
			}
		}
		public SqlInt32 IsMonitoredInRealTime {
			get {
				return _isMonitoredInRealTime;
			}
			set {
				_isMonitoredInRealTime = value;
			}
		}
		public SqlDateTime ActiveDate {
			get {
				return _activeDate;
			}
			set {
				_activeDate = value;
			}
		}
		public SqlString EmailAddress {
			get {
				return _emailAddress;
			}
			set {
				_emailAddress = value;
			}
		}
		public SqlInt32 IsScheduledIn6120CCS {
			get {
				return _isScheduledIn6120CCS;
			}
			set {
				_isScheduledIn6120CCS = value;
			}
		}
		public SqlInt32 IsSupervisor {
			get {
				return _isSupervisor;
			}
			set {
				_isSupervisor = value;
			}
		}
		public SqlString LoginUserName {
			get {
				return _loginUserName;
			}
			set {
				_loginUserName = value;
			}
		}
		public SqlString MailServer {
			get {
				return _mailServer;
			}
			set {
				_mailServer = value;
			}
		}
		public SqlString SecurityRoleName {
			get {
				return _securityRoleName;
			}
			set {
				_securityRoleName = value;
			}
		}
		public SqlString SiteName {
			get {
				return _siteName;
			}
			set {
				_siteName = value;
			}
		}
		public SqlDateTime BirthDate {
			get {
				return _birthDate;
			}
			set {
				_birthDate = value;
			}
		}
		public SqlDateTime HireDate {
			get {
				return _hireDate;
			}
			set {
				_hireDate = value;
			}
		}
		public SqlString SupervisorName {
			get {
				return _supervisorName;
			}
			set {
				_supervisorName = value;
			}
		}
		public SqlString FaxNumber {
			get {
				return _faxNumber;
			}
			set {
				_faxNumber = value;
			}
		}
		public SqlString BusinessPhoneNumber {
			get {
				return _businessPhoneNumber;
			}
			set {
				_businessPhoneNumber = value;
			}
		}
		public SqlString EmergencyContactName {
			get {
				return _emergencyContactName;
			}
			set {
				_emergencyContactName = value;
			}
		}
		public SqlString EmergencyContactRelation {
			get {
				return _emergencyContactRelation;
			}
			set {
				_emergencyContactRelation = value;
			}
		}
		public SqlString EmergencyContactPhone {
			get {
				return _emergencyContactPhone;
			}
			set {
				_emergencyContactPhone = value;
			}
		}
		public SqlString HomePhoneNumber {
			get {
				return _homePhoneNumber;
			}
			set {
				_homePhoneNumber = value;
			}
		}
		public SqlString StreetAddress {
			get {
				return _streetAddress;
			}
			set {
				_streetAddress = value;
			}
		}
		public SqlString ZIP {
			get {
				return _zIP;
			}
			set {
				_zIP = value;
			}
		}
		public SqlString PagerNumber {
			get {
				return _pagerNumber;
			}
			set {
				_pagerNumber = value;
			}
		}
		public SqlString StateProvince {
			get {
				return _stateProvince;
			}
			set {
				_stateProvince = value;
			}
		}
		public SqlString City {
			get {
				return _city;
			}
			set {
				_city = value;
			}
		}
		/// <summary>
		/// Filled from column 28 as a string, not as an integer.
		/// </summary>
		public SqlString CountryID {
			get {
				return _countryID;
			}
			set {
				_countryID = value;
			}
		}
	}
		
	/// <summary>
	/// Wraps one call of the procedure. Each execute method opens and closes its own connection,
	/// except ExecuteReader, which hands its open connection to the returned reader.
	/// </summary>
	public class Cmd_proc_ReportingService_Reports_Administrative_EmployeeProfile {
        /// <summary>
        /// Set from the procedure's RETURN value only when the return parameter holds a non-null
        /// value. Otherwise it keeps the value from an earlier call, starting at 0.
        /// </summary>
        protected int _returnValue;
        protected bool _fKDeviceSet;

        /// <summary>
        /// Chains to the string constructor with the value from
        /// ConnectionUtilty.GetConnectionString. The static helpers below also pass through here
        /// before their initializers overwrite ConnectionString.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Administrative_EmployeeProfile() : this(ConnectionUtilty.GetConnectionString()) { }
        protected string _connectionString = string.Empty;
		
		/// <summary>
		/// Each execute method reads this when it creates its SqlConnection, so a change takes
		/// effect on the next call.
		/// </summary>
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

		/// <summary>
		/// The default of -1 stays until an execute method succeeds. The DataSet methods store the
		/// row count of the filled table, and Execute stores the reader's RecordsAffected.
		/// </summary>
		protected int _recordsAffected = -1;
		public int RecordsAffected {
			get {
				return _recordsAffected;
			}
		}

		public Cmd_proc_ReportingService_Reports_Administrative_EmployeeProfile(string connectionString) : base() {
			ConnectionString = connectionString;
		}

		protected SqlGuid _fKDevice = SqlGuid.Null;
		public SqlGuid PIn_FKDevice {
			get {
				return _fKDevice;
			}
			set {
				_fKDevice = value;
				_fKDeviceSet = true;
			}
		}
		
		/// <summary>
		/// Returns an open reader over the procedure's result. If anything throws before the reader
		/// exists, the finally block disposes the connection and the exception propagates to the
		/// caller.
		/// </summary>
		public virtual SqlDataReader ExecuteReader() {
			SqlDataReader reader = null;
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try {
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Administrative_EmployeeProfile]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				// The ReturnValue direction receives the integer from the procedure's RETURN
				// statement.
				SqlParameter parameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameter.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter fKDeviceParameter = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				fKDeviceParameter.Direction = ParameterDirection.Input;
                // A value is sent when the property was ever assigned or holds a non-null Guid. If
                // neither holds, Value stays unassigned and SqlClient omits the parameter, so the
                // procedure's own default for @FKDevice applies. An assigned SqlGuid.Null is sent
                // as SQL NULL instead.
                if (_fKDeviceSet || !PIn_FKDevice.IsNull)
                {
					fKDeviceParameter.Value = PIn_FKDevice;
				}
				conn.Open();
				// CloseConnection ties the connection to the reader, so the caller must close or
				// dispose the returned reader to release the connection. Once a reader exists, the
				// finally block disposes only the command, and the open reader stays usable.
				reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                if (parameter.Value != null && parameter.Value != DBNull.Value)
                {
                    _returnValue = (int)parameter.Value;
				}
			} finally {
				if (reader == null) {
					conn.Dispose();
				}
				cmd.Dispose();
			}
			return reader;
		}
		
		/// <summary>
		/// Fills a new DataSet through SqlDataAdapter. Each result set becomes its own table, named
		/// Table, Table1 and so on, and RecordsAffected counts only the rows of the first.
		/// </summary>
		public virtual DataSet ExecuteDataSet() {
			DataSet ds = new DataSet();
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try {
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Administrative_EmployeeProfile]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter parameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameter.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter fKDeviceParameter = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				fKDeviceParameter.Direction = ParameterDirection.Input;
                if (_fKDeviceSet || !PIn_FKDevice.IsNull)
                {
					fKDeviceParameter.Value = PIn_FKDevice;
				}
				// The connection is opened before Fill, so the adapter leaves it open afterwards;
				// the finally block closes and disposes it.
				conn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(ds);
				// For a result of 12 employee rows, RecordsAffected becomes 12, which is the row
				// count rather than the server's affected-row count.
				_recordsAffected = ds.Tables[0].Rows.Count;
				// By this point Fill has finished reading every result, so the return parameter
				// has been populated.
				if (parameter.Value != null && parameter.Value != DBNull.Value)
                {
                    _returnValue = (int)parameter.Value;
				}
			} finally {
				if (conn.State == ConnectionState.Open) {
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}

			return ds;
		}
		
		/// <summary>
		/// Adds the result to a caller's DataSet under tableName instead of creating a new one.
		/// Both arguments are checked before any connection is made, and an empty name counts as
		/// missing. Further result sets go to tableName1, tableName2, and so on.
		/// </summary>
		public virtual void FillDataSet(DataSet ds, string tableName) {
			if (ds == null) {
				throw new ArgumentNullException("ds is null");
			}
			if (tableName == null || tableName.Length == 0) {
				throw new ArgumentNullException("tableName is null or not specified");
			}
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try {
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Administrative_EmployeeProfile]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter parameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
				parameter.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter fKDeviceParameter = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				fKDeviceParameter.Direction = ParameterDirection.Input;
				if (_fKDeviceSet || !PIn_FKDevice.IsNull) {
					fKDeviceParameter.Value = PIn_FKDevice;
				}
				conn.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				// If the DataSet already holds a table named tableName, Fill adds the new rows to
				// it, so the count below also includes rows that were there before the call.
				da.Fill(ds, tableName);
				// This counts the rows of the table named tableName.
				_recordsAffected = ds.Tables[tableName].Rows.Count;
				if (parameter.Value != null && parameter.Value != DBNull.Value) {
					_returnValue = (int)parameter.Value;
				}
			} finally {
				if (conn.State == ConnectionState.Open) {
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}
			return;
		}

		/// <summary>
		/// Reads every record into a typed row collection, one row object per Read. The reader is
		/// closed before the return value is read, because SqlClient fills return and output
		/// parameters only once the reader is closed.
		/// </summary>
		public virtual Cmd_proc_ReportingService_Reports_Administrative_EmployeeProfileRowCollection Execute() {
			Cmd_proc_ReportingService_Reports_Administrative_EmployeeProfileRowCollection resultCollection = new Cmd_proc_ReportingService_Reports_Administrative_EmployeeProfileRowCollection();
			SqlCommand cmd = new SqlCommand();
			SqlConnection conn = new SqlConnection(ConnectionString);
			try {
				cmd.Connection = conn;
				cmd.CommandText = "[dbo].[proc_ReportingService_Reports_Administrative_EmployeeProfile]";
				cmd.CommandType = CommandType.StoredProcedure;
				
				SqlParameter parameter = cmd.Parameters.Add("@RETURN_VALUE", SqlDbType.Int);
                parameter.Direction = ParameterDirection.ReturnValue;
				
				SqlParameter fKDeviceParameter = cmd.Parameters.Add("@FKDevice", SqlDbType.UniqueIdentifier);
				fKDeviceParameter.Direction = ParameterDirection.Input;
                if (_fKDeviceSet || !PIn_FKDevice.IsNull)
                {
					fKDeviceParameter.Value = PIn_FKDevice;
				}
				conn.Open();
				// Uses the default CommandBehavior, so closing the reader leaves the connection
				// open for the outer finally block to close.
				SqlDataReader reader = cmd.ExecuteReader();
				try {
					// An empty result leaves the collection empty, and the method returns that
					// empty collection rather than null.
					while (reader.Read()) {
						Cmd_proc_ReportingService_Reports_Administrative_EmployeeProfileRow row = new Cmd_proc_ReportingService_Reports_Administrative_EmployeeProfileRow(reader);
						resultCollection.Add(row);
					}
				} finally {
					// RecordsAffected is read after Close because its value is final only then.
					// SqlClient reports -1 for SELECT-only batches, so this number need not equal
					// the number of rows in the collection.
					if (!reader.IsClosed) {
						reader.Close();
						_recordsAffected = reader.RecordsAffected;
					}
				}
                if (parameter.Value != null && parameter.Value != DBNull.Value)
                {
                    _returnValue = (int)parameter.Value;
				}
			} finally {
				if (conn.State == ConnectionState.Open) {
					conn.Close();
				}
				conn.Dispose();
				cmd.Dispose();
			}

			return resultCollection;
		}
		/// <summary>
		/// Builds a new instance from the arguments and returns its open reader. The caller owns
		/// the reader and, through CloseConnection, its connection. Because the initializer always
		/// goes through the setter, passing SqlGuid.Null sends NULL rather than leaving the
		/// procedure's default in place.
		/// </summary>
		public static SqlDataReader ExecuteReader(string connectionString, SqlGuid fKDevice) {
			return new Cmd_proc_ReportingService_Reports_Administrative_EmployeeProfile {
				ConnectionString = connectionString,
				PIn_FKDevice = fKDevice
			}.ExecuteReader();
		}
		/// <summary>
		/// Uses the same initializer path as the reader helper. The temporary instance is
		/// discarded, so ReturnValue and RecordsAffected from this run can't be read.
		/// </summary>
		public static DataSet ExecuteDataSet(string connectionString, SqlGuid fKDevice) {
			return new Cmd_proc_ReportingService_Reports_Administrative_EmployeeProfile {
				ConnectionString = connectionString,
				PIn_FKDevice = fKDevice
			}.ExecuteDataSet();
		}

		public static Cmd_proc_ReportingService_Reports_Administrative_EmployeeProfileRowCollection Execute(string connectionString, SqlGuid fKDevice) {
			return new Cmd_proc_ReportingService_Reports_Administrative_EmployeeProfile {
				ConnectionString = connectionString,
				PIn_FKDevice = fKDevice
			}.Execute();
		}
	}
}
