/*
 * Pairs a typed DataSet with a flag telling whether it is in sync with the server.
 */
using System.Data;

namespace jaltaRen.Configuration.EnterpriseServices.SyncServices
{
	public class SyncResult<T> where T : DataSet
	{
		public SyncResult()
		{
		}
		public SyncResult(T aData, bool aInSyncWithServer)
		{
			Data = aData;
			InSyncWithServer = aInSyncWithServer;
		}

		public T Data { get; set; }

		public bool InSyncWithServer { get; set; }
	}
}
