/*
 * Maps one row of a SqlDataReader result into a serializable object holding one SqlString and
 * nineteen SqlDouble values. The reader constructor hands the reader to LoadFromReader, which
 * copies columns 0 to 19 by position into protected fields. Each field starts as its SQL Null and
 * is overwritten only when the matching column holds a value. Public properties then expose those
 * fields unchanged for reading and writing, so a caller can also build or edit a row by hand after
 * using the empty constructor.
 */
namespace jaltaRen.DataAccess.Commands.Reporting
{
    using System;
    using System.Text;
    using System.Data.SqlTypes;
    using System.Data.SqlClient;
    using System.Data.Common;

    /// <summary>
    /// Serializable works here because SqlString and SqlDouble are themselves serializable, so
    /// every field, including Null ones, travels with the object.
    /// </summary>
    [Serializable]
    public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriodRow
    {
        /// <summary>
        /// Every field starts as the SQL Null of its type rather than an empty string or zero. A
        /// row built with the empty constructor, or read from a DBNull column, therefore reports
        /// IsNull as true, and reading Value on such a field throws SqlNullValueException.
        /// </summary>
        protected System.Data.SqlTypes.SqlString _starttime = System.Data.SqlTypes.SqlString.Null;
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



        /// <summary>
        /// Leaves all twenty fields at Null; values then come only through the property setters.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriodRow()
        {
        }



        /// <summary>
        /// The reader must already be positioned on a row by a call to Read, otherwise IsDBNull
        /// throws InvalidOperationException. The constructor reads the current row and does not
        /// advance the reader, so a caller loops over Read and builds one object per row.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByPeriodRow( SqlDataReader reader )
        {
            this.LoadFromReader( reader );
        }



        /// <summary>
        /// Columns are read by ordinal, not by name, so the result set must list them in exactly
        /// the order of the fields: position 0 a string, positions 1 to 19 doubles. Reordering
        /// columns in the query silently shifts values into the wrong properties whenever the types
        /// still match. GetDouble performs no conversion, so a column of another SQL type such as
        /// int or decimal throws InvalidCastException.
        /// </summary>
        protected void LoadFromReader( SqlDataReader reader )
        {
            // A null or closed reader is skipped without error and leaves every field at Null, so
            // the object then looks the same as one whose row held only DBNull values.
            if ( reader != null && !reader.IsClosed )
            {

                // Each IsDBNull check guards the typed getter, which would throw on a DBNull
                // value, and a skipped column keeps the Null set at declaration. For example, if
                // column 2 is DBNull and column 3 holds 42, NonACD stays Null while Answered
                // becomes 42.
                if ( !reader.IsDBNull( 0 ) )
                {
                    // The cast uses the implicit conversion from string to SqlString, giving a
                    // non-Null value even when the column holds an empty string.
                    _starttime = (System.Data.SqlTypes.SqlString) reader.GetString( 0 );
                }

                if ( !reader.IsDBNull( 1 ) )
                {
                    // SqlDouble wraps the double, and later arithmetic on these values with a Null
                    // operand yields Null rather than throwing.
                    _offered = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 1 );
                }

                if ( !reader.IsDBNull( 2 ) )
                {
                    _nonACD = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 2 );
                }

                if ( !reader.IsDBNull( 3 ) )
                {
                    _answered = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 3 );
                }

