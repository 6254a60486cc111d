/*
 * Carries changes to visual queue contents, listing calls that entered or left a queue, and can
 * render them as log text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaltaRen.CallControl.Events;
using jaltaRen.Realtime;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.RTClient
{
    public class VisualQueueDeltaEventArgs : MonitorEventArgs
    {
        public VisualQueueDeltaEventArgs(BaseStateData data) : base(data)
        {
            // Formatting runs only when verbose logging is on, since ToString walks every record.
            if (Logger.ShouldLog(Level.Verbose))
                Logger.Log(this, Level.Verbose, ToString(), new object[] { });
        }

        public IList<QueueCallEventArgs> RecordsDelta
        {
            get
            {
                var stats = m_data as VisualQueueDeltaData;
                return stats.RecordsDelta;
            }
        }

        /// <summary>
        /// Sealed, so the call from the constructor cannot reach an override in a subclass whose
        /// constructor has not yet run.
        /// </summary>
        public sealed override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("IVQ delta -> \n");
            foreach (var recordsDelta in RecordsDelta) {
                // Any state other than Enter prints as "Exited", a missing CallerInfo prints "?",
                // and Queue Hops shows the call's TransferCount.
                sb.Append(string.Format("CallEventState: {0}, Queue: {1} Queue Hops: {2} GlobalID: {3}, Caller: {4}, Time Offered: {5}, PositionInQueue: {6}, Call State: {7}, Call Details: {8}\n",
                        recordsDelta.CallEventState == QueueCallEventState.Enter ? "Entered" : "Exited", recordsDelta.Queue, recordsDelta.Call.TransferCount,
                        recordsDelta.Call.MiTAIGlobalId, recordsDelta.Call.CallerInfo == null ? "?" : recordsDelta.Call.CallerInfo.Dn, recordsDelta.Call.TimeOfferedToQueue, recordsDelta.PositionInQueue, recordsDelta.Call.State, recordsDelta.Call.Details));
            }
            // With two changes the text is a header, two record lines, then "Total changed items
            // [2]"; an empty list gives only the header and the total.
            sb.Append(string.Format("Total changed items [{0}]", RecordsDelta.Count));
            return sb.ToString();
        }
    }
}
