/*
 * Holds one result row of the stored procedure as forty nullable SqlTypes fields, one per column,
 * in the order the procedure returns them. The reader constructor copies the current row by
 * ordinal through LoadFromReader, and the command's Execute creates one such object per Read. A
 * column that is DBNull leaves its field at the type's Null value. Every public property is a
 * plain get and set over its field, so rows can also be built or edited by hand, and the
 * Serializable attribute lets instances go through formatter-based .NET serialization.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	[Serializable()]	
	public class	Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow
	{

		/// <summary>
		/// Each field starts as its type's Null, and fields are declared in the same order as
		/// reader ordinals 0 to 39. Adding or reordering a column in the procedure therefore means
		/// changing both this list and LoadFromReader.
		/// </summary>
		protected SqlGuid	_pkey = SqlGuid.Null;
		protected SqlInt32	_fKReport = SqlInt32.Null;
		protected SqlGuid	_fKSchedule = SqlGuid.Null;
		protected SqlDateTime	_requestDate = SqlDateTime.Null;
		protected SqlDateTime	_flatRequestDate = SqlDateTime.Null;
		protected SqlGuid	_fKUser = SqlGuid.Null;
		protected SqlInt32	_fKState = SqlInt32.Null;
		protected SqlInt32	_fKOutputLanguage = SqlInt32.Null;
		protected SqlString	_dataSetFileName = SqlString.Null;
		protected SqlBoolean	_excelDistIncludeChart = SqlBoolean.Null;
		protected SqlGuid	_excelDistFKMailGroup = SqlGuid.Null;
		protected SqlBoolean	_excelDistPrintOut = SqlBoolean.Null;
		protected SqlInt32	_excelDistFKPrintState = SqlInt32.Null;
		protected SqlInt32	_excelDistFKMailState = SqlInt32.Null;
		protected SqlGuid	_excelDistFKMailContact = SqlGuid.Null;
		protected SqlString	_excelDistEmailSpecifiedAddress = SqlString.Null;
		protected SqlBoolean	_disableExtendedHours = SqlBoolean.Null;
		protected SqlBoolean	_includeDataForMon = SqlBoolean.Null;
		protected SqlBoolean	_includeDataForTue = SqlBoolean.Null;
		protected SqlBoolean	_includeDataForWed = SqlBoolean.Null;
		protected SqlBoolean	_includeDataForThu = SqlBoolean.Null;
		protected SqlBoolean	_includeDataForFri = SqlBoolean.Null;
		protected SqlBoolean	_includeDataForSat = SqlBoolean.Null;
		protected SqlBoolean	_includeDataForSun = SqlBoolean.Null;
		protected SqlDateTime	_startDate = SqlDateTime.Null;
		protected SqlDateTime	_endDate = SqlDateTime.Null;
		protected SqlInt32	_fKExtendedHoursEnd = SqlInt32.Null;
		protected SqlInt32	_fKInterval_StartBusinessDay = SqlInt32.Null;
		protected SqlInt32	_fKInterval_EndBusinessDay = SqlInt32.Null;
		protected SqlGuid	_fKQueueGroup = SqlGuid.Null;
		protected SqlGuid	_fKTeam = SqlGuid.Null;
		protected SqlGuid	_fKBaseReport = SqlGuid.Null;
		protected SqlString	_scheduleName = SqlString.Null;
		protected SqlString	_loginUserName = SqlString.Null;
		protected SqlString	_excelMailGroupName = SqlString.Null;
		protected SqlString	_teamReporting = SqlString.Null;
		protected SqlString	_teamDeviceName = SqlString.Null;
		protected SqlString	_queueGroupReporting = SqlString.Null;
		protected SqlString	_queueGroupDeviceName = SqlString.Null;
		protected SqlString	_excelMailContactName = SqlString.Null;

		/// <summary>
		/// Leaves every field Null; it serves when a row is assembled through the setters rather
		/// than from a reader.
		/// </summary>
		public 	Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow()
		{
		}
		
		/// <summary>
		/// Expects the reader to be positioned on a row already by Read; it does not advance the
		/// reader itself.
		/// </summary>
		public 	Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByQueueReportRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}
		
		/// <summary>
		/// Reads by ordinal, not by column name, so it relies on the procedure's column order and
		/// on each column's type matching its getter; a mismatch makes the typed getter throw
		/// InvalidCastException. A null or closed reader is skipped silently and leaves every field
		/// as it was.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && ! reader.IsClosed )
			{
				// Each column is tested with IsDBNull first because the typed getters throw on a
				// database null. When the column is null, the field keeps whatever it already
				// holds rather than being reset, which matters if LoadFromReader runs again on a
				// row that is already loaded.
				if (! reader.IsDBNull(0))
				{
					// The explicit cast wraps the CLR value in the SqlTypes struct; for example, a
					// Guid read here makes Pkey.IsNull false and Pkey.Value equal to that Guid.
					_pkey = (SqlGuid) reader.GetGuid(0);
				} 				
				if (! reader.IsDBNull(1))
				{
					_fKReport = (SqlInt32) reader.GetInt32(1);
				} 				
				if (! reader.IsDBNull(2))
				{
					_fKSchedule = (SqlGuid) reader.GetGuid(2);
				} 				
				if (! reader.IsDBNull(3))
				{
					// Converting a DateTime to SqlDateTime throws if the value lies outside
					// SqlDateTime's range, which is narrower than DateTime's.
					_requestDate = (SqlDateTime) reader.GetDateTime(3);
				} 				
				if (! reader.IsDBNull(4))
				{
					_flatRequestDate = (SqlDateTime) reader.GetDateTime(4);
				} 				
				if (! reader.IsDBNull(5))
				{
					_fKUser = (SqlGuid) reader.GetGuid(5);
				} 				
				if (! reader.IsDBNull(6))
				{
					_fKState = (SqlInt32) reader.GetInt32(6);
				} 				
				if (! reader.IsDBNull(7))
				{
					_fKOutputLanguage = (SqlInt32) reader.GetInt32(7);
				} 				
				if (! reader.IsDBNull(8))
				{
					// Example: a DBNull in column 8 skips this branch and DataSetFileName stays
					// SqlString.Null, so callers must check IsNull before reading Value, which
					// throws SqlNullValueException on a Null.
					_dataSetFileName = (SqlString) reader.GetString(8);
				} 				
				if (! reader.IsDBNull(9))
				{
					_excelDistIncludeChart = (SqlBoolean) reader.GetBoolean(9);
				} 				
				if (! reader.IsDBNull(10))
				{
					_excelDistFKMailGroup = (SqlGuid) reader.GetGuid(10);
				} 				
				if (! reader.IsDBNull(11))
				{
					_excelDistPrintOut = (SqlBoolean) reader.GetBoolean(11);
				} 				
				if (! reader.IsDBNull(12))
				{
					_excelDistFKPrintState = (SqlInt32) reader.GetInt32(12);
				} 				
				if (! reader.IsDBNull(13))
				{
					_excelDistFKMailState = (SqlInt32) reader.GetInt32(13);
				} 				
				if (! reader.IsDBNull(14))
				{
					_excelDistFKMailContact = (SqlGuid) reader.GetGuid(14);
				} 				
				if (! reader.IsDBNull(15))
				{
					_excelDistEmailSpecifiedAddress = (SqlString) reader.GetString(15);
				} 				
				if (! reader.IsDBNull(16))
				{
					_disableExtendedHours = (SqlBoolean) reader.GetBoolean(16);
				} 				
				if (! reader.IsDBNull(17))
				{
					// Ordinals 17 to 23 are the seven per-day flags in the order Mon to Sun. Each
					// is loaded on its own, so some days can be Null while others hold true or
					// false.
					_includeDataForMon = (SqlBoolean) reader.GetBoolean(17);
				} 				
				if (! reader.IsDBNull(18))
				{
					_includeDataForTue = (SqlBoolean) reader.GetBoolean(18);
				} 				
				if (! reader.IsDBNull(19))
				{
					_includeDataForWed = (SqlBoolean) reader.GetBoolean(19);
				} 				
				if (! reader.IsDBNull(20))
				{
					_includeDataForThu = (SqlBoolean) reader.GetBoolean(20);
				} 				
				if (! reader.IsDBNull(21))
				{
					_includeDataForFri = (SqlBoolean) reader.GetBoolean(21);
				} 				
				if (! reader.IsDBNull(22))
				{
					_includeDataForSat = (SqlBoolean) reader.GetBoolean(22);
				} 				
				if (! reader.IsDBNull(23))
				{
					_includeDataForSun = (SqlBoolean) reader.GetBoolean(23);
				} 				
				if (! reader.IsDBNull(24))
				{
					_startDate = (SqlDateTime) reader.GetDateTime(24);
				} 				
				if (! reader.IsDBNull(25))
				{
					_endDate = (SqlDateTime) reader.GetDateTime(25);
				} 				
				if (! reader.IsDBNull(26))
				{
					_fKExtendedHoursEnd = (SqlInt32) reader.GetInt32(26);
				} 				
				if (! reader.IsDBNull(27))
				{
					_fKInterval_StartBusinessDay = (SqlInt32) reader.GetInt32(27);
				} 				
				if (! reader.IsDBNull(28))
				{
					_fKInterval_EndBusinessDay = (SqlInt32) reader.GetInt32(28);
				} 				
				if (! reader.IsDBNull(29))
				{
					_fKQueueGroup = (SqlGuid) reader.GetGuid(29);
				} 				
				if (! reader.IsDBNull(30))
				{
					_fKTeam = (SqlGuid) reader.GetGuid(30);
				} 				
				if (! reader.IsDBNull(31))
				{
					_fKBaseReport = (SqlGuid) reader.GetGuid(31);
				} 				
				if (! reader.IsDBNull(32))
				{
					_scheduleName = (SqlString) reader.GetString(32);
				} 				
				if (! reader.IsDBNull(33))
				{
					_loginUserName = (SqlString) reader.GetString(33);
				} 				
				if (! reader.IsDBNull(34))
				{
					_excelMailGroupName = (SqlString) reader.GetString(34);
				} 				
				if (! reader.IsDBNull(35))
				{
					_teamReporting = (SqlString) reader.GetString(35);
				} 				
				if (! reader.IsDBNull(36))
				{
					_teamDeviceName = (SqlString) reader.GetString(36);
				} 				
				if (! reader.IsDBNull(37))
				{
					_queueGroupReporting = (SqlString) reader.GetString(37);
				} 				
				if (! reader.IsDBNull(38))
				{
					_queueGroupDeviceName = (SqlString) reader.GetString(38);
				} 				
				if (! reader.IsDBNull(39))
				{
					_excelMailContactName = (SqlString) reader.GetString(39);
				} 				
			}
		}

		/// <summary>
		/// Like every property in this class, the setter stores the value exactly as given,
		/// including Null, with no validation and no record of the change.
		/// </summary>
		public SqlGuid Pkey
		{
			get { return _pkey; }
			set { _pkey = value ; }
		}

		public SqlInt32 FKReport
		{
			get { return _fKReport; }
			set { _fKReport = value ; }
		}

		public SqlGuid FKSchedule
		{
			get { return _fKSchedule; }
			set { _fKSchedule = value ; }
		}

		public SqlDateTime RequestDate
		{
			get { return _requestDate; }
			set { _requestDate = value ; }
		}

		public SqlDateTime FlatRequestDate
		{
			get { return _flatRequestDate; }
			set { _flatRequestDate = value ; }
		}

		public SqlGuid FKUser
		{
			get { return _fKUser; }
			set { _fKUser = value ; }
		}

		public SqlInt32 FKState
		{
			get { return _fKState; }
			set { _fKState = value ; }
		}

		public SqlInt32 FKOutputLanguage
		{
			get { return _fKOutputLanguage; }
			set { _fKOutputLanguage = value ; }
		}

		public SqlString DataSetFileName
		{
			get { return _dataSetFileName; }
			set { _dataSetFileName = value ; }
		}

		public SqlBoolean ExcelDistIncludeChart
		{
			get { return _excelDistIncludeChart; }
			set { _excelDistIncludeChart = value ; }
		}

		public SqlGuid ExcelDistFKMailGroup
		{
			get { return _excelDistFKMailGroup; }
			set { _excelDistFKMailGroup = value ; }
		}

		public SqlBoolean ExcelDistPrintOut
		{
			get { return _excelDistPrintOut; }
			set { _excelDistPrintOut = value ; }
		}

		public SqlInt32 ExcelDistFKPrintState
		{
			get { return _excelDistFKPrintState; }
			set { _excelDistFKPrintState = value ; }
		}

		public SqlInt32 ExcelDistFKMailState
		{
			get { return _excelDistFKMailState; }
			set { _excelDistFKMailState = value ; }
		}

		public SqlGuid ExcelDistFKMailContact
		{
			get { return _excelDistFKMailContact; }
			set { _excelDistFKMailContact = value ; }
		}

		public SqlString ExcelDistEmailSpecifiedAddress
		{
			get { return _excelDistEmailSpecifiedAddress; }
			set { _excelDistEmailSpecifiedAddress = value ; }
		}

		public SqlBoolean DisableExtendedHours
		{
			get { return _disableExtendedHours; }
			set { _disableExtendedHours = value ; }
		}

		/// <summary>
		/// A Null flag is neither true nor false: comparing it with SqlBoolean.True yields
		/// SqlBoolean.Null, and reading its Value throws, so test IsNull or IsTrue instead.
		/// </summary>
		public SqlBoolean IncludeDataForMon
		{
			get { return _includeDataForMon; }
			set { _includeDataForMon = value ; }
		}

		public SqlBoolean IncludeDataForTue
		{
			get { return _includeDataForTue; }
			set { _includeDataForTue = value ; }
		}

		public SqlBoolean IncludeDataForWed
		{
			get { return _includeDataForWed; }
			set { _includeDataForWed = value ; }
		}

		public SqlBoolean IncludeDataForThu
		{
			get { return _includeDataForThu; }
			set { _includeDataForThu = value ; }
		}

		public SqlBoolean IncludeDataForFri
		{
			get { return _includeDataForFri; }
			set { _includeDataForFri = value ; }
		}

		public SqlBoolean IncludeDataForSat
		{
			get { return _includeDataForSat; }
			set { _includeDataForSat = value ; }
		}

		public SqlBoolean IncludeDataForSun
		{
			get { return _includeDataForSun; }
			set { _includeDataForSun = value ; }
		}

		/// <summary>
		/// Holds ordinal 24; nothing here checks a value against EndDate or any other field,
		/// whether it comes from the reader or a setter.
		/// </summary>
		public SqlDateTime StartDate
		{
			get { return _startDate; }
			set { _startDate = value ; }
		}

		public SqlDateTime EndDate
		{
			get { return _endDate; }
			set { _endDate = value ; }
		}

		public SqlInt32 FKExtendedHoursEnd
		{
			get { return _fKExtendedHoursEnd; }
			set { _fKExtendedHoursEnd = value ; }
		}

		public SqlInt32 FKInterval_StartBusinessDay
		{
			get { return _fKInterval_StartBusinessDay; }
			set { _fKInterval_StartBusinessDay = value ; }
		}

		public SqlInt32 FKInterval_EndBusinessDay
		{
			get { return _fKInterval_EndBusinessDay; }
			set { _fKInterval_EndBusinessDay = value ; }
		}

		public SqlGuid FKQueueGroup
		{
			get { return _fKQueueGroup; }
			set { _fKQueueGroup = value ; }
		}

		public SqlGuid FKTeam
		{
			get { return _fKTeam; }
			set { _fKTeam = value ; }
		}

		/// <summary>
		/// Filled only from ordinal 31 of the result row, and separate from the command's
		/// PIn_FKBaseReport input value.
		/// </summary>
		public SqlGuid FKBaseReport
		{
			get { return _fKBaseReport; }
			set { _fKBaseReport = value ; }
		}

		public SqlString ScheduleName
		{
			get { return _scheduleName; }
			set { _scheduleName = value ; }
		}

		public SqlString LoginUserName
		{
			get { return _loginUserName; }
			set { _loginUserName = value ; }
		}

		public SqlString ExcelMailGroupName
		{
			get { return _excelMailGroupName; }
			set { _excelMailGroupName = value ; }
		}

		public SqlString TeamReporting
		{
			get { return _teamReporting; }
			set { _teamReporting = value ; }
		}

		public SqlString TeamDeviceName
		{
			get { return _teamDeviceName; }
			set { _teamDeviceName = value ; }
		}

		public SqlString QueueGroupReporting
		{
			get { return _queueGroupReporting; }
			set { _queueGroupReporting = value ; }
		}

		public SqlString QueueGroupDeviceName
		{
			get { return _queueGroupDeviceName; }
			set { _queueGroupDeviceName = value ; }
		}

		/// <summary>
		/// The last column, ordinal 39; a result set with fewer than forty columns makes IsDBNull
		/// throw IndexOutOfRangeException before loading reaches this field.
		/// </summary>
		public SqlString ExcelMailContactName
		{
			get { return _excelMailContactName; }
			set { _excelMailContactName = value ; }
		}

	}
}
