/*
 * Carries IVR conversation records as state data of type IVRDelta. IVRStateData wraps a list of
 * IIVRRecord entries under a Guid key. IVRRecord is a plain implementation of that record with
 * conversation, address, media server, state and timing properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Realtime;

namespace jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData
{
    public class IVRStateData : BaseStateData, IIVRStateData
    {
        public IList<IIVRRecord> Records { get; set; }

        public IVRStateData(Guid pKey) : base(pKey, StateDataType.IVRDelta)
        {
            // Starts with an empty list so records can be added without a null check.
            Records = new List<IIVRRecord>();
        }

        public IVRStateData(Guid pKey, IList<IIVRRecord> delta) : base(pKey, StateDataType.IVRDelta)
        {
            // Stores the given list itself rather than a copy, so later changes to it show here,
            // and a null list stays null.
            Records = delta;
        }        
    }

    public class IVRRecord : IIVRRecord
    {
        #region Implemented Members

        #region IIVRRecord Members

        public string ConversationId { get; set; }
        public string CollectedInfo { get; set; }
        public string FromAddress { get; set; }
        public string FromName { get; set; }
        public Guid MediaServerId { get; set; }
        public string Subject { get; set; }
        /// <summary>
        /// No default is set, so this stays null until assigned.
        /// </summary>
        public IDictionary<string, string> SupplementalDetails { get; set; }
        public string ToAddress { get; set; }
        public string ToName { get; set; }
        public jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData.ConverastionState ConversationState { get; set; }
        public DateTimeOffset TimeOfferedToSystem { get; set; }
        public Int32 TransferCount { get; set; }
        public jaltaRen.Lookup.CallDirection Direction { get; set; }
        public IVRCallEventState RecordState { get; set; }
        
        #endregion IIVRRecord Members

        #endregion
    }
}
