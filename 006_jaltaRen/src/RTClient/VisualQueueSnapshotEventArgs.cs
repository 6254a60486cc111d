/*
 * Carries the full set of calls in a visual queue and can render it as log text, one line per
 * call.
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
    public class VisualQueueSnapshotEventArgs : MonitorEventArgs
    {
        public VisualQueueSnapshotEventArgs(BaseStateData data)
            : base(data)
        {
            // The snapshot text is built only when verbose logging is on.
            if (Logger.ShouldLog(Level.Verbose))
                Logger.Log(this, Level.Verbose, ToString(), new object[] { });
        }

        public IList<BaseRecord> RecordsInQueue
        {
            get
            {
                var stats = m_data as VisualQueueSnapShotData;
                return stats.RecordsInQueue;
            }
        }

        /// <summary>
        /// Sealed so the constructor's call cannot reach a subclass override.
        /// </summary>
        public sealed override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("IVQ snapshot -> \n");
            foreach (var recordDelta in RecordsInQueue)
            {
                // A missing CallerInfo prints "?" instead of a number.
                sb.Append(string.Format("Queue: {0}, GlobalID: {1}, Caller: {2}, Time Offered: {3}, State: {4}, CallDetails: {5}\n",
                       recordDelta.Queue, recordDelta.MiTAIGlobalId, recordDelta.CallerInfo == null ? "?" : recordDelta.CallerInfo.Dn, recordDelta.TimeOfferedToQueue, recordDelta.State, recordDelta.Details));
            }
            // The count follows the lines; an empty queue gives the header and "Total calls [0].".
            sb.Append(string.Format("Total calls [{0}].", RecordsInQueue.Count));
            return sb.ToString();
        }
    }
}
