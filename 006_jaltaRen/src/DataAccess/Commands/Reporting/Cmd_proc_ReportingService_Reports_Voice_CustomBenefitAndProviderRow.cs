/*
 * Holds one result row as two nullable SQL values, filled by position from a data reader; a value
 * stays SQL null when its column is null.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	[Serializable]
	public class Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProviderRow  
	{
		protected SqlInt32 _pkey = System.Data.SqlTypes.SqlInt32.Null;

		protected SqlString _stateDescription = System.Data.SqlTypes.SqlString.Null;

		public Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProviderRow()
		{
			
		}

		public Cmd_proc_ReportingService_Reports_Voice_CustomBenefitAndProviderRow( System.Data.SqlClient.SqlDataReader reader )
		{
			LoadFromReader( reader );
		}

		protected void LoadFromReader( System.Data.SqlClient.SqlDataReader reader )
		{
			// A null or closed reader leaves both fields SQL null without error.
			if ( reader != null && !reader.IsClosed )
			{ 
								
				// Ordinals are fixed: column 0 must be an int key, column 1 a string.
				if (!reader.IsDBNull(0))
					_pkey = reader.GetInt32(0);

				if (!reader.IsDBNull(1))
					_stateDescription = reader.GetString(1);

			}
		}
		
		#region Public Properties 

		public SqlInt32 Pkey
		{
			get{ return _pkey;}
			set{ _pkey = value;}
		}

		public SqlString StateDescription
		{
			get{ return _stateDescription;}
			set{ _stateDescription = value;}
		}

		#endregion		

	}
}
