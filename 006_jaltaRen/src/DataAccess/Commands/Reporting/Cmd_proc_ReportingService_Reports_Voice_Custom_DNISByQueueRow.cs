/*
 * Holds one result row of a stored procedure in seventeen SQL-typed fields, each starting as SQL
 * null. Values arrive either through the property setters or through the reader constructor, which
 * hands the reader to LoadFromReader to copy columns by position, ordinals 0 through 16. A column
 * that comes back as DB null leaves its field at the null default, so callers should test IsNull
 * before reading Value. No validation or derivation happens here: every property simply stores and
 * returns its field.
 */
namespace jaltaRen.DataAccess.Commands.Reporting {
    using System;
    using System.Data;
    using System.Xml.Serialization;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;

    /// <summary>
    /// RowType class for procedure proc_ReportingService_Reports_Voice_Custom_DNISByQueue
    /// </summary>
    [Serializable()]
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueueRow {
    
        #region Instance members
        /// <summary>
        /// The fields default to the Null value of their SQL type rather than an empty string or
        /// zero. This keeps a missing value distinct from a real zero count. Reading Value on one
        /// of these nulls throws SqlNullValueException.
        /// </summary>
        protected SqlString _qReporting = SqlString.Null;
        protected SqlString _qName = SqlString.Null;
        /// <summary>
        /// The integer fields are filled from ordinals 2 through 8 with GetInt32. That call does no
        /// conversion, so each of those columns must come back as an SQL int.
        /// </summary>
        protected SqlInt32 _offered = SqlInt32.Null;
        protected SqlInt32 _acd = SqlInt32.Null;
        protected SqlInt32 _shortabd = SqlInt32.Null;
        protected SqlInt32 _longabd = SqlInt32.Null;
        protected SqlInt32 _iflow = SqlInt32.Null;
        protected SqlInt32 _reQ = SqlInt32.Null;
        protected SqlInt32 _uAvail = SqlInt32.Null;
        /// <summary>
        /// The double fields are filled from ordinals 9 through 16 with GetDouble. It also does no
        /// conversion, so a real or decimal column there throws InvalidCastException.
        /// </summary>
        protected SqlDouble _aSA = SqlDouble.Null;
        protected SqlDouble _aSAb = SqlDouble.Null;
        protected SqlDouble _aSIf = SqlDouble.Null;
        protected SqlDouble _aCDTalk = SqlDouble.Null;
        protected SqlDouble _avgACDTalk = SqlDouble.Null;
        protected SqlDouble _abnPercent = SqlDouble.Null;
        protected SqlDouble _servicePercent = SqlDouble.Null;
        protected SqlDouble _answerPercent = SqlDouble.Null;
        #endregion
    
        #region Constructors

        /// <summary>
        /// Leaves every field null. A public parameterless constructor is also what XmlSerializer
        /// requires to create an instance.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueueRow() { }
    
        /// <summary>
        /// The reader must already be positioned on a row by a Read call that returned true. This
        /// constructor neither advances nor closes the reader, so the caller keeps ownership and
        /// can build one row object per Read.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByQueueRow(SqlDataReader reader)
        {
            this.LoadFromReader(reader);
        }
        #endregion

        #region Public Properties
        
        #region QReporting

        /// <summary>
        /// Setters accept any value, including Null, with no range or length checks.
        /// </summary>
        public SqlString QReporting
        {
            get
            {
                return this._qReporting;
            }

            set
            {
               this._qReporting = value;
            }
        }
        #endregion
        
        #region QName

        public SqlString QName
        {
            get
            {
                return this._qName;
            }

            set
            {
               this._qName = value;
            }
        }
        #endregion
        
        #region offered

        /// <summary>
        /// A negative count passes through unchanged, as does a percentage outside any expected
        /// range.
        /// </summary>
        public SqlInt32 offered
        {
            get
            {
                return this._offered;
            }

            set
            {
               this._offered = value;
            }
        }
        #endregion
        
        #region acd

        public SqlInt32 acd
        {
            get
            {
                return this._acd;
            }

            set
            {
               this._acd = value;
            }
        }
        #endregion
        
        #region shortabd

        public SqlInt32 shortabd
        {
            get
            {
                return this._shortabd;
            }

            set
            {
               this._shortabd = value;
            }
        }
        #endregion
        
        #region longabd

        public SqlInt32 longabd
        {
            get
            {
                return this._longabd;
            }

            set
            {
               this._longabd = value;
            }
        }
        #endregion
        
        #region Iflow

        public SqlInt32 Iflow
        {
            get
            {
                return this._iflow;
            }

            set
            {
               this._iflow = value;
            }
        }
        #endregion
        
        #region ReQ

        public SqlInt32 ReQ
        {
            get
            {
                return this._reQ;
            }

            set
            {
               this._reQ = value;
            }
        }
        #endregion
        
        #region UAvail

        public SqlInt32 UAvail
        {
            get
            {
                return this._uAvail;
            }

            set
            {
               this._uAvail = value;
            }
        }
        #endregion
        
        #region ASA

        /// <summary>
        /// No rounding or scaling is applied, so each double keeps the scale the procedure
        /// returned.
        /// </summary>
        public SqlDouble ASA
        {
            get
            {
                return this._aSA;
            }

            set
            {
               this._aSA = value;
            }
        }
        #endregion
        
        #region ASAb

        public SqlDouble ASAb
        {
            get
            {
                return this._aSAb;
            }

            set
            {
               this._aSAb = value;
            }
        }
        #endregion
        
        #region ASIf

        public SqlDouble ASIf
        {
            get
            {
                return this._aSIf;
            }

            set
            {
               this._aSIf = value;
            }
        }
        #endregion
        
        #region ACDTalk

        public SqlDouble ACDTalk
        {
            get
            {
                return this._aCDTalk;
            }

            set
            {
               this._aCDTalk = value;
            }
        }
        #endregion
        
        #region AvgACDTalk

        public SqlDouble AvgACDTalk
        {
            get
            {
                return this._avgACDTalk;
            }

            set
            {
               this._avgACDTalk = value;
            }
        }
        #endregion
        
        #region AbnPercent

        public SqlDouble AbnPercent
        {
            get
            {
                return this._abnPercent;
            }

            set
            {
               this._abnPercent = value;
            }
        }
        #endregion
        
        #region ServicePercent

        public SqlDouble ServicePercent
        {
            get
            {
                return this._servicePercent;
            }

            set
            {
               this._servicePercent = value;
            }
        }
        #endregion
        
        #region AnswerPercent

        public SqlDouble AnswerPercent
        {
            get
            {
                return this._answerPercent;
            }

            set
            {
               this._answerPercent = value;
            }
        }
        #endregion
        #endregion
    
        #region Private methods
        
        /// <summary>
        /// Columns are bound only by ordinal, never by name. The procedure's result must therefore
        /// keep this exact column order. Swapping two columns of the same type silently swaps their
        /// values, and a type mismatch throws InvalidCastException. Fewer than seventeen columns
        /// throws IndexOutOfRangeException, while extra columns beyond ordinal 16 are ignored.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader) {
            // A null or closed reader is skipped without an exception, so the constructor then
            // yields a row whose fields are all null.
            if (reader != null && !reader.IsClosed) {
                // IsDBNull is tested first because the typed getters throw on DB null. A skipped
                // column keeps the field's previous value: the null default on the constructor
                // path, but an earlier value if this method runs again on an existing object.
                if (!reader.IsDBNull(0)) {
                    // The returned string converts implicitly to SqlString, so a non-null column
                    // gives a field with IsNull false.
                    this._qReporting = reader.GetString(0);
                }
                if (!reader.IsDBNull(1)) {
                    this._qName = reader.GetString(1);
                }
                if (!reader.IsDBNull(2)) {
                    // The int converts implicitly to SqlInt32. For example, 42 in column 2 gives
                    // offered.Value of 42 and offered.IsNull of false.
                    this._offered = reader.GetInt32(2);
                }
                if (!reader.IsDBNull(3)) {
                    this._acd = reader.GetInt32(3);
                }
                if (!reader.IsDBNull(4)) {
                    this._shortabd = reader.GetInt32(4);
                }
                if (!reader.IsDBNull(5)) {
                    this._longabd = reader.GetInt32(5);
                }
                if (!reader.IsDBNull(6)) {
                    this._iflow = reader.GetInt32(6);
                }
                if (!reader.IsDBNull(7)) {
                    this._reQ = reader.GetInt32(7);
                }
                if (!reader.IsDBNull(8)) {
                    this._uAvail = reader.GetInt32(8);
                }
                if (!reader.IsDBNull(9)) {
                    // Ordinal 9 is the first double column, so the int and double blocks must stay
                    // contiguous in the procedure's output.
                    this._aSA = reader.GetDouble(9);
                }
                if (!reader.IsDBNull(10)) {
                    this._aSAb = reader.GetDouble(10);
                }
                if (!reader.IsDBNull(11)) {
                    this._aSIf = reader.GetDouble(11);
                }
                if (!reader.IsDBNull(12)) {
                    this._aCDTalk = reader.GetDouble(12);
                }
                if (!reader.IsDBNull(13)) {
                    this._avgACDTalk = reader.GetDouble(13);
                }
                if (!reader.IsDBNull(14)) {
                    this._abnPercent = reader.GetDouble(14);
                }
                if (!reader.IsDBNull(15)) {
                    this._servicePercent = reader.GetDouble(15);
                }
                if (!reader.IsDBNull(16)) {
                    // Ordinal 16 is the seventeenth and last column read.
                    this._answerPercent = reader.GetDouble(16);
                }
            }
        }
        #endregion
    }
}
