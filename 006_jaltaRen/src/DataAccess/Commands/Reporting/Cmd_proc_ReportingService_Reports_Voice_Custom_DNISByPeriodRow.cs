/*
 * Holds one result row of twenty columns (a string followed by nineteen doubles) read by ordinal
 * position from an open SqlDataReader, with every field starting as SQL null. A column overwrites
 * its field only when it is not DBNull, so a null column and a field never loaded look the same to
 * callers. The reader constructor fills the fields in one pass through LoadFromReader, and the
 * caller must already have moved the reader onto a row with Read, because nothing here advances
 * it. The public properties then read and write the fields with no checks, so the parameterless
 * constructor plus setters builds an equal row by hand.
 */
using System;
using System.Text;
using System.Data.SqlTypes;
using System.Data.SqlClient;
namespace jaltaRen.DataAccess.Commands.Reporting
{
    /// <summary>
    /// The attribute lets runtime serializers copy instances, including all protected fields below.
    /// </summary>
    [System.Serializable]
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriodRow
    {
        #region Members
        #region Required

        /// <summary>
        /// Column 0 is kept as text rather than a date, so any formatting of the time comes from
        /// the query and GetString throws InvalidCastException if that column is a date or time
        /// type.
        /// </summary>
        protected System.Data.SqlTypes.SqlString _starttime = System.Data.SqlTypes.SqlString.Null;
        /// <summary>
        /// SqlDouble.Null, not 0, is the default so callers can tell a missing count from a real
        /// zero by checking IsNull; reading Value on a null field throws SqlNullValueException.
        /// </summary>
        protected System.Data.SqlTypes.SqlDouble _offered = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _nonACD = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _answered = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _abandoned = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _interflowed = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _requeued = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _unavailable = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _terminatingAutoATT = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _terminatingVoiceMail = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _terminatingQueue = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _terminatingAgent = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _avgASA = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _avgASAb = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _avgASIf = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _totalTalkTime = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _avgTalk = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _abnPercent = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _servicePercent = System.Data.SqlTypes.SqlDouble.Null;
        protected System.Data.SqlTypes.SqlDouble _ansPercent = System.Data.SqlTypes.SqlDouble.Null;
        #endregion
        #endregion


        /// <summary>
        /// Leaves every field at its SQL null default, for filling through the property setters or
        /// by a serializer.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriodRow()
        {
        }



        /// <summary>
        /// The reader is not read ahead or closed here; the caller keeps ownership and loops Read
        /// itself, building one row object per call.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByPeriodRow(System.Data.SqlClient.SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        /// <summary>
        /// Columns are matched only by position 0 to 19, never by name, so the result set's column
        /// order must match this list exactly; if a query swapped columns 3 and 4, their values
        /// would land in Answered and Abandoned reversed with no error.
        /// </summary>
        protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader)
        {
            // A null or closed reader is a silent no-op that leaves the row all null, so the
            // caller cannot tell an empty load from a row whose columns were all DBNull.
            if (reader != null && reader.IsClosed == false)
            {
                // Each IsDBNull test must come before its getter, because GetString and GetDouble
                // throw SqlNullValueException on a database null instead of returning a default.
                if (reader.IsDBNull(0) == false)
                    _starttime = (System.Data.SqlTypes.SqlString)reader.GetString(0);
                // GetDouble does no conversion: the column must be SQL float, and a real, int or
                // decimal column throws InvalidCastException, leaving the fields assigned so far
                // set and the rest null.
                if (reader.IsDBNull(1) == false)
                    _offered = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(1);
                if (reader.IsDBNull(2) == false)
                    _nonACD = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(2);
                if (reader.IsDBNull(3) == false)
                    _answered = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(3);
                if (reader.IsDBNull(4) == false)
                    _abandoned = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(4);
                if (reader.IsDBNull(5) == false)
                    _interflowed = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(5);
                if (reader.IsDBNull(6) == false)
                    _requeued = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(6);
                if (reader.IsDBNull(7) == false)
                    _unavailable = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(7);
                if (reader.IsDBNull(8) == false)
                    _terminatingAutoATT = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(8);
                if (reader.IsDBNull(9) == false)
                    _terminatingVoiceMail = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(9);
                if (reader.IsDBNull(10) == false)
                    _terminatingQueue = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(10);
                if (reader.IsDBNull(11) == false)
                    _terminatingAgent = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(11);
                // Columns 12 to 14 and 16 are taken as already-computed values from the query;
                // nothing here derives them from the counts.
                if (reader.IsDBNull(12) == false)
                    _avgASA = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(12);
                if (reader.IsDBNull(13) == false)
                    _avgASAb = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(13);
                if (reader.IsDBNull(14) == false)
                    _avgASIf = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(14);
                if (reader.IsDBNull(15) == false)
                    _totalTalkTime = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(15);
                if (reader.IsDBNull(16) == false)
                    _avgTalk = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(16);
                // The percentage columns are also stored as given, so whether they run 0 to 1 or 0
                // to 100 depends on the query alone.
                if (reader.IsDBNull(17) == false)
                    _abnPercent = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(17);
                if (reader.IsDBNull(18) == false)
                    _servicePercent = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(18);
                // Column 19 is the last one read, so any extra columns are ignored; a result with
                // fewer than twenty columns throws IndexOutOfRangeException at the first missing
                // ordinal, after the earlier fields are already filled.
                if (reader.IsDBNull(19) == false)
                    _ansPercent = (System.Data.SqlTypes.SqlDouble)reader.GetDouble(19);
            }
        }


        #region Public Properties

        /// <summary>
        /// The property and its field hold the same value; the setter takes SqlString.Null as well
        /// as any text, without checks.
        /// </summary>
        public System.Data.SqlTypes.SqlString Starttime
        {
            get
            {
                return _starttime;
            }
            set
            {
                _starttime = value;
            }
        }
        /// <summary>
        /// Each numeric property below exposes its field unchanged; setters accept SqlDouble.Null,
        /// negatives or NaN alike, since no rule links one column to another.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble Offered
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
        public System.Data.SqlTypes.SqlDouble NonACD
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
        public System.Data.SqlTypes.SqlDouble Answered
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
        public System.Data.SqlTypes.SqlDouble Abandoned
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
        public System.Data.SqlTypes.SqlDouble Interflowed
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
        public System.Data.SqlTypes.SqlDouble Requeued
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
        public System.Data.SqlTypes.SqlDouble Unavailable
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
        public System.Data.SqlTypes.SqlDouble TerminatingAutoATT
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
        public System.Data.SqlTypes.SqlDouble TerminatingVoiceMail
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
        public System.Data.SqlTypes.SqlDouble TerminatingQueue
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
        public System.Data.SqlTypes.SqlDouble TerminatingAgent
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
        public System.Data.SqlTypes.SqlDouble AvgASA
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
        public System.Data.SqlTypes.SqlDouble AvgASAb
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
        public System.Data.SqlTypes.SqlDouble AvgASIf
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
        /// <summary>
        /// The class does no arithmetic, so TotalTalkTime is not checked against Answered or
        /// AvgTalk; any relation between them holds only if the query keeps it.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble TotalTalkTime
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
        public System.Data.SqlTypes.SqlDouble AvgTalk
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
        /// AbnPercent is not recomputed from Abandoned and Offered, so setting one property never
        /// updates another.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble AbnPercent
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
        public System.Data.SqlTypes.SqlDouble ServicePercent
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
        /// Callers formatting this row must test IsNull on each property before using Value,
        /// because any column may have stayed at its null default.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble AnsPercent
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
