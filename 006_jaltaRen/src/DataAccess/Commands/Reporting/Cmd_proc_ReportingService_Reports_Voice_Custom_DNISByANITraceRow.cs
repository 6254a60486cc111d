/*
 * Holds one result row of a reporting stored procedure as four nullable SQL-typed values: digits,
 * name, start time and duration. The constructor that takes a SqlDataReader copies the reader's
 * current row into the fields, and the properties read or replace them afterwards.
 */
#region using

using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using jaltaRen.Framework.Common.Data;

#endregion

namespace jaltaRen.DataAccess.Commands.Reporting
{
	
	[Serializable]
	public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITraceRow
	{
		/// <summary>
		/// Each field starts as SQL null, so a DBNull column leaves its property null instead of a
		/// default value.
		/// </summary>
		protected SqlString _digits = SqlString.Null;
		protected SqlString _name = SqlString.Null;
		protected SqlDateTime _timeStarted = SqlDateTime.Null;
		protected SqlDouble _duration = SqlDouble.Null;

		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITraceRow()
		{ }

		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISByANITraceRow( SqlDataReader reader )
		{
			LoadFromReader( reader );
		}

		protected void LoadFromReader( SqlDataReader reader )
		{
			// With a null or closed reader nothing is read and all four values stay null.
			if ( reader != null && !reader.IsClosed )
			{
				// Columns are read by position 0 to 3, so the result set must return them in this
				// order with matching types.
				if ( !reader.IsDBNull( 0 ) )
				{
					_digits = reader.GetString( 0 );
				}

				if ( !reader.IsDBNull( 1 ) )
				{
					_name = reader.GetString( 1 );
				}

				if ( !reader.IsDBNull( 2 ) )
				{
					_timeStarted = reader.GetDateTime( 2 );
				}

				if ( !reader.IsDBNull( 3 ) )
				{
					_duration = reader.GetDouble( 3 );
				}
			}
		}

		public SqlString Digits
		{
			get
			{
				return _digits;
			}
			set
			{
				_digits = value;
			}
		}
		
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
		
		public SqlDateTime TimeStarted
		{
			get
			{
				return _timeStarted;
			}
			set
			{
				_timeStarted = value;
			}
		}
		
		public SqlDouble Duration
		{
			get
			{
				return _duration;
			}
			set
			{
				_duration = value;
			}
		}
	}

}
