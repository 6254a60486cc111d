using System;
using jaltaRen.Configuration.EnterpriseServices.Communications.Messages;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Messages;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
    /// <summary>
    /// Event arguments for the ResilientConfigDataChanged event, carrying the site data
    /// and the synchronization stamp of the change.
    /// </summary>
    public class ResilientConfigDataChangedArgs : ReceivedEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ResilientConfigDataChangedArgs class
        /// </summary>
        /// <param name="aYourSite"></param>
        /// <param name="aSyncStamp"></param>
        public ResilientConfigDataChangedArgs(DSYourSite aYourSite, Guid aSyncStamp)
        {
            YourSite = aYourSite;
            SyncStamp = aSyncStamp;
        }

        public DSYourSite YourSite
        {
            get;
            set;
        }

        public Guid SyncStamp
        {
            get;
            set;
        }
    }

}
