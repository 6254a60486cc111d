using System;

using jaltaRen.CallControl.Events;

namespace jaltaRen.BAL.DataAnalysis.Statistics.VisualQueue
{
    /// <summary>
    /// This is a value type, so copies taken from a collection do not share later field changes.
    /// </summary>
    internal struct PendingCallRecord
    {
        #region Fields

        /// <summary>
        ///     "The time the pending call record was received."
        /// </summary>
        public DateTime TimeReceived;     

        /// <summary>
        ///     "The pending call."
        /// </summary>
        public BaseRecord PendingCall;    

        #endregion Fields

        public PendingCallRecord(BaseRecord pendingCall)
        {
            // Stamped with local wall-clock time at construction rather than with the record's own
            // time, so age checks measure time since receipt.
            TimeReceived = DateTime.Now;
            PendingCall = pendingCall;
        }
    }
}
