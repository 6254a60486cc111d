using System;
using jaltaRen.EnterpriseServices.Client.Communications;

namespace jaltaRen.EnterpriseServices.SyncServices.MediaSync
{
    /// <summary>
    /// Carries an InformationType notice for a media sync.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class InformationEventArgs : ReceivedEventArgs
    {
        public InformationType Type { get; set; }
    }
}
