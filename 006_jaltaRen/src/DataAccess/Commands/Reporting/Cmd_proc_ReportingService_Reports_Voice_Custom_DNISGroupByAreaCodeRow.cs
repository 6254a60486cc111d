/*
 * Holds one row of a reporting result set as a mutable object: two text columns followed by
 * fifteen floating-point columns. Each value is kept as a SqlString or SqlDouble, so a database
 * NULL stays distinct from an empty string or zero. The reader constructor copies in the reader's
 * current row by column position. The parameterless constructor and the property setters let
 * callers build or adjust a row by hand. The caller must call Read before constructing each row,
 * and the query's column order must match the positions read here.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Reporting {
	[Serializable]
	public class Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCodeRow {
		#region -- protected variables --

		/// <summary>
		/// Every field starts as the Null value of its Sql type. A NULL column, or a reader that
		/// was null or closed, leaves the property reporting IsNull rather than zero or an empty
		/// string.
		/// </summary>
		protected SqlString _aNI = SqlString.Null;
		protected SqlString _name = SqlString.Null;
		protected SqlDouble _offered = SqlDouble.Null;
		protected SqlDouble _aCD = SqlDouble.Null;
		protected SqlDouble _longAbd = SqlDouble.Null;
		protected SqlDouble _iflow = SqlDouble.Null;
		protected SqlDouble _nonACD = SqlDouble.Null;
		protected SqlDouble _nonACDAbd = SqlDouble.Null;
		protected SqlDouble _aCDTalk = SqlDouble.Null;
		protected SqlDouble _avgACDTalk = SqlDouble.Null;
		protected SqlDouble _avgACDTTA = SqlDouble.Null;
		protected SqlDouble _avgACDTTAb = SqlDouble.Null;
		protected SqlDouble _avgACDTTIf = SqlDouble.Null;
		protected SqlDouble _nonACDTalk = SqlDouble.Null;
		protected SqlDouble _avgNonACDTalk = SqlDouble.Null;
		protected SqlDouble _avgNonACDTTA = SqlDouble.Null;
		protected SqlDouble _avgNonACDTTAb = SqlDouble.Null;

		#endregion
		#region -- Constructors --

		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCodeRow() { }

		/// <summary>
		/// Reads only the row the reader is already on and does not advance it, so looping over the
		/// results is up to the caller.
		/// </summary>
		public Cmd_proc_ReportingService_Reports_Voice_Custom_DNISGroupByAreaCodeRow(SqlDataReader reader) {
			LoadFromReader(reader);
		}

		/// <summary>
		/// Columns are read strictly by ordinal 0 through 16, never by name. Adding, removing or
		/// reordering a column in the result set shifts values into the wrong properties, or makes
		/// GetString or GetDouble throw InvalidCastException on a type mismatch. A null or closed
		/// reader is skipped without error.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader) {
			if (reader != null && !reader.IsClosed) {
				if (!reader.IsDBNull(0)) {
					this._aNI = reader.GetString(0);
				}
				if (!reader.IsDBNull(1)) {
					this._name = reader.GetString(1);
				}
				if (!reader.IsDBNull(2)) {
					// GetDouble needs the column to arrive as a SQL float; a real, decimal or int
					// column throws here instead of being converted.
					this._offered = reader.GetDouble(2);
				}
				if (!reader.IsDBNull(3)) {
					this._aCD = reader.GetDouble(3);
				}
				if (!reader.IsDBNull(4)) {
					this._longAbd = reader.GetDouble(4);
				}
				if (!reader.IsDBNull(5)) {
					this._iflow = reader.GetDouble(5);
				}
				if (!reader.IsDBNull(6)) {
					this._nonACD = reader.GetDouble(6);
				}
				if (!reader.IsDBNull(7)) {
					this._nonACDAbd = reader.GetDouble(7);
				}
				if (!reader.IsDBNull(8)) {
					this._aCDTalk = reader.GetDouble(8);
				}
				if (!reader.IsDBNull(9)) {
					this._avgACDTalk = reader.GetDouble(9);
				}
				if (!reader.IsDBNull(10)) {
					this._avgACDTTA = reader.GetDouble(10);
				}
				if (!reader.IsDBNull(11)) {
					this._avgACDTTAb = reader.GetDouble(11);
				}
				if (!reader.IsDBNull(12)) {
					this._avgACDTTIf = reader.GetDouble(12);
				}
				if (!reader.IsDBNull(13)) {
					this._nonACDTalk = reader.GetDouble(13);
				}
				if (!reader.IsDBNull(14)) {
					this._avgNonACDTalk = reader.GetDouble(14);
				}
				if (!reader.IsDBNull(15)) {
					this._avgNonACDTTA = reader.GetDouble(15);
				}
				if (!reader.IsDBNull(16)) {
					this._avgNonACDTTAb = reader.GetDouble(16);
				}
			}
		}

		#endregion

		/// <summary>
		/// Setters also accept SqlString.Null or SqlDouble.Null, so a value can be set back to the
		/// database-null state.
		/// </summary>
		public SqlString ANI {
			get { return this._aNI; }
			set { this._aNI = value; }
		}

		public SqlString Name {
			get { return this._name; }
			set { this._name = value; }
		}

		public SqlDouble Offered {
			get { return this._offered; }
			set { this._offered = value; }
		}

		public SqlDouble ACD {
			get { return this._aCD; }
			set { this._aCD = value; }
		}

		public SqlDouble LongAbd {
			get { return this._longAbd; }
			set { this._longAbd = value; }
		}

		public SqlDouble Iflow {
			get { return this._iflow; }
			set { this._iflow = value; }
		}

		public SqlDouble NonACD {
			get { return this._nonACD; }
			set { this._nonACD = value; }
		}

		public SqlDouble NonACDAbd {
			get { return this._nonACDAbd; }
			set { this._nonACDAbd = value; }
		}

		public SqlDouble ACDTalk {
			get { return this._aCDTalk; }
			set { this._aCDTalk = value; }
		}

		public SqlDouble AvgACDTalk {
			get { return this._avgACDTalk; }
			set { this._avgACDTalk = value; }
		}

		public SqlDouble AvgACDTTA {
			get { return this._avgACDTTA; }
			set { this._avgACDTTA = value; }
		}

		public SqlDouble AvgACDTTAb {
			get { return this._avgACDTTAb; }
			set { this._avgACDTTAb = value; }
		}

		public SqlDouble AvgACDTTIf {
			get { return this._avgACDTTIf; }
			set { this._avgACDTTIf = value; }
		}

		public SqlDouble NonACDTalk {
			get { return this._nonACDTalk; }
			set { this._nonACDTalk = value; }
		}

		public SqlDouble AvgNonACDTalk {
			get { return this._avgNonACDTalk; }
			set { this._avgNonACDTalk = value; }
		}

		public SqlDouble AvgNonACDTTA {
			get { return this._avgNonACDTTA; }
			set { this._avgNonACDTTA = value; }
		}

		public SqlDouble AvgNonACDTTAb {
			get { return this._avgNonACDTTAb; }
			set { this._avgNonACDTTAb = value; }
		}
	}
}
