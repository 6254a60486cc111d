using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace jaltaRen.DataAccess.Commands.Communications
{
	/// <summary>
	/// One subscriber of an event as proc_GetSubscribersForEvent returns it: the subscribing
	/// service, where it listens, whether it listens now, and its filter. Every field starts as its
	/// SqlTypes Null and stays Null when the reader's column is DBNull.
	/// </summary>
	[Serializable]
	public class proc_GetSubscribersForEventRow
	{
		public proc_GetSubscribersForEventRow()
		{
		}

		public proc_GetSubscribersForEventRow(SqlDataReader reader) : this()
		{
			this.LoadFromReader(reader);
		}

		/// <summary>
		/// Columns are read by name: ServiceIdentifier, ListeningUri, IsListening, FilterExpression.
		/// </summary>
		protected void LoadFromReader(SqlDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
				int i = reader.GetOrdinal("ServiceIdentifier");
				if (!reader.IsDBNull(i))
					ServiceIdentifier = reader.GetString(i);
				i = reader.GetOrdinal("ListeningUri");
				if (!reader.IsDBNull(i))
					ListeningUri = reader.GetString(i);
				i = reader.GetOrdinal("IsListening");
				if (!reader.IsDBNull(i))
					IsListening = reader.GetBoolean(i);
				i = reader.GetOrdinal("FilterExpression");
				if (!reader.IsDBNull(i))
					FilterExpression = reader.GetString(i);
			}
		}

		public SqlString ServiceIdentifier { get; set; } = SqlString.Null;
		public SqlString ListeningUri { get; set; } = SqlString.Null;
		public SqlBoolean IsListening { get; set; } = SqlBoolean.Null;
		public SqlString FilterExpression { get; set; } = SqlString.Null;
	}
}
