/*
 * Holds one row of a stored procedure result set as two nullable SQL values, an integer key and a
 * string description. The reader constructor copies columns 0 and 1 from the reader's current row.
 * The parameterless constructor leaves both values Null, and they can then be set through the
 * properties.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands
{
    namespace Reporting
    {
		/// <summary>
		/// A ProcedureResultSet Row for proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNIS
		/// </summary>
        [Serializable]
		public class Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNISRow
        {
			/// <summary>
			/// Starts as Null, so a DBNull column or a skipped load makes Pkey report IsNull rather
			/// than zero.
			/// </summary>
			protected SqlInt32 _pkey = SqlInt32.Null;
			protected SqlString _stateDescription = SqlString.Null;
            
            #region Constructors
            
            public Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNISRow()
            {
            }          
            /// <summary>
            /// Reads only the row the reader is positioned on, so the caller must call Read first.
            /// </summary>
            public Cmd_proc_ReportingService_Reports_Voice_CustomDNISGroupByAreaCodeByDNISRow(SqlDataReader reader)
            {
                this.LoadFromReader(reader);               
            }
            protected void LoadFromReader(SqlDataReader reader)
            {
                // A null or closed reader leaves both fields Null and raises no error.
                if(reader != null && ! reader.IsClosed)
                {
					// Columns are read by position, not by name: column 0 must hold an int and
					// column 1 a string.
					if( ! reader.IsDBNull(0) ) 
						this._pkey = (SqlInt32)reader.GetInt32(0);
					if( ! reader.IsDBNull(1) ) 
						this._stateDescription = (SqlString)reader.GetString(1);
                }
            }
            #endregion
            
            #region public properties

            public SqlInt32 Pkey
            {
                get
                {
                    return _pkey;
                }
                set
                {
                    _pkey = value;
                }
            }
			public SqlString StateDescription
            {
                get
                {
                    return _stateDescription;
                }
                set
                {
                    _stateDescription = value;
                }
            }
            #endregion
        }
	}
}
