using System;
using System.Collections.Generic;

namespace jaltaRen.CallControl.Events
{
    [System.ComponentModel.Description("Voice Call")]
    /// <summary>
    /// Represents detailed call information for a specific call.
    /// </summary>
    public class CallRecord : BaseRecord
    {
        #region Constructor

        /// <summary>
        /// Instantiates an instance of the CallRecord.
        /// </summary>
        public CallRecord()
        {
            Type = RecordType.Voice;
        }
        /// <summary>
        /// Instantiates an instance of the CallRecord with the given CallID
        /// </summary>
        /// <param name="callID">Call identifier</param>
        public CallRecord(CallID callID)
            : base(callID)
        {
            Type = RecordType.Voice;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Clones instance of the CallRecord object
        /// </summary>
        /// <returns>Call Record object</returns>
        public CallRecord Clone()
        {
            // The clone gets a new CallID carrying the same ID string, or "-1" when there is no
            // ID. So a record with no ID is cloned into one whose ID is "-1".
            CallRecord cloned = new CallRecord( new CallID( this.ID == null ? "-1" : this.ID.ID ) );
            cloned.State = this.State;
            cloned.Priority = this.Priority;
            cloned.TimeOfferedToSystem = this.TimeOfferedToSystem;
            cloned.TimeOfferedToQueue = this.TimeOfferedToQueue;
            cloned.TimeAbandoned = this.TimeAbandoned;
            cloned.TransferCount = this.TransferCount;
            if ( this.CallerInfo != null )
                cloned.CallerInfo = this.CallerInfo.Clone();
            if ( this.ForwardInfo != null )
                cloned.ForwardInfo = this.ForwardInfo.Clone();
            if ( this.ForwardDestination != null )
                cloned.ForwardDestination = this.ForwardDestination.Clone();
            cloned.Queue = this.Queue;
            cloned.Details = this.Details;
            cloned.MiTAIGlobalId = this.MiTAIGlobalId;
            // Priority, State and the string fields are copied by value or reference.
            // LastCallbackTime, LastCallbackEmployee and IsVWMAbandonCallback are not copied and
            // keep their defaults.
            cloned.IsHPiQRecord=this.IsHPiQRecord;              // New field for HPiQ (for NA rollout)
            
            return cloned;
        }
        #endregion
    }
}
