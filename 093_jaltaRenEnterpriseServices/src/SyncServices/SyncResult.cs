/*
 * Result of a DataSet sync: the data, and whether it came from a successful sync rather than from
 * the cached copy.
 */
using System.Data;

namespace jaltaRen.EnterpriseServices.SyncServices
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
