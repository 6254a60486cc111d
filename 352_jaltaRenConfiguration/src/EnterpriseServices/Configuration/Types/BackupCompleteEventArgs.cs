/*
 * Event data for a finished backup that carries a BackupResponse. It is marked both [Serializable]
 * and [DataContract], and Response is its only data member.
 */
using System;
using System.Runtime.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    [Serializable]
    [DataContract]
    public class BackupCompleteEventArgs : System.EventArgs
    {
        [DataMember]
        public BackupResponse Response { get; set; }

        /// <summary>
        /// After this constructor runs, Response is never null.
        /// </summary>
        public BackupCompleteEventArgs()
        {
            this.Response = new BackupResponse();
        }

        public BackupCompleteEventArgs(BackupResponse aResponse)
        {
            this.Response = aResponse;
        }
    }
}
