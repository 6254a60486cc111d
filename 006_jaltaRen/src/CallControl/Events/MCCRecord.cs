/*
 * Record for email, open media and chat contacts. Both constructors set it to
 * RecordType.OriginalMCC, and Clone builds a new record of that type from this record's fields.
 */
using System.ComponentModel;

namespace jaltaRen.CallControl.Events
{
    [Description("Email/OpenMedia/Chat")]
    public class MCCRecord : BaseRecord
    {
        public MCCRecord()
        {
            Type = RecordType.OriginalMCC;
        }

        /// <param name="callID"></param>
        public MCCRecord(CallID callID)
            : base(callID)
        {
            Type = RecordType.OriginalMCC;
        }

        /// <returns></returns>
        public MCCRecord Clone()
        {
            MCCRecord cloned;

            // A null ID gives a clone with no ID rather than a placeholder, and the device infos
            // are copied through their own Clone. IsHPiQRecord, LastCallbackTime,
            // LastCallbackEmployee, IsVWMAbandonCallback and SubjectOrDINS are not copied, so the
            // clone keeps their defaults.
            if (ID != null)
                cloned = new MCCRecord(ID.Clone());
            else
                cloned = new MCCRecord();

            cloned.State = this.State;
            cloned.Priority = this.Priority;
            cloned.TimeOfferedToSystem = this.TimeOfferedToSystem;
            cloned.TimeOfferedToQueue = this.TimeOfferedToQueue;
            cloned.TimeAbandoned = this.TimeAbandoned;
            cloned.TransferCount = this.TransferCount;

            if (this.CallerInfo != null)
                cloned.CallerInfo = this.CallerInfo.Clone();
            if (this.ForwardInfo != null)
                cloned.ForwardInfo = this.ForwardInfo.Clone();
            if (this.ForwardDestination != null)
                cloned.ForwardDestination = this.ForwardDestination.Clone();
            cloned.Queue = this.Queue;
            cloned.Details = this.Details;
            cloned.MiTAIGlobalId = this.MiTAIGlobalId;
            return cloned;
        }
    }
}
