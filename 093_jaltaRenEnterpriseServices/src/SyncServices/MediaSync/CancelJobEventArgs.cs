/*
 * Remote event args for cancelling media sync jobs. CancelAllJobs is false unless true is passed
 * to the constructor or set later; SendCancelAllJobs passes true.
 */
using System;
using jaltaRen.EnterpriseServices.Client.Communications;

namespace jaltaRen.EnterpriseServices.SyncServices.MediaSync
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class CancelJobEventArgs : ReceivedEventArgs
    {
        public CancelJobEventArgs()
            : this(false)
        {
        }

        public CancelJobEventArgs(bool aCancelAllSyncs)
        {
            CancelAllJobs = aCancelAllSyncs;
        }

        public bool CancelAllJobs { get; set; }
    }
}
