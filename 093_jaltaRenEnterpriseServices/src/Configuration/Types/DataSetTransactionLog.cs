// DataSetTransactionLog, which VADataJobStatusChangedEventArgs.ChangeLog carries in its work item's RequestedData as
// Base64 text (no piece of it survived): the changes of a DataSet, with each row's state and original values.
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace jaltaRen.Data
{
	[Serializable]
	public class DataSetTransactionLog
	{
		private readonly DataSet m_changes;

		/// <summary>
		/// Logs the pending changes of the data set (none when it has no changes).
		/// </summary>
		public DataSetTransactionLog(DataSet dataSet)
		{
			m_changes = dataSet.GetChanges() ?? dataSet.Clone();
		}

		public DataSet Changes
		{
			get { return m_changes; }
		}

		public string ToBase64String()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, this);
				return Convert.ToBase64String(stream.ToArray());
			}
		}

		public static DataSetTransactionLog FromBase64String(string data)
		{
			using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(data)))
			{
				return (DataSetTransactionLog)new BinaryFormatter().Deserialize(stream);
			}
		}
	}
}
