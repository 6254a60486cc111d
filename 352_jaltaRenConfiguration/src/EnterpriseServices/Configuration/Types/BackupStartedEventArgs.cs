/*
 * Event data for a started backup; it has no data members, so handlers learn only that a backup
 * began.
 */
using System;
using System.Runtime.Serialization;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    [Serializable]
    [DataContract]
    public class BackupStartedEventArgs : System.EventArgs
    {
        public BackupStartedEventArgs()
        {
        }
    }
}
