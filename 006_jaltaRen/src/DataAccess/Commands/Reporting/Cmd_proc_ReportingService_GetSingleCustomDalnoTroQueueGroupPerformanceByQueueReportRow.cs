namespace jaltaRen.DataAccess.Commands.Reporting {
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;
	/// <summary>
	///	Represents a strong type row of proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
	/// </summary>
	[Serializable()]
	public class Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow {

		#region Private Data Members
		//	row data variables
		protected	System.Data.SqlTypes.SqlGuid	_pkey = System.Data.SqlTypes.SqlGuid.Null;
		/// <summary>
		/// Every field starts as the matching SqlTypes Null, so a column the reader reports as
		/// DBNull leaves the field Null rather than a default such as zero, false or an empty Guid.
		/// Callers must test IsNull before reading Value.
		/// </summary>
		protected	System.Data.SqlTypes.SqlInt32	_fKReport = System.Data.SqlTypes.SqlInt32.Null;
		protected	System.Data.SqlTypes.SqlGuid	_fKSchedule = System.Data.SqlTypes.SqlGuid.Null;
		protected	System.Data.SqlTypes.SqlDateTime	_requestDate = System.Data.SqlTypes.SqlDateTime.Null;
		protected	System.Data.SqlTypes.SqlDateTime	_flatRequestDate = System.Data.SqlTypes.SqlDateTime.Null;
		protected	System.Data.SqlTypes.SqlGuid	_fKUser = System.Data.SqlTypes.SqlGuid.Null;
		protected	System.Data.SqlTypes.SqlInt32	_fKState = System.Data.SqlTypes.SqlInt32.Null;
		protected	System.Data.SqlTypes.SqlInt32	_fKOutputLanguage = System.Data.SqlTypes.SqlInt32.Null;
		protected	System.Data.SqlTypes.SqlString	_dataSetFileName = System.Data.SqlTypes.SqlString.Null;
		protected	System.Data.SqlTypes.SqlBoolean	_excelDistIncludeChart = System.Data.SqlTypes.SqlBoolean.Null;
		protected	System.Data.SqlTypes.SqlGuid	_excelDistFKMailGroup = System.Data.SqlTypes.SqlGuid.Null;
		protected	System.Data.SqlTypes.SqlBoolean	_excelDistPrintOut = System.Data.SqlTypes.SqlBoolean.Null;
		protected	System.Data.SqlTypes.SqlInt32	_excelDistFKPrintState = System.Data.SqlTypes.SqlInt32.Null;
		protected	System.Data.SqlTypes.SqlInt32	_excelDistFKMailState = System.Data.SqlTypes.SqlInt32.Null;
		protected	System.Data.SqlTypes.SqlGuid	_excelDistFKMailContact = System.Data.SqlTypes.SqlGuid.Null;
		protected	System.Data.SqlTypes.SqlString	_excelDistEmailSpecifiedAddress = System.Data.SqlTypes.SqlString.Null;
		protected	System.Data.SqlTypes.SqlDateTime	_startDate = System.Data.SqlTypes.SqlDateTime.Null;
		protected	System.Data.SqlTypes.SqlDateTime	_endDate = System.Data.SqlTypes.SqlDateTime.Null;
		protected	System.Data.SqlTypes.SqlBoolean	_includeDataForMon = System.Data.SqlTypes.SqlBoolean.Null;
		protected	System.Data.SqlTypes.SqlBoolean	_includeDataForTue = System.Data.SqlTypes.SqlBoolean.Null;
		protected	System.Data.SqlTypes.SqlBoolean	_includeDataForWed = System.Data.SqlTypes.SqlBoolean.Null;
		protected	System.Data.SqlTypes.SqlBoolean	_includeDataForThu = System.Data.SqlTypes.SqlBoolean.Null;
		protected	System.Data.SqlTypes.SqlBoolean	_includeDataForFri = System.Data.SqlTypes.SqlBoolean.Null;
		protected	System.Data.SqlTypes.SqlBoolean	_includeDataForSat = System.Data.SqlTypes.SqlBoolean.Null;
		protected	System.Data.SqlTypes.SqlBoolean	_includeDataForSun = System.Data.SqlTypes.SqlBoolean.Null;
		protected	System.Data.SqlTypes.SqlBoolean	_overMidnight = System.Data.SqlTypes.SqlBoolean.Null;
		protected	System.Data.SqlTypes.SqlGuid	_fKQueueGroup = System.Data.SqlTypes.SqlGuid.Null;
		protected	System.Data.SqlTypes.SqlInt32	_fKHighTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
		protected	System.Data.SqlTypes.SqlInt32	_fKLowTimeInterval = System.Data.SqlTypes.SqlInt32.Null;
		protected	System.Data.SqlTypes.SqlGuid	_fKBaseReport = System.Data.SqlTypes.SqlGuid.Null;
		protected	System.Data.SqlTypes.SqlString	_scheduleName = System.Data.SqlTypes.SqlString.Null;
		protected	System.Data.SqlTypes.SqlString	_loginUserName = System.Data.SqlTypes.SqlString.Null;
		protected	System.Data.SqlTypes.SqlString	_excelMailGroupName = System.Data.SqlTypes.SqlString.Null;
		protected	System.Data.SqlTypes.SqlString	_reporting = System.Data.SqlTypes.SqlString.Null;
		protected	System.Data.SqlTypes.SqlString	_deviceName = System.Data.SqlTypes.SqlString.Null;
		protected	System.Data.SqlTypes.SqlString	_excelMailContactName = System.Data.SqlTypes.SqlString.Null;
		#endregion

		#region Constructors
		/// <summary>
		/// Create an empty row
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow() {
		}
		
		/// <summary>
		/// Create a row populating values from the reader
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReportRow(System.Data.SqlClient.SqlDataReader reader) {
			// The row is filled from whatever record the reader is positioned on; the caller must
			// have called Read() and got true first, or the typed getters throw.
			LoadFromReader(reader);
		}
		#endregion

		#region Methods
		/// <summary>
		/// Columns are read by ordinal, not by name, so the order here must match the procedure's
		/// select list exactly. Adding, removing or reordering a column in the procedure shifts
		/// every later index and either throws an InvalidCastException or silently loads the wrong
		/// column into a field of the same type.
		/// </summary>
		protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader) {
			#region Load Member Variables
			// A null or closed reader is ignored rather than rejected, which yields a row whose
			// fields are all Null and is indistinguishable from a row whose columns were all
			// DBNull.
			if (reader != null && !reader.IsClosed) {
				// Each column is checked for DBNull before its typed getter, because GetGuid,
				// GetInt32 and the others throw on a null value.
				if (!reader.IsDBNull(0)) {
					_pkey = (System.Data.SqlTypes.SqlGuid)reader.GetGuid(0);
				}
				if (!reader.IsDBNull(1)) {
					_fKReport = (System.Data.SqlTypes.SqlInt32)reader.GetInt32(1);
				}
				if (!reader.IsDBNull(2)) {
					_fKSchedule = (System.Data.SqlTypes.SqlGuid)reader.GetGuid(2);
				}
				if (!reader.IsDBNull(3)) {
					_requestDate = (System.Data.SqlTypes.SqlDateTime)reader.GetDateTime(3);
				}
				if (!reader.IsDBNull(4)) {
					_flatRequestDate = (System.Data.SqlTypes.SqlDateTime)reader.GetDateTime(4);
				}
				if (!reader.IsDBNull(5)) {
					_fKUser = (System.Data.SqlTypes.SqlGuid)reader.GetGuid(5);
				}
				if (!reader.IsDBNull(6)) {
					_fKState = (System.Data.SqlTypes.SqlInt32)reader.GetInt32(6);
				}
				if (!reader.IsDBNull(7)) {
					_fKOutputLanguage = (System.Data.SqlTypes.SqlInt32)reader.GetInt32(7);
				}
				if (!reader.IsDBNull(8)) {
					// GetString requires a character column; a procedure change to a non-string
					// type here fails with an InvalidCastException rather than converting.
					_dataSetFileName = (System.Data.SqlTypes.SqlString)reader.GetString(8);
				}
				if (!reader.IsDBNull(9)) {
					_excelDistIncludeChart = (System.Data.SqlTypes.SqlBoolean)reader.GetBoolean(9);
				}
				if (!reader.IsDBNull(10)) {
					_excelDistFKMailGroup = (System.Data.SqlTypes.SqlGuid)reader.GetGuid(10);
				}
				if (!reader.IsDBNull(11)) {
					_excelDistPrintOut = (System.Data.SqlTypes.SqlBoolean)reader.GetBoolean(11);
				}
				if (!reader.IsDBNull(12)) {
					_excelDistFKPrintState = (System.Data.SqlTypes.SqlInt32)reader.GetInt32(12);
				}
				if (!reader.IsDBNull(13)) {
					_excelDistFKMailState = (System.Data.SqlTypes.SqlInt32)reader.GetInt32(13);
				}
				if (!reader.IsDBNull(14)) {
					_excelDistFKMailContact = (System.Data.SqlTypes.SqlGuid)reader.GetGuid(14);
				}
				if (!reader.IsDBNull(15)) {
					_excelDistEmailSpecifiedAddress = (System.Data.SqlTypes.SqlString)reader.GetString(15);
				}
				if (!reader.IsDBNull(16)) {
					// The date range is loaded as two independent values; nothing here checks that
					// StartDate is not after EndDate or that either is present.
					_startDate = (System.Data.SqlTypes.SqlDateTime)reader.GetDateTime(16);
				}
				if (!reader.IsDBNull(17)) {
					_endDate = (System.Data.SqlTypes.SqlDateTime)reader.GetDateTime(17);
				}
				if (!reader.IsDBNull(18)) {
					// The seven weekday flags are separate nullable booleans, so Null, false and
					// true are three distinct states for each day; a day left Null is not the same
					// as excluded.
					_includeDataForMon = (System.Data.SqlTypes.SqlBoolean)reader.GetBoolean(18);
				}
				if (!reader.IsDBNull(19)) {
					_includeDataForTue = (System.Data.SqlTypes.SqlBoolean)reader.GetBoolean(19);
				}
				if (!reader.IsDBNull(20)) {
					_includeDataForWed = (System.Data.SqlTypes.SqlBoolean)reader.GetBoolean(20);
				}
				if (!reader.IsDBNull(21)) {
					_includeDataForThu = (System.Data.SqlTypes.SqlBoolean)reader.GetBoolean(21);
				}
				if (!reader.IsDBNull(22)) {
					_includeDataForFri = (System.Data.SqlTypes.SqlBoolean)reader.GetBoolean(22);
				}
				if (!reader.IsDBNull(23)) {
					_includeDataForSat = (System.Data.SqlTypes.SqlBoolean)reader.GetBoolean(23);
				}
				if (!reader.IsDBNull(24)) {
					_includeDataForSun = (System.Data.SqlTypes.SqlBoolean)reader.GetBoolean(24);
				}
				if (!reader.IsDBNull(25)) {
					// OverMidnight is carried alongside the two time-interval keys but is not
					// combined with them here; any interpretation of the interval pair is left to
					// the caller.
					_overMidnight = (System.Data.SqlTypes.SqlBoolean)reader.GetBoolean(25);
				}
				if (!reader.IsDBNull(26)) {
					_fKQueueGroup = (System.Data.SqlTypes.SqlGuid)reader.GetGuid(26);
				}
				if (!reader.IsDBNull(27)) {
					// The high and low interval keys are stored as read; no ordering between them
					// is enforced.
					_fKHighTimeInterval = (System.Data.SqlTypes.SqlInt32)reader.GetInt32(27);
				}
				if (!reader.IsDBNull(28)) {
					_fKLowTimeInterval = (System.Data.SqlTypes.SqlInt32)reader.GetInt32(28);
				}
				if (!reader.IsDBNull(29)) {
					// FKBaseReport echoes the key the command was called with, so it can be
					// compared against the request to confirm which report was loaded.
					_fKBaseReport = (System.Data.SqlTypes.SqlGuid)reader.GetGuid(29);
				}
				if (!reader.IsDBNull(30)) {
					_scheduleName = (System.Data.SqlTypes.SqlString)reader.GetString(30);
				}
				if (!reader.IsDBNull(31)) {
					_loginUserName = (System.Data.SqlTypes.SqlString)reader.GetString(31);
				}
				if (!reader.IsDBNull(32)) {
					_excelMailGroupName = (System.Data.SqlTypes.SqlString)reader.GetString(32);
				}
				if (!reader.IsDBNull(33)) {
					_reporting = (System.Data.SqlTypes.SqlString)reader.GetString(33);
				}
				if (!reader.IsDBNull(34)) {
					_deviceName = (System.Data.SqlTypes.SqlString)reader.GetString(34);
				}
				if (!reader.IsDBNull(35)) {
					_excelMailContactName = (System.Data.SqlTypes.SqlString)reader.GetString(35);
				}
			}
			#endregion Load Member Variables
		}
		#endregion

		#region Properties
		/// <summary>
		/// Value of the PKey column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlGuid Pkey { 
			// Setters accept any value, including Null, with no validation, so a row can be edited
			// into a state the procedure never returned.
			set { _pkey = value;}
			get { return _pkey;}
		}
		/// <summary>
		/// Value of the FKReport column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 FKReport { 
			set { _fKReport = value; }
			get { return _fKReport; }
		}
		/// <summary>
		/// Value of the FKSchedule column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlGuid FKSchedule { 
			set { _fKSchedule = value; }
			get { return _fKSchedule; }
		}
		/// <summary>
		/// Value of the RequestDate column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime RequestDate { 
			set { _requestDate = value; }
			get { return _requestDate; }
		}
		/// <summary>
		/// Value of the FlatRequestDate column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime FlatRequestDate { 
			set { _flatRequestDate = value; }
			get { return _flatRequestDate; }
		}
		/// <summary>
		/// Value of the FKUser column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlGuid FKUser { 
			set { _fKUser = value; }
			get { return _fKUser; }
		}
		/// <summary>
		/// Value of the FKState column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 FKState { 
			set { _fKState = value; }
			get { return _fKState; }
		}
		/// <summary>
		/// Value of the FKOutputLanguage column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 FKOutputLanguage { 
			set { _fKOutputLanguage = value; }
			get { return _fKOutputLanguage; }
		}
		/// <summary>
		/// Value of the DataSetFileName column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlString DataSetFileName { 
			set { _dataSetFileName = value; }
			get { return _dataSetFileName; }
		}
		/// <summary>
		/// Value of the ExcelDistIncludeChart column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean ExcelDistIncludeChart { 
			set { _excelDistIncludeChart = value; }
			get { return _excelDistIncludeChart; }
		}
		/// <summary>
		/// Value of the ExcelDistFKMailGroup column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlGuid ExcelDistFKMailGroup { 
			set { _excelDistFKMailGroup = value; }
			get { return _excelDistFKMailGroup; }
		}
		/// <summary>
		/// Value of the ExcelDistPrintOut column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean ExcelDistPrintOut { 
			set { _excelDistPrintOut = value; }
			get { return _excelDistPrintOut; }
		}
		/// <summary>
		/// Value of the ExcelDistFKPrintState column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 ExcelDistFKPrintState { 
			set { _excelDistFKPrintState = value; }
			get { return _excelDistFKPrintState; }
		}
		/// <summary>
		/// Value of the ExcelDistFKMailState column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 ExcelDistFKMailState { 
			set { _excelDistFKMailState = value; }
			get { return _excelDistFKMailState; }
		}
		/// <summary>
		/// Value of the ExcelDistFKMailContact column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlGuid ExcelDistFKMailContact { 
			set { _excelDistFKMailContact = value; }
			get { return _excelDistFKMailContact; }
		}
		/// <summary>
		/// Value of the ExcelDistEmailSpecifiedAddress column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlString ExcelDistEmailSpecifiedAddress { 
			set { _excelDistEmailSpecifiedAddress = value; }
			get { return _excelDistEmailSpecifiedAddress; }
		}
		/// <summary>
		/// Value of the StartDate column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime StartDate { 
			set { _startDate = value; }
			get { return _startDate; }
		}
		/// <summary>
		/// Value of the EndDate column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlDateTime EndDate { 
			set { _endDate = value; }
			get { return _endDate; }
		}
		/// <summary>
		/// Value of the IncludeDataForMon column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean IncludeDataForMon { 
			set { _includeDataForMon = value; }
			get { return _includeDataForMon; }
		}
		/// <summary>
		/// Value of the IncludeDataForTue column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean IncludeDataForTue { 
			set { _includeDataForTue = value; }
			get { return _includeDataForTue; }
		}
		/// <summary>
		/// Value of the IncludeDataForWed column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean IncludeDataForWed { 
			set { _includeDataForWed = value; }
			get { return _includeDataForWed; }
		}
		/// <summary>
		/// Value of the IncludeDataForThu column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean IncludeDataForThu { 
			set { _includeDataForThu = value; }
			get { return _includeDataForThu; }
		}
		/// <summary>
		/// Value of the IncludeDataForFri column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean IncludeDataForFri { 
			set { _includeDataForFri = value; }
			get { return _includeDataForFri; }
		}
		/// <summary>
		/// Value of the IncludeDataForSat column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean IncludeDataForSat { 
			set { _includeDataForSat = value; }
			get { return _includeDataForSat; }
		}
		/// <summary>
		/// Value of the IncludeDataForSun column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean IncludeDataForSun { 
			set { _includeDataForSun = value; }
			get { return _includeDataForSun; }
		}
		/// <summary>
		/// Value of the OverMidnight column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlBoolean OverMidnight { 
			set { _overMidnight = value; }
			get { return _overMidnight; }
		}
		/// <summary>
		/// Value of the FKQueueGroup column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlGuid FKQueueGroup { 
			set { _fKQueueGroup = value; }
			get { return _fKQueueGroup; }
		}
		/// <summary>
		/// Value of the FKHighTimeInterval column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 FKHighTimeInterval { 
			set { _fKHighTimeInterval = value; }
			get { return _fKHighTimeInterval; }
		}
		/// <summary>
		/// Value of the FKLowTimeInterval column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlInt32 FKLowTimeInterval { 
			set { _fKLowTimeInterval = value; }
			get { return _fKLowTimeInterval; }
		}
		/// <summary>
		/// Value of the FKBaseReport column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlGuid FKBaseReport { 
			set { _fKBaseReport = value; }
			get { return _fKBaseReport; }
		}
		/// <summary>
		/// Value of the ScheduleName column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlString ScheduleName { 
			set { _scheduleName = value; }
			get { return _scheduleName; }
		}
		/// <summary>
		/// Value of the LoginUserName column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlString LoginUserName { 
			set { _loginUserName = value; }
			get { return _loginUserName; }
		}
		/// <summary>
		/// Value of the ExcelMailGroupName column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlString ExcelMailGroupName { 
			set { _excelMailGroupName = value; }
			get { return _excelMailGroupName; }
		}
		/// <summary>
		/// Value of the Reporting column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlString Reporting { 
			set { _reporting = value; }
			get { return _reporting; }
		}
		/// <summary>
		/// Value of the DeviceName column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlString DeviceName { 
			set { _deviceName = value; }
			get { return _deviceName; }
		}
		/// <summary>
		/// Value of the ExcelMailContactName column returned by the procedure proc_ReportingService_GetSingleCustomDalnoTroQueueGroupPerformanceByQueueReport
		/// </summary>
		public System.Data.SqlTypes.SqlString ExcelMailContactName { 
			set { _excelMailContactName = value; }
			get { return _excelMailContactName; }
		}
		#endregion
	}
}
