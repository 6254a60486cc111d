namespace jaltaRen.DataAccess.Commands.Reporting
{

	using System;
	using System.Data.SqlClient;
	using System.Data.SqlTypes;


	/// <summary>
	/// Serializable so rows can be copied or passed between application domains with their SQL null
	/// state preserved.
	/// </summary>
	[Serializable]
	public class Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRow
	{
		/// <summary>
		/// Each field starts as SQL null so a row built with the empty constructor reports no
		/// values instead of zeros.
		/// </summary>
		protected SqlString _dayOfWeek = SqlString.Null;

		protected SqlInt32 _offered = SqlInt32.Null;

		protected SqlInt32 _answered = SqlInt32.Null;

		protected SqlSingle _aNSPercentage = SqlSingle.Null;

		protected SqlSingle _callsAnsIn30Sec = SqlSingle.Null;

		protected SqlDouble _avgTTAns = SqlDouble.Null;

		protected SqlDouble _avgTalk = SqlDouble.Null;
		

		#region Constructors

        public Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRow()
        { }
        
		public Cmd_proc_ReportingService_Reports_Voice_Custom_TelreVoRow(SqlDataReader reader)
		{
			// Load from the data reader
			LoadFromReader(reader);
		}
		#endregion

		#region Methods

		/// <summary>
		/// Columns are read by position, not by name, so the query must return them in this order:
		/// day, offered, answered, percentage, within-30s share, average time to answer, average
		/// talk.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader leaves every field at its SQL null default, and no exception
			// is thrown.
			if (reader != null && !reader.IsClosed)
			{
				// A database NULL is skipped, so the field keeps its SQL null and callers must
				// test IsNull before reading Value.
				if (!reader.IsDBNull(0))
				{
					this._dayOfWeek = reader.GetString(0);
				}
				if (!reader.IsDBNull(1))
				{
					this._offered = reader.GetInt32(1);
				}
				if (!reader.IsDBNull(2))
				{
					this._answered = reader.GetInt32(2);
				}
				if (!reader.IsDBNull(3))
				{
					// The percentage columns are read with GetSqlSingle, so the database column
					// must be a real (4-byte float); a float column would make this call throw.
					this._aNSPercentage = reader.GetSqlSingle(3);
				}
				if (!reader.IsDBNull(4))
				{
					this._callsAnsIn30Sec = reader.GetSqlSingle(4);
				}
				if (!reader.IsDBNull(5))
				{
					// GetDouble requires a float column; an int or decimal column here throws
					// rather than converting.
					this._avgTTAns = reader.GetDouble(5);
				}
				if (!reader.IsDBNull(6))
				{
					this._avgTalk = reader.GetDouble(6);
				}
			}
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the value of the _DayOfWeek column.
		/// </summary>
		public SqlString DayOfWeek
		{
            get
			{
                return this._dayOfWeek;
			}
            set
			{
                _dayOfWeek = value;
			}
        }

		/// <summary>
		/// Gets or sets the value of the _Offered column.
		/// </summary>
		public SqlInt32 Offered
		{
            get
			{
                return this._offered;
			}
            set
			{
                _offered = value;
			}
        }

		/// <summary>
		/// Gets or sets the value of the _Answered column.
		/// </summary>
		public SqlInt32 Answered
		{
            get
			{
                return this._answered;
			}
            set
			{
                _answered = value;
			}
        }

		/// <summary>
		/// Gets or sets the value of the _ANSPercentage column.
		/// </summary>
		public SqlSingle ANSPercentage
		{
            get
			{
                return this._aNSPercentage;
			}
            set
			{
                _aNSPercentage = value;
			}
        }

		/// <summary>
		/// Gets or sets the value of the _CallsAnsIn30Sec column.
		/// </summary>
		public SqlSingle CallsAnsIn30Sec
		{
            get
			{
                return this._callsAnsIn30Sec;
			}
            set
			{
                _callsAnsIn30Sec = value;
			}
        }

		/// <summary>
		/// Gets or sets the value of the _AvgTTAns column.
		/// </summary>
		public SqlDouble AvgTTAns
		{
            get
			{
                return this._avgTTAns;
			}
            set
			{
                _avgTTAns = value;
			}
        }

		/// <summary>
		/// Gets or sets the value of the _AvgTalk column.
		/// </summary>
		public SqlDouble AvgTalk
		{
            get
			{
                return this._avgTalk;
			}
            set
			{
                _avgTalk = value;
			}
        }
		

		#endregion
	}
}