                if ( !reader.IsDBNull( 4 ) )
                {
                    _abandoned = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 4 );
                }

                if ( !reader.IsDBNull( 5 ) )
                {
                    _interflowed = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 5 );
                }

                if ( !reader.IsDBNull( 6 ) )
                {
                    _requeued = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 6 );
                }

                if ( !reader.IsDBNull( 7 ) )
                {
                    _unavailable = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 7 );
                }

                if ( !reader.IsDBNull( 8 ) )
                {
                    _terminatingAutoATT = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 8 );
                }

                if ( !reader.IsDBNull( 9 ) )
                {
                    _terminatingVoiceMail = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 9 );
                }

                if ( !reader.IsDBNull( 10 ) )
                {
                    _terminatingQueue = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 10 );
                }

                if ( !reader.IsDBNull( 11 ) )
                {
                    _terminatingAgent = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 11 );
                }

                if ( !reader.IsDBNull( 12 ) )
                {
                    _avgASA = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 12 );
                }

                if ( !reader.IsDBNull( 13 ) )
                {
                    _avgASAb = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 13 );
                }

                if ( !reader.IsDBNull( 14 ) )
                {
                    _avgASIf = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 14 );
                }

                if ( !reader.IsDBNull( 15 ) )
                {
                    _totalTalkTime = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 15 );
                }

                if ( !reader.IsDBNull( 16 ) )
                {
                    _avgTalk = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 16 );
                }

                if ( !reader.IsDBNull( 17 ) )
                {
                    _abnPercent = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 17 );
                }

                if ( !reader.IsDBNull( 18 ) )
                {
                    _servicePercent = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 18 );
                }

                // Ordinal 19 is the last one read. Extra columns in the result set are ignored,
                // while a result with fewer than twenty columns makes the first missing ordinal
                // throw IndexOutOfRangeException.
                if ( !reader.IsDBNull( 19 ) )
                {
                    _ansPercent = (System.Data.SqlTypes.SqlDouble) reader.GetDouble( 19 );
                }
            }
        }



        /// <summary>
        /// The setters store the value as given, with no range or Null check, so a caller may set
        /// any field back to Null or to a value the reader never produced.
        /// </summary>
        public System.Data.SqlTypes.SqlString Starttime
        {
            get { return _starttime; }
            set
            {
                _starttime = value;
            }
        }



        /// <summary>
        /// Like every numeric property here, this returns the stored SqlDouble itself, so check
        /// IsNull before using Value.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble Offered
        {
            get { return _offered; }
            set
            {
                _offered = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble NonACD
        {
            get { return _nonACD; }
            set
            {
                _nonACD = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble Answered
        {
            get { return _answered; }
            set
            {
                _answered = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble Abandoned
        {
            get { return _abandoned; }
            set
            {
                _abandoned = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble Interflowed
        {
            get { return _interflowed; }
            set
            {
                _interflowed = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble Requeued
        {
            get { return _requeued; }
            set
            {
                _requeued = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble Unavailable
        {
            get { return _unavailable; }
            set
            {
                _unavailable = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble TerminatingAutoATT
        {
            get { return _terminatingAutoATT; }
            set
            {
                _terminatingAutoATT = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble TerminatingVoiceMail
        {
            get { return _terminatingVoiceMail; }
            set
            {
                _terminatingVoiceMail = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble TerminatingQueue
        {
            get { return _terminatingQueue; }
            set
            {
                _terminatingQueue = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble TerminatingAgent
        {
            get { return _terminatingAgent; }
            set
            {
                _terminatingAgent = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble AvgASA
        {
            get { return _avgASA; }
            set
            {
                _avgASA = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble AvgASAb
        {
            get { return _avgASAb; }
            set
            {
                _avgASAb = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble AvgASIf
        {
            get { return _avgASIf; }
            set
            {
                _avgASIf = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble TotalTalkTime
        {
            get { return _totalTalkTime; }
            set
            {
                _totalTalkTime = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble AvgTalk
        {
            get { return _avgTalk; }
            set
            {
                _avgTalk = value;
            }
        }



        /// <summary>
        /// AbnPercent, ServicePercent and AnsPercent are stored as read. Nothing here derives them
        /// from the other fields or keeps them consistent with those fields.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble AbnPercent
        {
            get { return _abnPercent; }
            set
            {
                _abnPercent = value;
            }
        }



        public System.Data.SqlTypes.SqlDouble ServicePercent
        {
            get { return _servicePercent; }
            set
            {
                _servicePercent = value;
            }
        }



        /// <summary>
        /// This last property maps to ordinal 19. Adding a column means adding a field, a matching
        /// IsDBNull block with the next ordinal, and a property, all in the same order as the
        /// result set.
        /// </summary>
        public System.Data.SqlTypes.SqlDouble AnsPercent
        {
            get { return _ansPercent; }
            set
            {
                _ansPercent = value;
            }
        }
    }
}
