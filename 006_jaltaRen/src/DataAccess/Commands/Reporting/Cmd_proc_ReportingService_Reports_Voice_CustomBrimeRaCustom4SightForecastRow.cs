/*
 * Holds one result row read from a SqlDataReader as nullable SQL-typed fields: a start-time string
 * followed by five integer measures for each day from Monday to Sunday. A row is filled in one of
 * two ways: the parameterless constructor plus property setters, or the reader constructor, which
 * copies columns strictly by ordinal 0 to 35 into the fields. Any column that is DBNull keeps its
 * field at the SqlXxx.Null default, and so does every field when the reader is null or closed. The
 * properties are plain pass-throughs over the protected fields, so callers must test IsNull before
 * using Value.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
    #region using directives
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Text;
    #endregion

    /// <summary>
    /// Row representation for Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecast
    /// </summary>
    [Serializable]
    public class Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecastRow
    {
        #region Members
        /// <summary>
        /// Kept as SqlString rather than a time type, so any formatting or parsing of the start
        /// time is left to the caller; it stays SqlString.Null until a non-null column 0 is loaded
        /// or the setter assigns it.
        /// </summary>
        protected System.Data.SqlTypes.SqlString  _starttime = System.Data.SqlTypes.SqlString.Null;
        /// <summary>
        /// Each per-day field starts as SqlInt32.Null rather than 0, so a missing database value
        /// stays distinct from a real zero; column ordinals follow the pattern 1 + 5 × dayIndex +
        /// measureIndex (Monday = 0, measures in declaration order), e.g. Monday_CallsOffered is 1
        /// + 0 + 0 = 1.
        /// </summary>
        protected System.Data.SqlTypes.SqlInt32  _monday_CallsOffered = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _monday_AgentsRequired = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _monday_CustomCallsOffered = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _monday_CustomAgentsRequired = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _monday_TotalTalkTime = System.Data.SqlTypes.SqlInt32.Null;
        /// <summary>
        /// Tuesday's block starts at ordinal 1 + 5 × 1 = 6, matching the reads in LoadFromReader;
        /// the fields must stay in the same per-day order as the result columns or values land in
        /// the wrong property.
        /// </summary>
        protected System.Data.SqlTypes.SqlInt32  _tuesday_CallsOffered = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _tuesday_AgentsRequired = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _tuesday_CustomCallsOffered = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _tuesday_CustomAgentsRequired = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _tuesday_TotalTalkTime = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _wednesday_CallsOffered = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _wednesday_AgentsRequired = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _wednesday_CustomCallsOffered = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _wednesday_CustomAgentsRequired = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _wednesday_TotalTalkTime = System.Data.SqlTypes.SqlInt32.Null;
        /// <summary>
        /// Thursday is dayIndex 3, so its TotalTalkTime sits at 1 + 15 + 4 = 20, which is the
        /// ordinal LoadFromReader reads for it.
        /// </summary>
        protected System.Data.SqlTypes.SqlInt32  _thursday_CallsOffered = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _thursday_AgentsRequired = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _thursday_CustomCallsOffered = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _thursday_CustomAgentsRequired = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _thursday_TotalTalkTime = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _friday_CallsOffered = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _friday_AgentsRequired = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _friday_CustomCallsOffered = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _friday_CustomAgentsRequired = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _friday_TotalTalkTime = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _saturday_CallsOffered = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _saturday_AgentsRequired = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _saturday_CustomCallsOffered = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _saturday_CustomAgentsRequired = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _saturday_TotalTalkTime = System.Data.SqlTypes.SqlInt32.Null;
        /// <summary>
        /// Sunday, the last day, occupies ordinals 31 to 35, so a row needs 36 columns in total.
        /// </summary>
        protected System.Data.SqlTypes.SqlInt32  _sunday_CallsOffered = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _sunday_AgentsRequired = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _sunday_CustomCallsOffered = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _sunday_CustomAgentsRequired = System.Data.SqlTypes.SqlInt32.Null;
        protected System.Data.SqlTypes.SqlInt32  _sunday_TotalTalkTime = System.Data.SqlTypes.SqlInt32.Null;
        #endregion

        #region Ctor
        /// <summary>
        /// Leaves every field at its Null default; used when the caller fills the row through the
        /// property setters instead of a reader.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecastRow()
        {
        }

        /// <summary>
        /// The reader must already be positioned on a record, because this constructor does not
        /// call Read itself and only copies the current record.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_CustomBrimeRaCustom4SightForecastRow(SqlDataReader reader)
        {
            // A null or closed reader produces a row whose fields are all Null, with no exception
            // raised here.
            this.LoadFromReader(reader);
        }
        #endregion

        /// <summary>
        /// Loads the fields from the current record of the reader
        /// </summary>
        /// <param name="reader"></param>
        protected void LoadFromReader(SqlDataReader reader)
        {
            // Guards against a missing or closed reader by skipping all reads, so the fields keep
            // whatever they held before; fields are never reset here, so a DBNull column also
            // leaves any earlier value in place.
            if (null != reader && !reader.IsClosed)
            {
                // Every column is tested with IsDBNull first, because GetString and GetInt32 throw
                // SqlNullValueException on a DBNull value instead of returning a null.
                if (!reader.IsDBNull(0))
                {
                    // GetString requires a character-typed column at ordinal 0; any other column
                    // type raises InvalidCastException rather than being converted.
                    _starttime = (SqlString)reader.GetString(0);
                }
                if (!reader.IsDBNull(1))
                {
                    // GetInt32 does no widening or narrowing, so each day column must be a 32-bit
                    // int in the result set; a smallint or bigint column at this ordinal would
                    // raise InvalidCastException.
                    _monday_CallsOffered = (SqlInt32)reader.GetInt32(1);
                }
                if (!reader.IsDBNull(2))
                {
                    _monday_AgentsRequired = (SqlInt32)reader.GetInt32(2);
                }
                if (!reader.IsDBNull(3))
                {
                    _monday_CustomCallsOffered = (SqlInt32)reader.GetInt32(3);
                }
                if (!reader.IsDBNull(4))
                {
                    _monday_CustomAgentsRequired = (SqlInt32)reader.GetInt32(4);
                }
                if (!reader.IsDBNull(5))
                {
                    // Ordinal 5 closes the Monday block (1 + 0 + 4); every day block reads its
                    // five measures in the same order: CallsOffered, AgentsRequired,
                    // CustomCallsOffered, CustomAgentsRequired, TotalTalkTime.
                    _monday_TotalTalkTime = (SqlInt32)reader.GetInt32(5);
                }
                // Tuesday block, ordinals 6 to 10.
                if (!reader.IsDBNull(6))
                {
                    _tuesday_CallsOffered = (SqlInt32)reader.GetInt32(6);
                }
                if (!reader.IsDBNull(7))
                {
                    _tuesday_AgentsRequired = (SqlInt32)reader.GetInt32(7);
                }
                if (!reader.IsDBNull(8))
                {
                    _tuesday_CustomCallsOffered = (SqlInt32)reader.GetInt32(8);
                }
                if (!reader.IsDBNull(9))
                {
                    _tuesday_CustomAgentsRequired = (SqlInt32)reader.GetInt32(9);
                }
                if (!reader.IsDBNull(10))
                {
                    _tuesday_TotalTalkTime = (SqlInt32)reader.GetInt32(10);
                }
                // Wednesday block, ordinals 11 to 15; e.g. Wednesday_TotalTalkTime is 1 + 5 × 2 +
                // 4 = 15, which is the ordinal read below.
                if (!reader.IsDBNull(11))
                {
                    _wednesday_CallsOffered = (SqlInt32)reader.GetInt32(11);
                }
                if (!reader.IsDBNull(12))
                {
                    _wednesday_AgentsRequired = (SqlInt32)reader.GetInt32(12);
                }
                if (!reader.IsDBNull(13))
                {
                    _wednesday_CustomCallsOffered = (SqlInt32)reader.GetInt32(13);
                }
                if (!reader.IsDBNull(14))
                {
                    _wednesday_CustomAgentsRequired = (SqlInt32)reader.GetInt32(14);
                }
                if (!reader.IsDBNull(15))
                {
                    _wednesday_TotalTalkTime = (SqlInt32)reader.GetInt32(15);
                }
                // Thursday block, ordinals 16 to 20.
                if (!reader.IsDBNull(16))
                {
                    _thursday_CallsOffered = (SqlInt32)reader.GetInt32(16);
                }
                if (!reader.IsDBNull(17))
                {
                    _thursday_AgentsRequired = (SqlInt32)reader.GetInt32(17);
                }
                if (!reader.IsDBNull(18))
                {
                    _thursday_CustomCallsOffered = (SqlInt32)reader.GetInt32(18);
                }
                if (!reader.IsDBNull(19))
                {
                    _thursday_CustomAgentsRequired = (SqlInt32)reader.GetInt32(19);
                }
                if (!reader.IsDBNull(20))
                {
                    _thursday_TotalTalkTime = (SqlInt32)reader.GetInt32(20);
                }
                // Friday block, ordinals 21 to 25.
                if (!reader.IsDBNull(21))
                {
                    _friday_CallsOffered = (SqlInt32)reader.GetInt32(21);
                }
                if (!reader.IsDBNull(22))
                {
                    _friday_AgentsRequired = (SqlInt32)reader.GetInt32(22);
                }
                if (!reader.IsDBNull(23))
                {
                    _friday_CustomCallsOffered = (SqlInt32)reader.GetInt32(23);
                }
                if (!reader.IsDBNull(24))
                {
                    _friday_CustomAgentsRequired = (SqlInt32)reader.GetInt32(24);
                }
                if (!reader.IsDBNull(25))
                {
                    _friday_TotalTalkTime = (SqlInt32)reader.GetInt32(25);
                }
                // Saturday block, ordinals 26 to 30.
                if (!reader.IsDBNull(26))
                {
                    _saturday_CallsOffered = (SqlInt32)reader.GetInt32(26);
                }
                if (!reader.IsDBNull(27))
                {
                    _saturday_AgentsRequired = (SqlInt32)reader.GetInt32(27);
                }
                if (!reader.IsDBNull(28))
                {
                    _saturday_CustomCallsOffered = (SqlInt32)reader.GetInt32(28);
                }
                if (!reader.IsDBNull(29))
                {
                    _saturday_CustomAgentsRequired = (SqlInt32)reader.GetInt32(29);
                }
                if (!reader.IsDBNull(30))
                {
                    _saturday_TotalTalkTime = (SqlInt32)reader.GetInt32(30);
                }
                // Sunday block, ordinals 31 to 35.
                if (!reader.IsDBNull(31))
                {
                    _sunday_CallsOffered = (SqlInt32)reader.GetInt32(31);
                }
                if (!reader.IsDBNull(32))
                {
                    _sunday_AgentsRequired = (SqlInt32)reader.GetInt32(32);
                }
                if (!reader.IsDBNull(33))
                {
                    _sunday_CustomCallsOffered = (SqlInt32)reader.GetInt32(33);
                }
                if (!reader.IsDBNull(34))
                {
                    _sunday_CustomAgentsRequired = (SqlInt32)reader.GetInt32(34);
                }
                if (!reader.IsDBNull(35))
                {
                    // Ordinal 35 is the highest one read, so a record with fewer than 36 columns
                    // makes IsDBNull throw IndexOutOfRangeException partway through, leaving
                    // earlier fields loaded; extra columns beyond 35 are ignored.
                    _sunday_TotalTalkTime = (SqlInt32)reader.GetInt32(35);
                }
            }
        }

        #region Properties

        /// <summary>
        /// Returns SqlString.Null when column 0 was DBNull or never loaded; reading Value on that
        /// Null raises SqlNullValueException, so callers test IsNull first.
        /// </summary>
        public System.Data.SqlTypes.SqlString starttime
        {
            get
            {
                return this._starttime;
            }
            set
            {
                // Assigning SqlString.Null clears the start time; a plain string converts
                // implicitly to SqlString.
                this._starttime = value;
            }
        }

        /// <summary>
        /// Returns the stored SqlInt32 as is; comparing it with == yields a SqlBoolean, and the
        /// result is SqlBoolean.Null when either side is Null.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Monday_CallsOffered
        {
            get
            {
                return this._monday_CallsOffered;
            }
            set
            {
                // The setter accepts any SqlInt32, including Null, and applies no range or sign
                // check.
                this._monday_CallsOffered = value;
            }
        }

        /// <summary>
        /// Arithmetic on SqlInt32 propagates Null, so summing a Null day with a loaded day gives
        /// Null rather than the loaded value.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Monday_AgentsRequired
        {
            get
            {
                return this._monday_AgentsRequired;
            }
            set
            {
                this._monday_AgentsRequired = value;
            }
        }

        /// <summary>
        /// Read from ordinal 3; it is stored independently of Monday_CallsOffered, and neither
        /// value is derived from the other.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Monday_CustomCallsOffered
        {
            get
            {
                return this._monday_CustomCallsOffered;
            }
            set
            {
                this._monday_CustomCallsOffered = value;
            }
        }

        /// <summary>
        /// Read from ordinal 4; it is not recomputed when other Monday values change through their
        /// setters.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Monday_CustomAgentsRequired
        {
            get
            {
                return this._monday_CustomAgentsRequired;
            }
            set
            {
                this._monday_CustomAgentsRequired = value;
            }
        }

        /// <summary>
        /// Read from ordinal 5; it is held as a 32-bit SqlInt32, and SqlInt32 addition throws
        /// OverflowException instead of wrapping if totals are summed past Int32.MaxValue.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Monday_TotalTalkTime
        {
            get
            {
                return this._monday_TotalTalkTime;
            }
            set
            {
                this._monday_TotalTalkTime = value;
            }
        }

        /// <summary>
        /// Read from ordinal 6, the first Tuesday column.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Tuesday_CallsOffered
        {
            get
            {
                return this._tuesday_CallsOffered;
            }
            set
            {
                this._tuesday_CallsOffered = value;
            }
        }

        /// <summary>
        /// Read from ordinal 7; Null when the column was DBNull.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Tuesday_AgentsRequired
        {
            get
            {
                return this._tuesday_AgentsRequired;
            }
            set
            {
                this._tuesday_AgentsRequired = value;
            }
        }

        /// <summary>
        /// Read from ordinal 8.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Tuesday_CustomCallsOffered
        {
            get
            {
                return this._tuesday_CustomCallsOffered;
            }
            set
            {
                this._tuesday_CustomCallsOffered = value;
            }
        }

        /// <summary>
        /// Read from ordinal 9.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Tuesday_CustomAgentsRequired
        {
            get
            {
                return this._tuesday_CustomAgentsRequired;
            }
            set
            {
                this._tuesday_CustomAgentsRequired = value;
            }
        }

        /// <summary>
        /// Read from ordinal 10, the last Tuesday column.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Tuesday_TotalTalkTime
        {
            get
            {
                return this._tuesday_TotalTalkTime;
            }
            set
            {
                this._tuesday_TotalTalkTime = value;
            }
        }

        /// <summary>
        /// Read from ordinal 11, the first Wednesday column.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Wednesday_CallsOffered
        {
            get
            {
                return this._wednesday_CallsOffered;
            }
            set
            {
                this._wednesday_CallsOffered = value;
            }
        }

        /// <summary>
        /// Read from ordinal 12.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Wednesday_AgentsRequired
        {
            get
            {
                return this._wednesday_AgentsRequired;
            }
            set
            {
                this._wednesday_AgentsRequired = value;
            }
        }

        /// <summary>
        /// Read from ordinal 13.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Wednesday_CustomCallsOffered
        {
            get
            {
                return this._wednesday_CustomCallsOffered;
            }
            set
            {
                this._wednesday_CustomCallsOffered = value;
            }
        }

        /// <summary>
        /// Read from ordinal 14.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Wednesday_CustomAgentsRequired
        {
            get
            {
                return this._wednesday_CustomAgentsRequired;
            }
            set
            {
                this._wednesday_CustomAgentsRequired = value;
            }
        }

        /// <summary>
        /// Read from ordinal 15, the last Wednesday column.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Wednesday_TotalTalkTime
        {
            get
            {
                return this._wednesday_TotalTalkTime;
            }
            set
            {
                this._wednesday_TotalTalkTime = value;
            }
        }

        /// <summary>
        /// Read from ordinal 16, the first Thursday column.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Thursday_CallsOffered
        {
            get
            {
                return this._thursday_CallsOffered;
            }
            set
            {
                this._thursday_CallsOffered = value;
            }
        }

        /// <summary>
        /// Read from ordinal 17.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Thursday_AgentsRequired
        {
            get
            {
                return this._thursday_AgentsRequired;
            }
            set
            {
                this._thursday_AgentsRequired = value;
            }
        }

        /// <summary>
        /// Read from ordinal 18.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Thursday_CustomCallsOffered
        {
            get
            {
                return this._thursday_CustomCallsOffered;
            }
            set
            {
                this._thursday_CustomCallsOffered = value;
            }
        }

        /// <summary>
        /// Read from ordinal 19.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Thursday_CustomAgentsRequired
        {
            get
            {
                return this._thursday_CustomAgentsRequired;
            }
            set
            {
                this._thursday_CustomAgentsRequired = value;
            }
        }

        /// <summary>
        /// Read from ordinal 20, the last Thursday column.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Thursday_TotalTalkTime
        {
            get
            {
                return this._thursday_TotalTalkTime;
            }
            set
            {
                this._thursday_TotalTalkTime = value;
            }
        }

        /// <summary>
        /// Read from ordinal 21, the first Friday column.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Friday_CallsOffered
        {
            get
            {
                return this._friday_CallsOffered;
            }
            set
            {
                this._friday_CallsOffered = value;
            }
        }

        /// <summary>
        /// Read from ordinal 22.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Friday_AgentsRequired
        {
            get
            {
                return this._friday_AgentsRequired;
            }
            set
            {
                this._friday_AgentsRequired = value;
            }
        }

        /// <summary>
        /// Read from ordinal 23.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Friday_CustomCallsOffered
        {
            get
            {
                return this._friday_CustomCallsOffered;
            }
            set
            {
                this._friday_CustomCallsOffered = value;
            }
        }

        /// <summary>
        /// Read from ordinal 24.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Friday_CustomAgentsRequired
        {
            get
            {
                return this._friday_CustomAgentsRequired;
            }
            set
            {
                this._friday_CustomAgentsRequired = value;
            }
        }

        /// <summary>
        /// Read from ordinal 25, the last Friday column.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Friday_TotalTalkTime
        {
            get
            {
                return this._friday_TotalTalkTime;
            }
            set
            {
                this._friday_TotalTalkTime = value;
            }
        }

        /// <summary>
        /// Read from ordinal 26, the first Saturday column.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Saturday_CallsOffered
        {
            get
            {
                return this._saturday_CallsOffered;
            }
            set
            {
                this._saturday_CallsOffered = value;
            }
        }

        /// <summary>
        /// Read from ordinal 27.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Saturday_AgentsRequired
        {
            get
            {
                return this._saturday_AgentsRequired;
            }
            set
            {
                this._saturday_AgentsRequired = value;
            }
        }

        /// <summary>
        /// Read from ordinal 28.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Saturday_CustomCallsOffered
        {
            get
            {
                return this._saturday_CustomCallsOffered;
            }
            set
            {
                this._saturday_CustomCallsOffered = value;
            }
        }

        /// <summary>
        /// Read from ordinal 29.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Saturday_CustomAgentsRequired
        {
            get
            {
                return this._saturday_CustomAgentsRequired;
            }
            set
            {
                this._saturday_CustomAgentsRequired = value;
            }
        }

        /// <summary>
        /// Read from ordinal 30, the last Saturday column.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Saturday_TotalTalkTime
        {
            get
            {
                return this._saturday_TotalTalkTime;
            }
            set
            {
                this._saturday_TotalTalkTime = value;
            }
        }

        /// <summary>
        /// Read from ordinal 31, the first Sunday column.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Sunday_CallsOffered
        {
            get
            {
                return this._sunday_CallsOffered;
            }
            set
            {
                this._sunday_CallsOffered = value;
            }
        }

        /// <summary>
        /// Read from ordinal 32.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Sunday_AgentsRequired
        {
            get
            {
                return this._sunday_AgentsRequired;
            }
            set
            {
                this._sunday_AgentsRequired = value;
            }
        }

        /// <summary>
        /// Read from ordinal 33.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Sunday_CustomCallsOffered
        {
            get
            {
                return this._sunday_CustomCallsOffered;
            }
            set
            {
                this._sunday_CustomCallsOffered = value;
            }
        }

        /// <summary>
        /// Read from ordinal 34.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Sunday_CustomAgentsRequired
        {
            get
            {
                return this._sunday_CustomAgentsRequired;
            }
            set
            {
                this._sunday_CustomAgentsRequired = value;
            }
        }

        /// <summary>
        /// Read from ordinal 35, the highest ordinal LoadFromReader touches; an explicit cast to
        /// int on a Null value throws SqlNullValueException, so callers must check IsNull first.
        /// </summary>
        public System.Data.SqlTypes.SqlInt32 Sunday_TotalTalkTime
        {
            get
            {
                return this._sunday_TotalTalkTime;
            }
            set
            {
                // Like every other setter, this stores the value directly with no validation and
                // no change to any other field.
                this._sunday_TotalTalkTime = value;
            }
        }


        #endregion
    }
}
