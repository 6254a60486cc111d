/*
 * Event reporting that a media item on an endpoint entered or exited an IVR, with flags for
 * direction and abort. The JsonConstructor attribute makes Json.NET deserialize through this
 * constructor, matching JSON properties to its parameters by name. The isHPiQConv parameter
 * defaults to false when it is omitted.
 */
using System;

using MassTransit;

using Newtonsoft.Json;

using jaltaRen.CallControl.Events;
using jaltaRen.Lookup;
using jaltaRen.Server.Messaging.Common;

namespace jaltaRen.Server.Messaging
{
    [Serializable]
    public class IVREnteredExitMessage : ServiceBusMessage
    {
        // CTOR
        [JsonConstructor]
        public IVREnteredExitMessage( string messageID, string endpoint, int mediaID, bool entered, bool isInbound, bool isAborted, DateTimeOffset eventTime, bool isHPiQConv = false )
            : base( messageID, eventTime )
        {
            Endpoint = endpoint;
            Entered = entered;
            MediaID = mediaID;
            IsInbound = isInbound;
            IsAborted = isAborted;
            IsHPiQConv = isHPiQConv;
        }
        
        //Props
        public string Endpoint { get; set; }
        /// <summary>
        /// True for entry, false for exit.
        /// </summary>
        public bool Entered { get; set; }
        public int MediaID { get; set; }
        public bool IsInbound { get; set; }
        public bool IsAborted { get; set; }
        public bool IsHPiQConv { get; set; }
    }
}
