/*
 * Holds one result record of the stored procedure as a set of nullable SqlTypes fields, filled by
 * column position from an open SqlDataReader. The command class's Execute method calls Read() in a
 * loop and builds one row per record through the reader constructor, adding each row to its row
 * collection. A row only reads the reader's current record and never advances or closes the
 * reader. Every field starts as its type's Null and stays Null when the column holds DBNull, so
 * callers test IsNull on a property instead of catching an exception. The properties are plain
 * get/set pairs with no validation, so a row can also be built by hand from the parameterless
 * constructor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;




namespace jaltaRen.DataAccess.Commands.Reporting 
{
    /// <summary>
    /// Summary description for Row.
    /// </summary>
    [Serializable()]
    public class Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow
    {
        #region private member variables ================================
        /// <summary>
        /// Each field starts as Null, and the fields are declared in the same order as the column
        /// ordinals 0 to 39 that LoadFromReader reads them from.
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
        protected SqlBoolean _includeDataForMon = SqlBoolean.Null;
        protected SqlBoolean _includeDataForTue = SqlBoolean.Null;
        protected SqlBoolean _includeDataForWed = SqlBoolean.Null;
        protected SqlBoolean _includeDataForThu = SqlBoolean.Null;
        protected SqlBoolean _includeDataForFri = SqlBoolean.Null;
        protected SqlBoolean _includeDataForSat = SqlBoolean.Null;
        protected SqlBoolean _includeDataForSun = SqlBoolean.Null;
        protected SqlDateTime _startDate = SqlDateTime.Null;
        protected SqlDateTime _endDate = SqlDateTime.Null;
        protected SqlInt32 _fKInterval_StartBusinessDay = SqlInt32.Null;
        protected SqlInt32 _fKInterval_EndBusinessDay = SqlInt32.Null;
        protected SqlInt32 _fKReportPeriodInterval = SqlInt32.Null;
        protected SqlGuid _fKQueue = SqlGuid.Null;
        protected SqlGuid _fKAgentGroup = SqlGuid.Null;
        protected SqlGuid _fKBaseReport = SqlGuid.Null;
        protected SqlString _scheduleName = SqlString.Null;
        protected SqlString _loginUserName = SqlString.Null;
        protected SqlString _excelMailGroupName = SqlString.Null;
        protected SqlString _queueReporting = SqlString.Null;
        protected SqlString _queueDeviceName = SqlString.Null;
        protected SqlString _agentGroupReporting = SqlString.Null;
        protected SqlString _agentGroupDeviceName = SqlString.Null;
        protected SqlString _mediaServerName = SqlString.Null;
        protected SqlString _excelMailContactName = SqlString.Null;
        #endregion ======== private member variables ===========================

        /// <summary>
        /// Leaves every field at Null; values come only from later property sets.
        /// </summary>
        public Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow()
        {
        }

        /// <summary>
        /// The caller must already have called Read() and got true, as Execute does, so that the
        /// reader points at a record; this constructor does not move the reader.
        /// </summary>
        public Cmd_proc_ReportingService_GetSingleCustomBusinessLinePerformanceByPeriodReportRow(SqlDataReader reader) 
        {
            // All column reading happens in LoadFromReader, so this constructor and any subclass
            // share one mapping.
            LoadFromReader(reader);
        }
        
        /// <summary>
        /// Columns are read strictly by ordinal, not by name, so the procedure's select list must
        /// keep this order and these types: for example, column 1 must be an int for GetInt32 and
        /// column 8 a string for GetString. If the procedure reorders or retypes a column, the
        /// typed getter throws InvalidCastException, or a value lands in the wrong field when two
        /// adjacent columns share a type.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader is not an error here: the row is returned with every field
            // still Null.
            if (reader !=null && !reader.IsClosed) 
            {
                // The IsDBNull test comes before each typed getter because those getters throw on
                // DBNull; skipping the assignment keeps the field's Null value.
                if (!reader.IsDBNull(0)) 
                {
                    // GetGuid returns a System.Guid, which converts implicitly to SqlGuid.
                    _pkey = reader.GetGuid(0);
                }

                if (!reader.IsDBNull(1)) 
                {
                    // GetInt32 returns an int, which converts implicitly to SqlInt32.
                    _fKReport = reader.GetInt32(1);
                }

                if (!reader.IsDBNull(2)) 
                {
                    _fKSchedule = reader.GetGuid(2);
                }

                if (!reader.IsDBNull(3)) 
                {
                    // GetDateTime returns a DateTime, and its implicit conversion to SqlDateTime
                    // throws if the value lies outside the SqlDateTime range.
                    _requestDate = reader.GetDateTime(3);
                }

                if (!reader.IsDBNull(4)) 
                {
                    // The flat request date is read as its own column and is not derived from the
                    // request date in the previous column.
                    _flatRequestDate = reader.GetDateTime(4);
                }

                if (!reader.IsDBNull(5)) 
                {
                    _fKUser = reader.GetGuid(5);
                }

                if (!reader.IsDBNull(6)) 
                {
                    _fKState = reader.GetInt32(6);
                }

                if (!reader.IsDBNull(7)) 
                {
                    _fKOutputLanguage = reader.GetInt32(7);
                }

                if (!reader.IsDBNull(8)) 
                {
                    // GetString returns a string, which converts implicitly to SqlString.
                    _dataSetFileName = reader.GetString(8);
                }

                if (!reader.IsDBNull(9)) 
                {
                    // GetBoolean needs a bit column; any other column type throws here.
                    _excelDistIncludeChart = reader.GetBoolean(9);
                }

                if (!reader.IsDBNull(10)) 
                {
                    _excelDistFKMailGroup = reader.GetGuid(10);
                }

                if (!reader.IsDBNull(11)) 
                {
                    _excelDistPrintOut = reader.GetBoolean(11);
                }

                if (!reader.IsDBNull(12)) 
                {
                    _excelDistFKPrintState = reader.GetInt32(12);
                }

                if (!reader.IsDBNull(13)) 
                {
                    _excelDistFKMailState = reader.GetInt32(13);
                }

                if (!reader.IsDBNull(14)) 
                {
                    _excelDistFKMailContact = reader.GetGuid(14);
                }

                if (!reader.IsDBNull(15)) 
                {
                    _excelDistEmailSpecifiedAddress = reader.GetString(15);
                }

                if (!reader.IsDBNull(16)) 
                {
                    // Columns 16 to 22 hold one flag per weekday, Monday through Sunday, and each
                    // is read on its own, so any of them can be Null while the others are set.
                    _includeDataForMon = reader.GetBoolean(16);
                }

                if (!reader.IsDBNull(17)) 
                {
                    _includeDataForTue = reader.GetBoolean(17);
                }

                if (!reader.IsDBNull(18)) 
                {
                    _includeDataForWed = reader.GetBoolean(18);
                }

                if (!reader.IsDBNull(19)) 
                {
                    _includeDataForThu = reader.GetBoolean(19);
                }

                if (!reader.IsDBNull(20)) 
                {
                    _includeDataForFri = reader.GetBoolean(20);
                }

                if (!reader.IsDBNull(21)) 
                {
                    _includeDataForSat = reader.GetBoolean(21);
                }

                if (!reader.IsDBNull(22)) 
                {
                    _includeDataForSun = reader.GetBoolean(22);
                }

                if (!reader.IsDBNull(23)) 
                {
                    // Start and end dates come from columns 23 and 24; nothing here checks that
                    // the start falls before the end.
                    _startDate = reader.GetDateTime(23);
                }

                if (!reader.IsDBNull(24)) 
                {
                    _endDate = reader.GetDateTime(24);
                }

                if (!reader.IsDBNull(25)) 
                {
                    _fKInterval_StartBusinessDay = reader.GetInt32(25);
                }

                if (!reader.IsDBNull(26)) 
                {
                    _fKInterval_EndBusinessDay = reader.GetInt32(26);
                }

                if (!reader.IsDBNull(27)) 
                {
                    _fKReportPeriodInterval = reader.GetInt32(27);
                }

                if (!reader.IsDBNull(28)) 
                {
                    _fKQueue = reader.GetGuid(28);
                }

                if (!reader.IsDBNull(29)) 
                {
                    _fKAgentGroup = reader.GetGuid(29);
                }

                if (!reader.IsDBNull(30)) 
                {
                    // Column 30 is read into the same kind of key that the command sends as its
                    // @FKBaseReport input, but the row does not compare the two.
                    _fKBaseReport = reader.GetGuid(30);
                }

                if (!reader.IsDBNull(31)) 
                {
                    // Columns 31 to 39 are all read as strings.
                    _scheduleName = reader.GetString(31);
                }

                if (!reader.IsDBNull(32)) 
                {
                    _loginUserName = reader.GetString(32);
                }

                if (!reader.IsDBNull(33)) 
                {
                    _excelMailGroupName = reader.GetString(33);
                }

                if (!reader.IsDBNull(34)) 
                {
                    _queueReporting = reader.GetString(34);
                }

                if (!reader.IsDBNull(35)) 
                {
                    _queueDeviceName = reader.GetString(35);
                }

                if (!reader.IsDBNull(36)) 
                {
                    _agentGroupReporting = reader.GetString(36);
                }

                if (!reader.IsDBNull(37)) 
                {
                    _agentGroupDeviceName = reader.GetString(37);
                }

                if (!reader.IsDBNull(38)) 
                {
                    _mediaServerName = reader.GetString(38);
                }

                if (!reader.IsDBNull(39)) 
                {
                    // Column 39 is the last column read, and any further columns are ignored; a
                    // result with fewer columns throws IndexOutOfRangeException at the first
                    // missing ordinal.
                    _excelMailContactName = reader.GetString(39);
                }
        
            }
        }


        #region public properties ==================================

        /// <summary>
        /// Each property reads or writes its field directly, with no validation and no change
        /// tracking, and setting a value does not write it back to the database.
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

        /// <summary>
        /// The value is a SqlDateTime, so callers check IsNull before reading Value, which throws
        /// on Null.
        /// </summary>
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

        /// <summary>
        /// The seven weekday flags are SqlBoolean, so each one is true, false or Null, and Null is
        /// not the same as false.
        /// </summary>
        public SqlBoolean IncludeDataForMon 
        {
            get { return _includeDataForMon; }
            set { _includeDataForMon = value; }
        }

        public SqlBoolean IncludeDataForTue 
        {
            get { return _includeDataForTue; }
            set { _includeDataForTue = value; }
        }

        public SqlBoolean IncludeDataForWed 
        {
            get { return _includeDataForWed; }
            set { _includeDataForWed = value; }
        }

        public SqlBoolean IncludeDataForThu 
        {
            get { return _includeDataForThu; }
            set { _includeDataForThu = value; }
        }

        public SqlBoolean IncludeDataForFri 
        {
            get { return _includeDataForFri; }
            set { _includeDataForFri = value; }
        }

        public SqlBoolean IncludeDataForSat 
        {
            get { return _includeDataForSat; }
            set { _includeDataForSat = value; }
        }

        public SqlBoolean IncludeDataForSun 
        {
            get { return _includeDataForSun; }
            set { _includeDataForSun = value; }
        }

        public SqlDateTime StartDate 
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        public SqlDateTime EndDate 
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        public SqlInt32 FKInterval_StartBusinessDay 
        {
            get { return _fKInterval_StartBusinessDay; }
            set { _fKInterval_StartBusinessDay = value; }
        }

        public SqlInt32 FKInterval_EndBusinessDay 
        {
            get { return _fKInterval_EndBusinessDay; }
            set { _fKInterval_EndBusinessDay = value; }
        }

        public SqlInt32 FKReportPeriodInterval 
        {
            get { return _fKReportPeriodInterval; }
            set { _fKReportPeriodInterval = value; }
        }

        public SqlGuid FKQueue 
        {
            get { return _fKQueue; }
            set { _fKQueue = value; }
        }

        public SqlGuid FKAgentGroup 
        {
            get { return _fKAgentGroup; }
            set { _fKAgentGroup = value; }
        }

        /// <summary>
        /// A row loaded from the reader holds column 30 here; a value set by hand is not checked
        /// against the key used to run the command.
        /// </summary>
        public SqlGuid FKBaseReport 
        {
            get { return _fKBaseReport; }
            set { _fKBaseReport = value; }
        }

        public SqlString ScheduleName 
        {
            get { return _scheduleName; }
            set { _scheduleName = value; }
        }

        public SqlString LoginUserName 
        {
            get { return _loginUserName; }
            set { _loginUserName = value; }
        }

        public SqlString ExcelMailGroupName 
        {
            get { return _excelMailGroupName; }
            set { _excelMailGroupName = value; }
        }

        public SqlString QueueReporting 
        {
            get { return _queueReporting; }
            set { _queueReporting = value; }
        }

        public SqlString QueueDeviceName 
        {
            get { return _queueDeviceName; }
            set { _queueDeviceName = value; }
        }

        public SqlString AgentGroupReporting 
        {
            get { return _agentGroupReporting; }
            set { _agentGroupReporting = value; }
        }

        public SqlString AgentGroupDeviceName 
        {
            get { return _agentGroupDeviceName; }
            set { _agentGroupDeviceName = value; }
        }

        public SqlString MediaServerName 
        {
            get { return _mediaServerName; }
            set { _mediaServerName = value; }
        }

        /// <summary>
        /// Column 39, the last one that LoadFromReader reads, ends up here.
        /// </summary>
        public SqlString ExcelMailContactName 
        {
            get { return _excelMailContactName; }
            set { _excelMailContactName = value; }
        }


        #endregion ======== public properties ======================
    }
}
