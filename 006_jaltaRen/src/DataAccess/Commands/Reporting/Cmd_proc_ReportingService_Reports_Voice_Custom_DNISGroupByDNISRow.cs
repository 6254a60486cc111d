/*
 * Holds one result row of a voice reporting stored procedure as nullable SQL values: three text
 * columns and nineteen floating-point columns. A caller runs the command, advances a SqlDataReader
 * to a row, and passes it to the reader constructor, which copies columns 0 through 21 by position
 * into protected fields. The public properties then expose those fields for reading or
 * overwriting. A DBNull column, or a reader that is null or closed, leaves the matching field at
 * its Null default instead of raising, so consumers must test IsNull before reading Value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using System.Xml.Serialization;
using jaltaRen.DataAccess.Commands;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    /// <summary>
    /// Marked serializable so instances can be binary-serialized; all state lives in the protected
    /// SqlString and SqlDouble fields, which are serializable types.
    /// </summary>
    [Serializable]
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNISRow
    {
        #region Fields
        /// <summary>
        /// Every field starts as the Null value of its SqlTypes type and stays Null until a
        /// non-DBNull column or a setter overwrites it; reading Value on such a field throws
        /// SqlNullValueException.
        /// </summary>
        protected SqlString _name = SqlString.Null;
        protected SqlString _qReporting = SqlString.Null;
        protected SqlString _qName = SqlString.Null;
        /// <summary>
        /// Fields from here to the end hold columns 3 through 21, read with GetDouble, so the
        /// procedure must return them as SQL float; GetDouble does no conversion and throws
        /// InvalidCastException on int or decimal columns.
        /// </summary>
        protected SqlDouble _offered = SqlDouble.Null;
        protected SqlDouble _nonACD = SqlDouble.Null;
        protected SqlDouble _answered = SqlDouble.Null;
        protected SqlDouble _abandoned = SqlDouble.Null;
        protected SqlDouble _interflowed = SqlDouble.Null;
        protected SqlDouble _requeued = SqlDouble.Null;
        protected SqlDouble _unavailable = SqlDouble.Null;
        protected SqlDouble _terminatingAutoATT = SqlDouble.Null;
        protected SqlDouble _terminatingVoiceMail = SqlDouble.Null;
        protected SqlDouble _terminatingQueue = SqlDouble.Null;
        protected SqlDouble _terminatingAgent = SqlDouble.Null;
        protected SqlDouble _avgASA = SqlDouble.Null;
        protected SqlDouble _avgASAb = SqlDouble.Null;
        protected SqlDouble _avgASIf = SqlDouble.Null;
        protected SqlDouble _totalTalkTime = SqlDouble.Null;
        protected SqlDouble _avgTalk = SqlDouble.Null;
        protected SqlDouble _abnPercent = SqlDouble.Null;
        protected SqlDouble _servicePercent = SqlDouble.Null;
        protected SqlDouble _ansPercent = SqlDouble.Null;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves every field Null; used when a row is built through the setters instead of from a
        /// reader.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNISRow()
        {
        }

        /// <summary>
        /// Expects a reader the caller has already advanced with Read; Read is never called here,
        /// so one instance captures only the current row, and the caller keeps ownership and
        /// closing of the reader.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByDNISRow(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        #endregion
        #region LoadFromReader
        /// <summary>
        /// Copies by position, not by column name: the procedure's select list must keep these 22
        /// columns in this exact order. Inserting or reordering a column shifts every later value
        /// into the wrong field without error, or throws on a type mismatch; extra trailing columns
        /// are ignored.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader is skipped without error and yields an all-Null row; an open
            // reader that is not on a row still throws from IsDBNull.
            if ((reader != null) && !reader.IsClosed)
            {
                // Each column is tested with IsDBNull first because GetString and GetDouble throw
                // on DBNull; skipping keeps the Null default. For example, a row with DBNull in
                // column 0 and 'X' in column 1 gives Name.IsNull true and QReporting.Value 'X'.
                if (!reader.IsDBNull(0)) _name = (SqlString)reader.GetString(0);
                if (!reader.IsDBNull(1)) _qReporting = (SqlString)reader.GetString(1);
                if (!reader.IsDBNull(2)) _qName = (SqlString)reader.GetString(2);
                if (!reader.IsDBNull(3)) _offered = (SqlDouble)reader.GetDouble(3);
                if (!reader.IsDBNull(4)) _nonACD = (SqlDouble)reader.GetDouble(4);
                if (!reader.IsDBNull(5)) _answered = (SqlDouble)reader.GetDouble(5);
                if (!reader.IsDBNull(6)) _abandoned = (SqlDouble)reader.GetDouble(6);
                if (!reader.IsDBNull(7)) _interflowed = (SqlDouble)reader.GetDouble(7);
                if (!reader.IsDBNull(8)) _requeued = (SqlDouble)reader.GetDouble(8);
                if (!reader.IsDBNull(9)) _unavailable = (SqlDouble)reader.GetDouble(9);
                if (!reader.IsDBNull(10)) _terminatingAutoATT = (SqlDouble)reader.GetDouble(10);
                if (!reader.IsDBNull(11)) _terminatingVoiceMail = (SqlDouble)reader.GetDouble(11);
                if (!reader.IsDBNull(12)) _terminatingQueue = (SqlDouble)reader.GetDouble(12);
                if (!reader.IsDBNull(13)) _terminatingAgent = (SqlDouble)reader.GetDouble(13);
                // Columns 14 to 21 are copied as delivered; nothing here checks them against or
                // derives them from the counts in columns 3 to 13.
                if (!reader.IsDBNull(14)) _avgASA = (SqlDouble)reader.GetDouble(14);
                if (!reader.IsDBNull(15)) _avgASAb = (SqlDouble)reader.GetDouble(15);
                if (!reader.IsDBNull(16)) _avgASIf = (SqlDouble)reader.GetDouble(16);
                if (!reader.IsDBNull(17)) _totalTalkTime = (SqlDouble)reader.GetDouble(17);
                if (!reader.IsDBNull(18)) _avgTalk = (SqlDouble)reader.GetDouble(18);
                if (!reader.IsDBNull(19)) _abnPercent = (SqlDouble)reader.GetDouble(19);
                if (!reader.IsDBNull(20)) _servicePercent = (SqlDouble)reader.GetDouble(20);
                if (!reader.IsDBNull(21)) _ansPercent = (SqlDouble)reader.GetDouble(21);
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// Properties are plain pass-throughs with no validation; assigning SqlString.Null or
        /// SqlDouble.Null through a setter restores the same state as a DBNull column.
        /// </summary>
        public SqlString Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        
        public SqlString QReporting
        {
            get
            {
                return _qReporting;
            }
            set
            {
                _qReporting = value;
            }
        }
        
        public SqlString QName
        {
            get
            {
                return _qName;
            }
            set
            {
                _qName = value;
            }
        }
        
        public SqlDouble Offered
        {
            get
            {
                return _offered;
            }
            set
            {
                _offered = value;
            }
        }
        
        public SqlDouble NonACD
        {
            get
            {
                return _nonACD;
            }
            set
            {
                _nonACD = value;
            }
        }
        
        public SqlDouble Answered
        {
            get
            {
                return _answered;
            }
            set
            {
                _answered = value;
            }
        }
        
        public SqlDouble Abandoned
        {
            get
            {
                return _abandoned;
            }
            set
            {
                _abandoned = value;
            }
        }
        
        public SqlDouble Interflowed
        {
            get
            {
                return _interflowed;
            }
            set
            {
                _interflowed = value;
            }
        }
        
        public SqlDouble Requeued
        {
            get
            {
                return _requeued;
            }
            set
            {
                _requeued = value;
            }
        }
        
        public SqlDouble Unavailable
        {
            get
            {
                return _unavailable;
            }
            set
            {
                _unavailable = value;
            }
        }
        
        public SqlDouble TerminatingAutoATT
        {
            get
            {
                return _terminatingAutoATT;
            }
            set
            {
                _terminatingAutoATT = value;
            }
        }
        
        public SqlDouble TerminatingVoiceMail
        {
            get
            {
                return _terminatingVoiceMail;
            }
            set
            {
                _terminatingVoiceMail = value;
            }
        }
        
        public SqlDouble TerminatingQueue
        {
            get
            {
                return _terminatingQueue;
            }
            set
            {
                _terminatingQueue = value;
            }
        }
        
        public SqlDouble TerminatingAgent
        {
            get
            {
                return _terminatingAgent;
            }
            set
            {
                _terminatingAgent = value;
            }
        }
        
        public SqlDouble AvgASA
        {
            get
            {
                return _avgASA;
            }
            set
            {
                _avgASA = value;
            }
        }
        
        public SqlDouble AvgASAb
        {
            get
            {
                return _avgASAb;
            }
            set
            {
                _avgASAb = value;
            }
        }
        
        public SqlDouble AvgASIf
        {
            get
            {
                return _avgASIf;
            }
            set
            {
                _avgASIf = value;
            }
        }
        
        public SqlDouble TotalTalkTime
        {
            get
            {
                return _totalTalkTime;
            }
            set
            {
                _totalTalkTime = value;
            }
        }
        
        public SqlDouble AvgTalk
        {
            get
            {
                return _avgTalk;
            }
            set
            {
                _avgTalk = value;
            }
        }
        
        /// <summary>
        /// AbnPercent, ServicePercent and AnsPercent return the stored number unscaled, so its
        /// range is whatever the procedure returned.
        /// </summary>
        public SqlDouble AbnPercent
        {
            get
            {
                return _abnPercent;
            }
            set
            {
                _abnPercent = value;
            }
        }
        
        public SqlDouble ServicePercent
        {
            get
            {
                return _servicePercent;
            }
            set
            {
                _servicePercent = value;
            }
        }
        
        /// <summary>
        /// Backed by column 21, the last ordinal read; adding a column means a new field, a
        /// LoadFromReader line at ordinal 22 and a property here.
        /// </summary>
        public SqlDouble AnsPercent
        {
            get
            {
                return _ansPercent;
            }
            set
            {
                _ansPercent = value;
            }
        }
        #endregion
    }
}
