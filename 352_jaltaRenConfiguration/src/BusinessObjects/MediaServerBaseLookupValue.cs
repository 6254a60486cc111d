/*
 * A serializable lookup row that carries a media server's identity, addressing, dialing limits,
 * credentials, failover and cluster references as plain settable values, satisfying IMediaServer.
 * The one exception is IsOffboardAcdCapable, which is computed from MediaServerType.
 */
using System;
using System.Activities;
using System.Activities.Statements;
using System.Xml.XPath;
using Csla;
using Csla.Serialization;

using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.MediaServers;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
	public class MediaServerBaseLookupValue : LookupValue, IMediaServer
	{
        #region IMediaServer Members

        public int NodeID{ get; set; }
        public NodeTypes MediaServerType { get; set; }
        public NodeFamilies MediaServerFamilyType { get; set; }
        public Guid SiteRefId { get; set; }
        public bool IsClustered { get; set; }
        public string IPAddress { get; set; }
        public bool IsHistorical { get; set; }
        public int MaxDigitsDialed { get; set; }
        public int MinDigitsDialed { get; set; }
        public Guid CountryRefID{ get; set; }
        public Guid AreaCodeID{ get; set; }
        public bool MisyncSkipSynchronization { get; set; }
        public string Username{ get; set; }
        public string Password{ get;  set;}
        public Guid FailOverMediaServerRefId { get; set; }
        public int DefaultCOR { get; set; }
        public bool IsOffboardAcdCapable
        {
            get
            {
                // Computed on every read from the current MediaServerType, so changing
                // MediaServerType changes this result.
                return MediaServerBase.IsOffboardAcdCapableMediaServer(MediaServerType);
            }
            // Assignments are discarded, so a value stored through IMediaServer or set during
            // deserialization never overrides the computed one.
            set{}
        }
        public Guid ClusterNameRefId { get; set; }
        public string OutboundDialingPrefix { get; set; }
        public bool CloudlinkEnabled { get; set; }
        #endregion
    }
}
