/*
 * Holds one result row of 17 columns read by position from a SqlDataReader: two strings followed
 * by fifteen doubles. Every field starts as the SqlTypes Null value. The reader constructor calls
 * LoadFromReader, which copies each non-DBNull column into its field and leaves DBNull columns as
 * Null. The public properties are plain get/set wrappers over those fields, so nothing links the
 * values to each other once loaded.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    /// <summary>
    /// The attribute lets serializers that honor it copy the row, protected fields included.
    /// </summary>
    [System.Serializable()]
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueueRow {
        /// <summary>
        /// Each field starts as SqlString.Null or SqlDouble.Null, never an empty string or zero, so
        /// an unset value reports IsNull true. This covers both a DBNull column and a row built
        /// with the parameterless constructor.
        /// </summary>
        protected System.Data.SqlTypes.SqlString _qReporting = System.Data.SqlTypes.SqlString.Null;

        protected System.Data.SqlTypes.SqlString _qName = System.Data.SqlTypes.SqlString.Null;

        /// <summary>
        /// The remaining fields are SqlDouble, filled with reader.GetDouble, which does no
        /// conversion and throws InvalidCastException unless the column really holds a double.
        /// </summary>
        protected System.Data.SqlTypes.SqlDouble _offered = System.Data.SqlTypes.SqlDouble.Null;

        protected System.Data.SqlTypes.SqlDouble _acd = System.Data.SqlTypes.SqlDouble.Null;

        protected System.Data.SqlTypes.SqlDouble _shortabd = System.Data.SqlTypes.SqlDouble.Null;

        protected System.Data.SqlTypes.SqlDouble _longabd = System.Data.SqlTypes.SqlDouble.Null;

        protected System.Data.SqlTypes.SqlDouble _iflow = System.Data.SqlTypes.SqlDouble.Null;

        protected System.Data.SqlTypes.SqlDouble _reQ = System.Data.SqlTypes.SqlDouble.Null;

        protected System.Data.SqlTypes.SqlDouble _uAvail = System.Data.SqlTypes.SqlDouble.Null;

        protected System.Data.SqlTypes.SqlDouble _aSA = System.Data.SqlTypes.SqlDouble.Null;

        protected System.Data.SqlTypes.SqlDouble _aSAb = System.Data.SqlTypes.SqlDouble.Null;

        protected System.Data.SqlTypes.SqlDouble _aSIf = System.Data.SqlTypes.SqlDouble.Null;

        protected System.Data.SqlTypes.SqlDouble _aCDTalk = System.Data.SqlTypes.SqlDouble.Null;

        protected System.Data.SqlTypes.SqlDouble _avgACDTalk = System.Data.SqlTypes.SqlDouble.Null;

        protected System.Data.SqlTypes.SqlDouble _abnPercent = System.Data.SqlTypes.SqlDouble.Null;

        protected System.Data.SqlTypes.SqlDouble _servicePercent = System.Data.SqlTypes.SqlDouble.Null;

        protected System.Data.SqlTypes.SqlDouble _answerPercent = System.Data.SqlTypes.SqlDouble.Null;

        /// <summary>
        /// Leaves every field Null; values can then be set one by one through the property setters.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueueRow() {
        }

        /// <summary>
        /// The reader must already be on a row, so Read() must have returned true. Only the current
        /// row is copied and the reader is not advanced, so a caller gathering many rows calls
        /// Read() and this constructor once per row.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByQueueRow(System.Data.SqlClient.SqlDataReader reader) {
            LoadFromReader(reader);
        }

        /// <summary>
        /// Reads by ordinal, not by column name, so the select list must keep exactly this order of
        /// 17 columns.
        /// </summary>
        protected void LoadFromReader(System.Data.SqlClient.SqlDataReader reader) {
            // A null or closed reader is skipped without an exception, leaving the object all Null
            // just as the parameterless constructor would.
            if ((reader != null) 
                        && (reader.IsClosed == false)) {
                // IsDBNull is checked first because GetString and GetDouble throw on a DBNull
                // value. If column 1 is DBNull, _qName keeps SqlString.Null and QName.IsNull is
                // true.
                if ((reader.IsDBNull(0) == false)) {
                    // The string from GetString converts implicitly to SqlString, and likewise a
                    // double to SqlDouble further down.
                    this._qReporting = reader.GetString(0);
                }
                if ((reader.IsDBNull(1) == false)) {
                    this._qName = reader.GetString(1);
                }
                if ((reader.IsDBNull(2) == false)) {
                    // Columns 2 through 16 share one type, so if the select list is reordered
                    // among them the values land in the wrong fields without any error. A string
                    // column moved into one of these positions would throw InvalidCastException
                    // instead.
                    this._offered = reader.GetDouble(2);
                }
                if ((reader.IsDBNull(3) == false)) {
                    this._acd = reader.GetDouble(3);
                }
                if ((reader.IsDBNull(4) == false)) {
                    this._shortabd = reader.GetDouble(4);
                }
                if ((reader.IsDBNull(5) == false)) {
                    this._longabd = reader.GetDouble(5);
                }
                if ((reader.IsDBNull(6) == false)) {
                    this._iflow = reader.GetDouble(6);
                }
                if ((reader.IsDBNull(7) == false)) {
                    this._reQ = reader.GetDouble(7);
                }
                if ((reader.IsDBNull(8) == false)) {
                    this._uAvail = reader.GetDouble(8);
                }
                if ((reader.IsDBNull(9) == false)) {
                    this._aSA = reader.GetDouble(9);
                }
                if ((reader.IsDBNull(10) == false)) {
                    this._aSAb = reader.GetDouble(10);
                }
                if ((reader.IsDBNull(11) == false)) {
                    this._aSIf = reader.GetDouble(11);
                }
                if ((reader.IsDBNull(12) == false)) {
                    this._aCDTalk = reader.GetDouble(12);
                }
                if ((reader.IsDBNull(13) == false)) {
                    this._avgACDTalk = reader.GetDouble(13);
                }
                if ((reader.IsDBNull(14) == false)) {
                    this._abnPercent = reader.GetDouble(14);
                }
                if ((reader.IsDBNull(15) == false)) {
                    this._servicePercent = reader.GetDouble(15);
                }
                if ((reader.IsDBNull(16) == false)) {
                    // Column 16 is the last one read; any further columns in the result set are
                    // ignored.
                    this._answerPercent = reader.GetDouble(16);
                }
            }
        }

        /// <summary>
        /// Setters take any value, including Null, and do no validation or range check.
        /// </summary>
        public System.Data.SqlTypes.SqlString QReporting {
            get {
                return this._qReporting;
            }
            set {
                this._qReporting = value;
            }
        }

        public System.Data.SqlTypes.SqlString QName {
            get {
                return this._qName;
            }
            set {
                this._qName = value;
            }
        }

        public System.Data.SqlTypes.SqlDouble offered {
            get {
                return this._offered;
            }
            set {
                this._offered = value;
            }
        }

        public System.Data.SqlTypes.SqlDouble acd {
            get {
                return this._acd;
            }
            set {
                this._acd = value;
            }
        }

        public System.Data.SqlTypes.SqlDouble shortabd {
            get {
                return this._shortabd;
            }
            set {
                this._shortabd = value;
            }
        }

        public System.Data.SqlTypes.SqlDouble longabd {
            get {
                return this._longabd;
            }
            set {
                this._longabd = value;
            }
        }

        public System.Data.SqlTypes.SqlDouble Iflow {
            get {
                return this._iflow;
            }
            set {
                this._iflow = value;
            }
        }

        public System.Data.SqlTypes.SqlDouble ReQ {
            get {
                return this._reQ;
            }
            set {
                this._reQ = value;
            }
        }

        public System.Data.SqlTypes.SqlDouble UAvail {
            get {
                return this._uAvail;
            }
            set {
                this._uAvail = value;
            }
        }

        public System.Data.SqlTypes.SqlDouble ASA {
            get {
                return this._aSA;
            }
            set {
                this._aSA = value;
            }
        }

        public System.Data.SqlTypes.SqlDouble ASAb {
            get {
                return this._aSAb;
            }
            set {
                this._aSAb = value;
            }
        }

        public System.Data.SqlTypes.SqlDouble ASIf {
            get {
                return this._aSIf;
            }
            set {
                this._aSIf = value;
            }
        }

        public System.Data.SqlTypes.SqlDouble ACDTalk {
            get {
                return this._aCDTalk;
            }
            set {
                this._aCDTalk = value;
            }
        }

        public System.Data.SqlTypes.SqlDouble AvgACDTalk {
            get {
                return this._avgACDTalk;
            }
            set {
                this._avgACDTalk = value;
            }
        }

        /// <summary>
        /// Reading .Value on a Null SqlDouble throws SqlNullValueException, so callers test IsNull
        /// first or use an operator that carries Null through.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble AbnPercent {
            get {
                return this._abnPercent;
            }
            set {
                this._abnPercent = value;
            }
        }

        public System.Data.SqlTypes.SqlDouble ServicePercent {
            get {
                return this._servicePercent;
            }
            set {
                this._servicePercent = value;
            }
        }

        /// <summary>
        /// This is the last property; together the properties mirror the fields one to one, with no
        /// derived or computed values.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble AnswerPercent {
            get {
                return this._answerPercent;
            }
            set {
                this._answerPercent = value;
            }
        }
    }
}
