using jaltaRen.CallControl.Events;
using System;
using System.Collections.Generic;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// Provides a snapshot of the queues current state. 
    /// This can be used as a starting point to which drivers and browsers can apply subsequent deltas.
    /// </summary>


    public class VisualQueueSnapShotData : BaseStateData
    {

        public IList<BaseRecord> RecordsInQueue { get; set; }
        public Int32 Version { get; set; }

        /// <summary>
        /// Starts every snapshot at version 1. The list passed in is stored as given, not copied,
        /// so later changes by the caller show through.
        /// </summary>
        public VisualQueueSnapShotData(Guid pKey, IList<BaseRecord> records) :
            base(pKey, StateDataType.VisualQueueSnapShot)
        {
            RecordsInQueue = records;
            Version = 1;
        } // VisualQueueSnapShotData() - constructor

    } // class VisualQueueSnapShotData 


    /// <summary>
    ///   Provides the deltas for the queue state. 
    ///  These are the deltas that could be scanned and reapplied to a snapshot 
    /// to get the queue state as the snapshot point in time has progressed.
    /// </summary>
    public class VisualQueueDeltaData : BaseStateData
    {

        public IList<QueueCallEventArgs> RecordsDelta { get; set; }
        public Int32 Version { get; set; }

        /// <summary>
        /// Takes a List but stores it behind an IList property. The delta list is kept by reference
        /// and Version starts at 1.
        /// </summary>
        public VisualQueueDeltaData(Guid pKey, List<QueueCallEventArgs> delta) :
            base(pKey, StateDataType.VisualQueueDelta)
        {
            this.RecordsDelta = delta;
            this.Version = 1;
        } // VisualQueueDeltaData() - constructor

    } // class VisualQueueDeltaData 

}
