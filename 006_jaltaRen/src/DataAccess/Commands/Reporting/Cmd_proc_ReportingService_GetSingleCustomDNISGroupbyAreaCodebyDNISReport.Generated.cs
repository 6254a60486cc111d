/*
 * Defines a serializable object that holds one row of the stored procedure's result: 36 SQL-typed
 * fields, each starting as its type's Null. The reader constructor copies the reader's current row
 * into these fields by column position, and the public properties then read or replace each field
 * with no checks. Because columns are matched by position and not by name, the procedure's column
 * order and types decide which field gets each value. The command class's Execute method builds
 * one of these objects for every row it reads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting{
	[Serializable()]
	public class Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow {
		/// <summary>
		/// Every field starts as its type's Null rather than a CLR default, so a column that comes
		/// back as DB NULL stays distinguishable from a real 0, false, empty string or Guid.Empty.
		/// </summary>
		protected SqlGuid _pkey = SqlGuid.Null;
		protected SqlInt32 _fKReport = SqlInt32.Null;
		protected SqlGuid _fKSchedule = SqlGuid.Null;
		protected SqlDateTime _requestDate = SqlDateTime.Null;
		protected SqlDateTime _flatRequestDate = SqlDateTime.Null;
		protected SqlGuid _fKUser = SqlGuid.Null;
		protected SqlInt32 _fKState = SqlInt32.Null;
		protected SqlInt32 _fKOutputLanguage = SqlInt32.Null;
		protected SqlString _dataSetFileName = SqlString.Null;
		protected SqlBoolean _excelDistIncludeChart = SqlBoolean.Null;
		protected SqlGuid _excelDistFKMailGroup = SqlGuid.Null;
		protected SqlBoolean _excelDistPrintOut = SqlBoolean.Null;
		protected SqlInt32 _excelDistFKPrintState = SqlInt32.Null;
		protected SqlInt32 _excelDistFKMailState = SqlInt32.Null;
		protected SqlGuid _excelDistFKMailContact = SqlGuid.Null;
		protected SqlString _excelDistEmailSpecifiedAddress = SqlString.Null;
		protected SqlDateTime _startDate = SqlDateTime.Null;
		protected SqlDateTime _endDate = SqlDateTime.Null;
		protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
		protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
		protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
		protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
		protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
		protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
		protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
		protected SqlInt32 _fKInterval_StartHour = SqlInt32.Null;
		protected SqlInt32 _fKInterval_EndHour = SqlInt32.Null;
		protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
		protected SqlGuid _fKDNISGroup = SqlGuid.Null;
		protected SqlGuid _fKBaseReport = SqlGuid.Null;
		protected SqlString _scheduleName = SqlString.Null;
		protected SqlString _loginUserName = SqlString.Null;
		protected SqlString _excelMailGroupName = SqlString.Null;
		protected SqlString _reporting = SqlString.Null;
		protected SqlString _deviceName = SqlString.Null;
		protected SqlString _excelMailContactName = SqlString.Null;
		
		
		/// <summary>
		/// Leaves every field Null, so callers can build a row by hand and set only the properties
		/// they need.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow() {
		}
		
		/// <summary>
		/// Copies the row the reader is currently positioned on and does not call Read itself, so
		/// the caller must have called Read and got true first; Execute does this in its loop.
		/// </summary>
		public Cmd_proc_ReportingService_GetSingleCustomDNISGroupbyAreaCodebyDNISReportRow(SqlDataReader reader) {
			LoadFromReader(reader);
		}
		
		/// <summary>
		/// Reads columns 0 through 35 by ordinal, so the result set must have those columns in this
		/// exact order with matching SQL types. A swapped column makes a typed getter throw
		/// InvalidCastException, or puts a value of the same type into the wrong field without
		/// error. Columns after 35 are ignored. A null or closed reader leaves every field Null
		/// without any error.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader) {
			if (reader != null && !reader.IsClosed) {
				// Each typed getter throws on DB NULL, so every column is tested first and the
				// field keeps its Null value when the column is empty.
				if (!reader.IsDBNull(0)) {
					// Columns 0, 2, 5, 10, 14, 28 and 29 are read as uniqueidentifier values;
					// columns 1, 6, 7, 12, 13, 25, 26 and 27 as int.
					_pkey = reader.GetGuid(0);
				}
				if (!reader.IsDBNull(1)) {
					_fKReport = reader.GetInt32(1);
				}
				if (!reader.IsDBNull(2)) {
					_fKSchedule = reader.GetGuid(2);
				}
				if (!reader.IsDBNull(3)) {
					// GetDateTime returns a DateTime that is converted to SqlDateTime on
					// assignment. That conversion throws for dates outside SqlDateTime's range of
					// 1753 to 9999, so such a value ends the load part way through.
					_requestDate = reader.GetDateTime(3);
				}
				if (!reader.IsDBNull(4)) {
					_flatRequestDate = reader.GetDateTime(4);
				}
				if (!reader.IsDBNull(5)) {
					_fKUser = reader.GetGuid(5);
				}
				if (!reader.IsDBNull(6)) {
					_fKState = reader.GetInt32(6);
				}
				if (!reader.IsDBNull(7)) {
					_fKOutputLanguage = reader.GetInt32(7);
				}
				if (!reader.IsDBNull(8)) {
					_dataSetFileName = reader.GetString(8);
				}
				if (!reader.IsDBNull(9)) {
					// Columns 9, 11 and 18 to 24 are read with GetBoolean and must be bit columns.
					_excelDistIncludeChart = reader.GetBoolean(9);
				}
				if (!reader.IsDBNull(10)) {
					_excelDistFKMailGroup = reader.GetGuid(10);
				}
				if (!reader.IsDBNull(11)) {
					_excelDistPrintOut = reader.GetBoolean(11);
				}
				if (!reader.IsDBNull(12)) {
					_excelDistFKPrintState = reader.GetInt32(12);
				}
				if (!reader.IsDBNull(13)) {
					_excelDistFKMailState = reader.GetInt32(13);
				}
				if (!reader.IsDBNull(14)) {
					_excelDistFKMailContact = reader.GetGuid(14);
				}
				if (!reader.IsDBNull(15)) {
					_excelDistEmailSpecifiedAddress = reader.GetString(15);
				}
				if (!reader.IsDBNull(16)) {
					_startDate = reader.GetDateTime(16);
				}
				if (!reader.IsDBNull(17)) {
					_endDate = reader.GetDateTime(17);
				}
				if (!reader.IsDBNull(18)) {
					// Columns 18 to 24 fill the seven per-weekday flags in the order Monday to
					// Sunday, each mapped one-to-one by position.
					_includeDataForMon = reader.GetBoolean(18);
				}
				if (!reader.IsDBNull(19)) {
					_includeDataForTue = reader.GetBoolean(19);
				}
				if (!reader.IsDBNull(20)) {
					_includeDataForWed = reader.GetBoolean(20);
				}
				if (!reader.IsDBNull(21)) {
					_includeDataForThu = reader.GetBoolean(21);
				}
				if (!reader.IsDBNull(22)) {
					_includeDataForFri = reader.GetBoolean(22);
				}
				if (!reader.IsDBNull(23)) {
					_includeDataForSat = reader.GetBoolean(23);
				}
				if (!reader.IsDBNull(24)) {
					_includeDataForSun = reader.GetBoolean(24);
				}
				if (!reader.IsDBNull(25)) {
					_fKInterval_StartHour = reader.GetInt32(25);
				}
				if (!reader.IsDBNull(26)) {
					_fKInterval_EndHour = reader.GetInt32(26);
				}
				if (!reader.IsDBNull(27)) {
					_fKReportPeriodInterval = reader.GetInt32(27);
				}
				if (!reader.IsDBNull(28)) {
					_fKDNISGroup = reader.GetGuid(28);
				}
				if (!reader.IsDBNull(29)) {
					_fKBaseReport = reader.GetGuid(29);
				}
				if (!reader.IsDBNull(30)) {
					// Columns 30 to 35 are read as strings; a text column that is NULL becomes
					// SqlString.Null, not an empty string.
					_scheduleName = reader.GetString(30);
				}
				if (!reader.IsDBNull(31)) {
					_loginUserName = reader.GetString(31);
				}
				if (!reader.IsDBNull(32)) {
					_excelMailGroupName = reader.GetString(32);
				}
				if (!reader.IsDBNull(33)) {
					_reporting = reader.GetString(33);
				}
				if (!reader.IsDBNull(34)) {
					_deviceName = reader.GetString(34);
				}
				if (!reader.IsDBNull(35)) {
					_excelMailContactName = reader.GetString(35);
				}
			}
		}
		
		/// <summary>
		/// Each property below is a plain pass-through to its field. Setters accept the type's Null
		/// and do no range or format checks, so a value set here is only as valid as the caller
		/// makes it.
		/// </summary>
		public SqlGuid Pkey {
			get {
				return _pkey;
			}
			set {
				_pkey = value;
			}
		}
		
		public SqlInt32 FKReport {
			get {
				return _fKReport;
			}
			set {
				_fKReport = value;
			}
		}
		
		public SqlGuid FKSchedule {
			get {
				return _fKSchedule;
			}
			set {
				_fKSchedule = value;
			}
		}
		
		/// <summary>
		/// RequestDate and FlatRequestDate come from separate columns (3 and 4) and are never
		/// derived from one another in this class.
		/// </summary>
		public SqlDateTime RequestDate {
			get {
				return _requestDate;
			}
			set {
				_requestDate = value;
			}
		}
		
		public SqlDateTime FlatRequestDate {
			get {
				return _flatRequestDate;
			}
			set {
				_flatRequestDate = value;
			}
		}
		
		public SqlGuid FKUser {
			get {
				return _fKUser;
			}
			set {
				_fKUser = value;
			}
		}
		
		public SqlInt32 FKState {
			get {
				return _fKState;
			}
			set {
				_fKState = value;
			}
		}
		
		public SqlInt32 FKOutputLanguage {
			get {
				return _fKOutputLanguage;
			}
			set {
				_fKOutputLanguage = value;
			}
		}
		
		public SqlString DataSetFileName {
			get {
				return _dataSetFileName;
			}
			set {
				_dataSetFileName = value;
			}
		}
		
		public SqlBoolean ExcelDistIncludeChart {
			get {
				return _excelDistIncludeChart;
			}
			set {
				_excelDistIncludeChart = value;
			}
		}
		
		public SqlGuid ExcelDistFKMailGroup {
			get {
				return _excelDistFKMailGroup;
			}
			set {
				_excelDistFKMailGroup = value;
			}
		}
		
		public SqlBoolean ExcelDistPrintOut {
			get {
				return _excelDistPrintOut;
			}
			set {
				_excelDistPrintOut = value;
			}
		}
		
		public SqlInt32 ExcelDistFKPrintState {
			get {
				return _excelDistFKPrintState;
			}
			set {
				_excelDistFKPrintState = value;
			}
		}
		
		public SqlInt32 ExcelDistFKMailState {
			get {
				return _excelDistFKMailState;
			}
			set {
				_excelDistFKMailState = value;
			}
		}
		
		public SqlGuid ExcelDistFKMailContact {
			get {
				return _excelDistFKMailContact;
			}
			set {
				_excelDistFKMailContact = value;
			}
		}
		
		public SqlString ExcelDistEmailSpecifiedAddress {
			get {
				return _excelDistEmailSpecifiedAddress;
			}
			set {
				_excelDistEmailSpecifiedAddress = value;
			}
		}
		
		/// <summary>
		/// StartDate and EndDate are loaded independently from columns 16 and 17, and nothing here
		/// checks that the start comes before the end.
		/// </summary>
		public SqlDateTime StartDate {
			get {
				return _startDate;
			}
			set {
				_startDate = value;
			}
		}
		
		public SqlDateTime EndDate {
			get {
				return _endDate;
			}
			set {
				_endDate = value;
			}
		}
		
		public SqlBoolean IncludeDataForMon {
			get {
				return _includeDataForMon;
			}
			set {
				_includeDataForMon = value;
			}
		}
		
		public SqlBoolean IncludeDataForTue {
			get {
				return _includeDataForTue;
			}
			set {
				_includeDataForTue = value;
			}
		}
		
		public SqlBoolean IncludeDataForWed {
			get {
				return _includeDataForWed;
			}
			set {
				_includeDataForWed = value;
			}
		}
		
		public SqlBoolean IncludeDataForThu {
			get {
				return _includeDataForThu;
			}
			set {
				_includeDataForThu = value;
			}
		}
		
		public SqlBoolean IncludeDataForFri {
			get {
				return _includeDataForFri;
			}
			set {
				_includeDataForFri = value;
			}
		}
		
		public SqlBoolean IncludeDataForSat {
			get {
				return _includeDataForSat;
			}
			set {
				_includeDataForSat = value;
			}
		}
		
		public SqlBoolean IncludeDataForSun {
			get {
				return _includeDataForSun;
			}
			set {
				_includeDataForSun = value;
			}
		}
		
		/// <summary>
		/// The two interval values are int columns 25 and 26, stored as given with no check on
		/// their range or order.
		/// </summary>
		public SqlInt32 FKInterval_StartHour {
			get {
				return _fKInterval_StartHour;
			}
			set {
				_fKInterval_StartHour = value;
			}
		}
		
		public SqlInt32 FKInterval_EndHour {
			get {
				return _fKInterval_EndHour;
			}
			set {
				_fKInterval_EndHour = value;
			}
		}
		
		public SqlInt32 FKReportPeriodInterval {
			get {
				return _fKReportPeriodInterval;
			}
			set {
				_fKReportPeriodInterval = value;
			}
		}
		
		public SqlGuid FKDNISGroup {
			get {
				return _fKDNISGroup;
			}
			set {
				_fKDNISGroup = value;
			}
		}
		
		public SqlGuid FKBaseReport {
			get {
				return _fKBaseReport;
			}
			set {
				_fKBaseReport = value;
			}
		}
		
		/// <summary>
		/// The name and text properties from here on come from columns 30 to 35 and are stored
		/// exactly as returned.
		/// </summary>
		public SqlString ScheduleName {
			get {
				return _scheduleName;
			}
			set {
				_scheduleName = value;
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
		
		public SqlString ExcelMailGroupName {
			get {
				return _excelMailGroupName;
			}
			set {
				_excelMailGroupName = value;
			}
		}
		
		public SqlString Reporting {
			get {
				return _reporting;
			}
			set {
				_reporting = value;
			}
		}
		
		public SqlString DeviceName {
			get {
				return _deviceName;
			}
			set {
				_deviceName = value;
			}
		}
		
		public SqlString ExcelMailContactName {
			get {
				return _excelMailContactName;
			}
			set {
				_excelMailContactName = value;
			}
		}
		
	}
	
}
