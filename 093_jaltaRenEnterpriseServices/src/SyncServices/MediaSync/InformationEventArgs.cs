/*
 * Remote event args that carry a single InformationType value for media sync Information messages.
 */
using System;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;

namespace jaltaRen.Configuration.EnterpriseServices.SyncServices.MediaSync
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class InformationEventArgs : ReceivedEventArgs
    {
        public InformationType Type { get; set; }
    }
}
