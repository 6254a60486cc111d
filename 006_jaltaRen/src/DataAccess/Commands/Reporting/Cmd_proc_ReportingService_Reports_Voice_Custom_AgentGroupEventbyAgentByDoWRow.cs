/*
 * Holds one record of a reporting result set as 14 nullable SQL-typed values, read from a
 * SqlDataReader by column position and exposed through get/set properties. The reader constructor
 * fills the fields through LoadFromReader. The parameterless constructor leaves them for callers
 * to set. Any field whose column is DBNull keeps its initial SQL Null.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting
{
	[Serializable]
	public class Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoWRow
	{
		/// <summary>
		/// Each field starts as its type's Null, so IsNull stays true for any column that was
		/// DBNull or never loaded.
		/// </summary>
		protected SqlString _reporting  = SqlString.Null;
		protected SqlString _fullName  = SqlString.Null;
		protected SqlInt32 _fKDayOfWeek  = SqlInt32.Null;
		protected SqlDateTime _unknown_3  = SqlDateTime.Null;
		protected SqlDouble _totalACDCallCount  = SqlDouble.Null;
		protected SqlDouble _unknown_5  = SqlDouble.Null;
		protected SqlDouble _makeBusyDuration  = SqlDouble.Null;
		protected SqlDouble _idleTime  = SqlDouble.Null;
		protected SqlDouble _unknown_8  = SqlDouble.Null;
		protected SqlDouble _shiftDuration  = SqlDouble.Null;
		protected SqlDouble _avgACDDuration  = SqlDouble.Null;
		protected SqlDouble _avgMkBbyAnswered  = SqlDouble.Null;
		protected SqlDouble _percentMkB  = SqlDouble.Null;
		protected SqlDouble _aHT  = SqlDouble.Null;

		/// <summary>
		/// Leaves every field Null; values are assigned afterwards through the properties.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoWRow()
		{
		}

		/// <summary>
		/// The reader must already be positioned on a row by Read(); LoadFromReader reads only that
		/// current row and does not advance the reader.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_AgentGroupEventbyAgentByDoWRow(SqlDataReader reader)
		{
			LoadFromReader(reader);
		}

		protected void LoadFromReader(SqlDataReader reader)
		{
			// A null or closed reader is skipped without an exception, so the row keeps all fields
			// Null.
			if (reader != null && !reader.IsClosed)
			{
				// Columns are matched by ordinal, not name: 0 is Reporting through 13 is AHT, so
				// reordering the result set's columns shifts values into the wrong fields.
				if (!reader.IsDBNull(0))
				{
					_reporting = (SqlString)reader.GetString(0);
				}
				if (!reader.IsDBNull(1))
				{
					_fullName = (SqlString)reader.GetString(1);
				}
				if (!reader.IsDBNull(2))
				{
					// GetInt32 does not convert, so column 2 must be an int column or an
					// InvalidCastException is thrown.
					_fKDayOfWeek = (SqlInt32)reader.GetInt32(2);
				}
				if (!reader.IsDBNull(3))
				{
					_unknown_3 = (SqlDateTime)reader.GetDateTime(3);
				}
				if (!reader.IsDBNull(4))
				{
					// Ordinals 4 to 13 use GetDouble, which expects a float column; a decimal or
					// int column here throws InvalidCastException instead of converting.
					_totalACDCallCount = (SqlDouble)reader.GetDouble(4);
				}
				if (!reader.IsDBNull(5))
				{
					_unknown_5 = (SqlDouble)reader.GetDouble(5);
				}
				if (!reader.IsDBNull(6))
				{
					_makeBusyDuration = (SqlDouble)reader.GetDouble(6);
				}
				if (!reader.IsDBNull(7))
				{
					_idleTime = (SqlDouble)reader.GetDouble(7);
				}
				if (!reader.IsDBNull(8))
				{
					_unknown_8 = (SqlDouble)reader.GetDouble(8);
				}
				if (!reader.IsDBNull(9))
				{
					_shiftDuration = (SqlDouble)reader.GetDouble(9);
				}
				if (!reader.IsDBNull(10))
				{
					_avgACDDuration = (SqlDouble)reader.GetDouble(10);
				}
				if (!reader.IsDBNull(11))
				{
					_avgMkBbyAnswered = (SqlDouble)reader.GetDouble(11);
				}
				if (!reader.IsDBNull(12))
				{
					_percentMkB = (SqlDouble)reader.GetDouble(12);
				}
				if (!reader.IsDBNull(13))
				{
					_aHT = (SqlDouble)reader.GetDouble(13);
				}
			}
		}
		
	   /// <summary>
	   /// The properties read and write the fields directly with no checks, so assigning
	   /// SqlString.Null returns a value to its unloaded state.
	   /// </summary>
	   public SqlString Reporting
		{
			get
			{
				return _reporting;
			}
			set
			{
				_reporting = value;
			}
		}

	   public SqlString fullName
		{
			get
			{
				return _fullName;
			}
			set
			{
				_fullName = value;
			}
		}

	   public SqlInt32 FKDayOfWeek
		{
			get
			{
				return _fKDayOfWeek;
			}
			set
			{
				_fKDayOfWeek = value;
			}
		}

	   public SqlDateTime Unknown_3
		{
			get
			{
				return _unknown_3;
			}
			set
			{
				_unknown_3 = value;
			}
		}

	   public SqlDouble TotalACDCallCount
		{
			get
			{
				return _totalACDCallCount;
			}
			set
			{
				_totalACDCallCount = value;
			}
		}

	   public SqlDouble Unknown_5
		{
			get
			{
				return _unknown_5;
			}
			set
			{
				_unknown_5 = value;
			}
		}

	   public SqlDouble MakeBusyDuration
		{
			get
			{
				return _makeBusyDuration;
			}
			set
			{
				_makeBusyDuration = value;
			}
		}

	   public SqlDouble IdleTime
		{
			get
			{
				return _idleTime;
			}
			set
			{
				_idleTime = value;
			}
		}

	   public SqlDouble Unknown_8
		{
			get
			{
				return _unknown_8;
			}
			set
			{
				_unknown_8 = value;
			}
		}

	   public SqlDouble ShiftDuration
		{
			get
			{
				return _shiftDuration;
			}
			set
			{
				_shiftDuration = value;
			}
		}

	   public SqlDouble AvgACDDuration
		{
			get
			{
				return _avgACDDuration;
			}
			set
			{
				_avgACDDuration = value;
			}
		}

	   public SqlDouble AvgMkBbyAnswered
		{
			get
			{
				return _avgMkBbyAnswered;
			}
			set
			{
				_avgMkBbyAnswered = value;
			}
		}

	   public SqlDouble PercentMkB
		{
			get
			{
				return _percentMkB;
			}
			set
			{
				_percentMkB = value;
			}
		}

	   /// <summary>
	   /// AHT is filled from ordinal 13, the last column LoadFromReader reads; any extra columns in
	   /// the reader are ignored.
	   /// </summary>
	   public SqlDouble AHT
		{
			get
			{
				return _aHT;
			}
			set
			{
				_aHT = value;
			}
		}

	}
}
