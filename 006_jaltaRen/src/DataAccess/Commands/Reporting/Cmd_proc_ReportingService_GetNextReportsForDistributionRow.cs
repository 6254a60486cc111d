/*
 * Holds one row of the procedure's result as twelve nullable SqlTypes fields, filled by column
 * position from a reader's current row or set one at a time through the properties. Every field
 * starts as its type's Null value, and loading overwrites only the columns that are not DBNull, so
 * a NULL column simply leaves its field Null.
 */
using System;
using System.Text;
using System.Data.SqlTypes ;
using System.Data.SqlClient ;

namespace jaltaRen.DataAccess.Commands.Reporting
{
    /// <summary>
    /// Marked serializable, so the field values of a row take part in runtime serialization.
    /// </summary>
    [Serializable()]
    public class Cmd_proc_ReportingService_GetNextReportsForDistributionRow
    {
        protected SqlGuid _pkey = SqlGuid.Null ;
        protected SqlString _dataSetFileName = SqlString.Null ;
        protected SqlGuid _fKUser = SqlGuid.Null ;
        protected SqlGuid _fKSchedule = SqlGuid.Null ;
        protected SqlDateTime _requestDate = SqlDateTime.Null ;
        protected SqlInt32  _fKMailState = SqlInt32.Null ;
        protected SqlInt32  _fKPrintState = SqlInt32.Null ;
        protected SqlInt32 _includeChart = SqlInt32.Null ;
        protected SqlGuid _fKMailGroup = SqlGuid.Null ;
        protected SqlString _emailSpecifiedAddress = SqlString.Null ;
        protected SqlGuid _fKMailContact = SqlGuid.Null ;
        protected SqlString _recipientMailAddress = SqlString.Null ;

        /// <summary>
        /// Leaves every field Null, for callers that fill the properties themselves.
        /// </summary>
        public Cmd_proc_ReportingService_GetNextReportsForDistributionRow ()
        {
        }
        /// <summary>
        /// Copies the reader's current row, so the caller must already have called Read, as Execute
        /// does before each construction.
        /// </summary>
        public Cmd_proc_ReportingService_GetNextReportsForDistributionRow(SqlDataReader reader)
        {
            LoadFromReader(reader) ;
        }

        /// <summary>
        /// Columns are read by position, not by name, so the procedure's select list must keep this
        /// order: 0 Pkey, 1 DataSetFileName, 2 FKUser, 3 FKSchedule, 4 RequestDate, 5 FKMailState,
        /// 6 FKPrintState, 7 IncludeChart, 8 FKMailGroup, 9 EmailSpecifiedAddress, 10
        /// FKMailContact, 11 RecipientMailAddress.
        /// </summary>
        protected void LoadFromReader(SqlDataReader reader)
        {
            // A null or closed reader leaves every field Null instead of throwing.
            if (reader != null  && !reader.IsClosed)
            {
                // Each typed getter throws when the column's type does not match instead of
                // converting, so a varchar column at position 0 makes GetGuid throw an
                // InvalidCastException.
                if (!reader.IsDBNull(0))
                    _pkey = (SqlGuid) reader.GetGuid (0) ;
                if (!reader.IsDBNull(1))
                    _dataSetFileName = (SqlString) reader.GetString (1) ;
                if (!reader.IsDBNull(2))
                    _fKUser = (SqlGuid) reader.GetGuid (2) ;
                if (!reader.IsDBNull(3))
                    _fKSchedule = (SqlGuid) reader.GetGuid (3) ;
                if (!reader.IsDBNull(4))
                    _requestDate = (SqlDateTime) reader.GetDateTime (4) ;
                if (!reader.IsDBNull(5))
                    _fKMailState = (SqlInt32 ) reader.GetInt32(5) ;
                if (!reader.IsDBNull(6))
                    _fKPrintState = (SqlInt32 ) reader.GetInt32(6) ;
                // Kept as the integer that was read, with no conversion to a flag.
                if (!reader.IsDBNull(7))
                    _includeChart = (SqlInt32) reader.GetInt32(7) ;
                if (!reader.IsDBNull(8))
                    _fKMailGroup = (SqlGuid) reader.GetGuid( 8 ) ;
                if (!reader.IsDBNull(9))
                    _emailSpecifiedAddress = (SqlString) reader.GetString( 9 ) ;
                if (!reader.IsDBNull(10))
                    _fKMailContact = (SqlGuid) reader.GetGuid( 10 ) ;
                if (!reader.IsDBNull(11))
                    _recipientMailAddress = (SqlString) reader.GetString( 11 ) ;
            }
        }

        #region Properties

        /// <summary>
        /// Setters let callers change values after loading; nothing here writes them back to the
        /// database.
        /// </summary>
        public SqlGuid Pkey
        {
            get { return _pkey ; }
            set { _pkey = value ; }
        }

        public SqlString DataSetFileName
        {
            get { return _dataSetFileName ; }
            set { _dataSetFileName = value ; }
        }

        public SqlGuid FKUser
        {
            get { return _fKUser ; }
            set { _fKUser = value ; }
        }

        public SqlGuid FKSchedule
        {
            get { return _fKSchedule ; }
            set { _fKSchedule = value ; }
        }

        public SqlDateTime RequestDate
        {
            get { return _requestDate ; }
            set { _requestDate = value ; }
        }

        public SqlInt32 FKMailState
        {
            get { return _fKMailState ; }
            set { _fKMailState = value ; }
        }

        public SqlInt32 FKPrintState
        {
            get { return _fKPrintState ; }
            set { _fKPrintState = value ; }
        }

        public SqlInt32 IncludeChart
        {
            get { return _includeChart ; }
            set { _includeChart = value ; }
        }

        public SqlGuid FKMailGroup
        {
            get { return _fKMailGroup ; }
            set { _fKMailGroup = value ; }
        }

        public SqlString EmailSpecifiedAddress
        {
            get { return _emailSpecifiedAddress ; }
            set { _emailSpecifiedAddress = value ; }
        }

        public SqlGuid FKMailContact
        {
            get { return _fKMailContact ; }
            set { _fKMailContact = value ; }
        }

        public SqlString RecipientMailAddress
        {
            get { return _recipientMailAddress ; }
            set { _recipientMailAddress = value ; }
        }

        #endregion
    }
}
