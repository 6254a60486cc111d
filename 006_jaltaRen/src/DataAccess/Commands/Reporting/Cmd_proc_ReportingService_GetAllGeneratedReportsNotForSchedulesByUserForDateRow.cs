/*
 * Holds one record of the procedure's result set as seventeen SqlTypes fields. Each field is
 * filled from the reader column at a fixed position from 0 to 16, and stays at its type's Null
 * when the column is DBNull or no open reader is given. Execute in the command class builds one
 * instance per record while the reader is positioned on it. The parameterless constructor and the
 * public setters let callers create or change rows without a reader, and the class is marked
 * serializable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.DataAccess;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    /// <summary>
    /// Represents a record returned from Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDate class.
    /// </summary>
    [System.Serializable()]
    public class Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDateRow
	{
		/// <summary>
		/// Every field starts as its type's Null, which is what callers see for a DBNull column or
		/// when LoadFromReader skips the reader.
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
		protected SqlInt32 _fKReportClassifier = SqlInt32.Null;

        /// <summary>
        /// Leaves every column Null; values come only from the setters.
        /// </summary>
        public Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDateRow()
        {
        }

        public Cmd_proc_ReportingService_GetAllGeneratedReportsNotForSchedulesByUserForDateRow(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        /// <summary>
        /// Maps columns by ordinal, not by name, so the procedure's column order must match this
        /// list. If two columns swap, values shift into the wrong fields, or the typed getter, such
        /// as GetGuid on an int column, throws InvalidCastException. A null or closed reader leaves
        /// all fields Null without raising an error.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                // Each column is tested for DBNull first because the typed getters on
                // SqlDataReader throw SqlNullValueException on a DBNull value.
                if (!reader.IsDBNull(0))
				{
					// The cast converts the CLR Guid to SqlGuid. The int, DateTime, string and
					// bool columns below follow the same pattern with their own SqlTypes.
					_pkey = (SqlGuid)reader.GetGuid(0);
				}
				if (!reader.IsDBNull(1))
				{
					_fKReport = (SqlInt32)reader.GetInt32(1);
				}
				if (!reader.IsDBNull(2))
				{
					_fKSchedule = (SqlGuid)reader.GetGuid(2);
				}
				if (!reader.IsDBNull(3))
				{
					// SqlDateTime covers only the years 1753 through 9999, so if this column held
					// an earlier date from a wider type, the conversion would throw.
					_requestDate = (SqlDateTime)reader.GetDateTime(3);
				}
				if (!reader.IsDBNull(4))
				{
					_flatRequestDate = (SqlDateTime)reader.GetDateTime(4);
				}
				if (!reader.IsDBNull(5))
				{
					_fKUser = (SqlGuid)reader.GetGuid(5);
				}
				if (!reader.IsDBNull(6))
				{
					_fKState = (SqlInt32)reader.GetInt32(6);
				}
				if (!reader.IsDBNull(7))
				{
					_fKOutputLanguage = (SqlInt32)reader.GetInt32(7);
				}
				if (!reader.IsDBNull(8))
				{
					// Read with GetString, so the value in this position must be a character
					// column.
					_dataSetFileName = (SqlString)reader.GetString(8);
				}
				if (!reader.IsDBNull(9))
				{
					// GetBoolean expects a bit column here and at position 11; any other type
					// throws.
					_excelDistIncludeChart = (SqlBoolean)reader.GetBoolean(9);
				}
				if (!reader.IsDBNull(10))
				{
					_excelDistFKMailGroup = (SqlGuid)reader.GetGuid(10);
				}
				if (!reader.IsDBNull(11))
				{
					_excelDistPrintOut = (SqlBoolean)reader.GetBoolean(11);
				}
				if (!reader.IsDBNull(12))
				{
					_excelDistFKPrintState = (SqlInt32)reader.GetInt32(12);
				}
				if (!reader.IsDBNull(13))
				{
					_excelDistFKMailState = (SqlInt32)reader.GetInt32(13);
				}
				if (!reader.IsDBNull(14))
				{
					_excelDistFKMailContact = (SqlGuid)reader.GetGuid(14);
				}
				if (!reader.IsDBNull(15))
				{
					_excelDistEmailSpecifiedAddress = (SqlString)reader.GetString(15);
				}
				if (!reader.IsDBNull(16))
				{
					_fKReportClassifier = (SqlInt32)reader.GetInt32(16);
				}
            }
        }

		/// <summary>
		/// Like every property below, it only reads or replaces the stored field and never touches
		/// a reader or the database.
		/// </summary>
		public SqlGuid Pkey
		{
			get { return _pkey; }
			set { _pkey = value; }
		}
		public SqlInt32 FKReport
		{
			get { return _fKReport; }
			set { _fKReport = value; }
		}
		public SqlGuid FKSchedule
		{
			get { return _fKSchedule; }
			set { _fKSchedule = value; }
		}
		public SqlDateTime RequestDate
		{
			get { return _requestDate; }
			set { _requestDate = value; }
		}
		public SqlDateTime FlatRequestDate
		{
			get { return _flatRequestDate; }
			set { _flatRequestDate = value; }
		}
		public SqlGuid FKUser
		{
			get { return _fKUser; }
			set { _fKUser = value; }
		}
		public SqlInt32 FKState
		{
			get { return _fKState; }
			set { _fKState = value; }
		}
		public SqlInt32 FKOutputLanguage
		{
			get { return _fKOutputLanguage; }
			set { _fKOutputLanguage = value; }
		}
		public SqlString DataSetFileName
		{
			get { return _dataSetFileName; }
			set { _dataSetFileName = value; }
		}
		public SqlBoolean ExcelDistIncludeChart
		{
			get { return _excelDistIncludeChart; }
			set { _excelDistIncludeChart = value; }
		}
		public SqlGuid ExcelDistFKMailGroup
		{
			get { return _excelDistFKMailGroup; }
			set { _excelDistFKMailGroup = value; }
		}
		public SqlBoolean ExcelDistPrintOut
		{
			get { return _excelDistPrintOut; }
			set { _excelDistPrintOut = value; }
		}
		public SqlInt32 ExcelDistFKPrintState
		{
			get { return _excelDistFKPrintState; }
			set { _excelDistFKPrintState = value; }
		}
		public SqlInt32 ExcelDistFKMailState
		{
			get { return _excelDistFKMailState; }
			set { _excelDistFKMailState = value; }
		}
		public SqlGuid ExcelDistFKMailContact
		{
			get { return _excelDistFKMailContact; }
			set { _excelDistFKMailContact = value; }
		}
		public SqlString ExcelDistEmailSpecifiedAddress
		{
			get { return _excelDistEmailSpecifiedAddress; }
			set { _excelDistEmailSpecifiedAddress = value; }
		}
		public SqlInt32 FKReportClassifier
		{
			get { return _fKReportClassifier; }
			set { _fKReportClassifier = value; }
		}
    }
}
