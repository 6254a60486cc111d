/*
 * Holds one row of a half-hour voice report: a start time string, an offered figure, seven count
 * figures and an abandoned figure. The reader constructor copies columns 0 through 9 by position
 * into protected Sql-typed fields, and the properties read and write those fields. A field keeps
 * SQL null when its column is DBNull or when no open reader is given, so callers should check
 * IsNull before using a value.
 */
using System;
using System.CodeDom;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Xml.Serialization;
using System.Data.SqlTypes;
namespace jaltaRen.DataAccess.Commands.Reporting
{
    [Serializable()]

    public class Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReportRow
    {
        /// <summary>
        /// Every field starts as SQL null, so a value that was never loaded reads as null rather
        /// than as zero or an empty string.
        /// </summary>
        protected SqlString _starttime = SqlString.Null;
        protected SqlDouble _offered = SqlDouble.Null;
        protected SqlDouble _oneCount = SqlDouble.Null;
        protected SqlDouble _twoCount = SqlDouble.Null;
        protected SqlDouble _threeCount = SqlDouble.Null;
        protected SqlDouble _fourCount = SqlDouble.Null;
        protected SqlDouble _fivecount = SqlDouble.Null;
        protected SqlDouble _sixCount = SqlDouble.Null;
        protected SqlDouble _sevenCount = SqlDouble.Null;
        protected SqlDouble _abandoned = SqlDouble.Null;


        // constructor

        public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReportRow()
        {

        }

        /// <summary>
        /// Reads the reader's current row, so the caller must already have called Read; this code
        /// never advances or closes the reader.
        /// </summary>
        public Cmd_proc_ReportingService_Reports_Voice_Custom_IxroZaHalfHourReportRow(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        /// <summary>
        /// Column order is fixed: index 0 must be a string and indexes 1 to 9 doubles, or GetString
        /// or GetDouble throws a cast exception.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader leaves every field at SQL null instead of throwing.
            if (reader != null && !reader.IsClosed)
            {

                // Each column is tested for DBNull first because GetString and GetDouble throw on
                // a null value, and skipping the read keeps the field at SQL null.
                if (!reader.IsDBNull(0))
                    _starttime = (SqlString) reader.GetString(0);
                if (!reader.IsDBNull(1))
                    _offered = (SqlDouble) reader.GetDouble(1);
                if (!reader.IsDBNull(2))
                    _oneCount = (SqlDouble) reader.GetDouble(2);
                if (!reader.IsDBNull(3))
                    _twoCount = (SqlDouble) reader.GetDouble(3);
                if (!reader.IsDBNull(4))
                    _threeCount = (SqlDouble) reader.GetDouble(4);
                if (!reader.IsDBNull(5))
                    _fourCount = (SqlDouble) reader.GetDouble(5);
                if (!reader.IsDBNull(6))
                    _fivecount = (SqlDouble) reader.GetDouble(6);
                if (!reader.IsDBNull(7))
                    _sixCount = (SqlDouble) reader.GetDouble(7);
                if (!reader.IsDBNull(8))
                    _sevenCount = (SqlDouble) reader.GetDouble(8);
                if (!reader.IsDBNull(9))
                    _abandoned = (SqlDouble)reader.GetDouble(9);
            }
        }

        #region Public Properties

        /// <summary>
        /// The start time stays text, exactly as column 0 holds it, and is not parsed into a date.
        /// </summary>
        public SqlString starttime
        {
            get { return _starttime; }
            set { _starttime = value; }
        }
        /// <summary>
        /// Setters store values without checks, so a row can also be built by hand after the
        /// parameterless constructor.
        /// </summary>
        public SqlDouble Offered
        {
            get { return _offered; }
            set { _offered = value; }
        }
        public SqlDouble OneCount
        {
            get { return _oneCount; }
            set { _oneCount = value; }
        }
        public SqlDouble twoCount
        {
            get { return _twoCount; }
            set { _twoCount = value; }
        }

        public SqlDouble threeCount
        {
            get { return _threeCount; }
            set { _threeCount = value; }
        }
        public SqlDouble fourCount
        {
            get { return _fourCount; }
            set { _fourCount = value; }
        }

        public SqlDouble fivecount
        {
            get { return _fivecount; }
            set { _fivecount = value; }
        }
        public SqlDouble sixCount
        {
            get { return _sixCount; }
            set { _sixCount = value; }
        }
        public SqlDouble sevenCount
        {
            get { return _sevenCount; }
            set { _sevenCount = value; }
        }
        public SqlDouble Abandoned
        {
            get { return _abandoned; }
            set { _abandoned = value; }
        }
        #endregion
    }
}
