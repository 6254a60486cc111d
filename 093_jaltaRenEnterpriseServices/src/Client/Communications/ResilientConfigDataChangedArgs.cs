/*
 * Received-event args that carry a DSYourSite value and a SyncStamp Guid, both set by the
 * constructor and writable afterwards.
 */
using System;
using jaltaRen.EnterpriseServices.Configuration.Types;


namespace jaltaRen.EnterpriseServices.Client.Communications
{
    /// <summary> 
    /// Args for data changed event
    /// </summary>
    public class ResilientConfigDataChangedArgs : ReceivedEventArgs
    {
        public ResilientConfigDataChangedArgs(DSYourSite aYourSite, Guid aSyncStamp)
        {
            this.YourSite = aYourSite;
            this.SyncStamp = aSyncStamp;
        }

        public DSYourSite YourSite { get; set; }
        public Guid SyncStamp { get; set; }
    }
}
