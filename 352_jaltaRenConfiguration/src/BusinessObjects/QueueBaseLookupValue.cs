/*
 * Lookup entry for a queue that carries its reporting, dialing and real-time settings and a media
 * server reference. GetMediaServer resolves that reference against the shared media server lookup
 * list.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.MediaServers;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable()]
    public class QueueBaseLookupValue : LookupValue
    {

        #region Properties
        public string Reporting { get; set; }

        public Guid MediaServerRefId { get; set; }

        public bool RealTimeEventsEnabled { get; set; }
        #endregion
        #region " Constructors "
        public QueueBaseLookupValue()
            : base()
        {
        }
        #endregion

        #region " Additional Properties "


        public string Dialable { get; set; }
        public bool IsRealTime { get; set; }

        #endregion

        #region " Methods "

        /// <summary>
        /// Returns the first media server in the lookup list whose ID equals MediaServerRefId, or
        /// null when none matches.
        /// </summary>
        public IMediaServer GetMediaServer()
        {
            return LookupManagerEx.GetMediaServerBaseLookupList().FirstOrDefault(c => c.ID == this.MediaServerRefId);
        }

        #endregion

    }
}
