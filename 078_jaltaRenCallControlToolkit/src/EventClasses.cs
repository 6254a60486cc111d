using System;
using System.Collections.Generic;
using System.Text;
using jaltaRen.Client.CallControl;
using jaltaRen.CallControl.Events;

namespace jaltaRen.CallControl.Toolkit
{
    //
    //System Status Event Args
    //

    public class QueueNowEventArgs : EventArgs
    {
        private readonly jaltaRen.RTClient.QueueNowEventArgs eventArgs;

        internal QueueNowEventArgs(jaltaRen.RTClient.QueueNowEventArgs eventArgs)
        {
            this.eventArgs = eventArgs;
        }

        /// <summary>
        /// State of the queue 
        /// NORMAL = 0, ACD = 1, DND = 2
        /// </summary>
        public DeviceState State
        {
            get
            {
                // Any raw value other than 1 or 2, including out-of-range ones, reports
                // QUEUE_BASE.
                switch (eventArgs.Stats.State)
                {
                    case 1:
                        return DeviceState.QUEUE_ACD;
                    case 2:
                        return DeviceState.QUEUE_DND;
                    default:
                        return DeviceState.QUEUE_BASE;
                }
            }
        }
        /// <summary>
        /// Agents in ACD Mode
        /// </summary>
        public int ACD
        {
            get
            {
                return eventArgs.Stats.ACD;
            }
        }
        /// <summary>
        /// Agents logged in and assigned this Queue as a base
        /// </summary>
        public int Associated
        {
            get
            {
                return eventArgs.Stats.Associated;
            }
        }
        /// <summary>
        /// Logged in agents that are in an available state (NONACD or IDLE)
        /// </summary>
        public int AvailableAgents
        {
            get
            {
                return eventArgs.Stats.AvailableAgents;
            }
        }
        /// <summary>
        /// Current Calls Waiting
        /// </summary>
        public int CallsWaiting
        {
            get
            {
                return eventArgs.Stats.CW;
            }
        }
        /// <summary>
        /// Number of agents Idle
        /// </summary>
        public int Idle
        {
            get
            {
                return eventArgs.Stats.Idle;
            }
        }
        /// <summary>
        /// Number of agents logged out and assigned this queue as a base
        /// </summary>
        public int LoggedOut
        {
            get
            {
                return eventArgs.Stats.LoggedOut;
            }
        }
        /// <summary>
        /// Time in secs of longest waiting call
        /// </summary>
        public int LongestWaiting
        {
            get
            {
                return eventArgs.Stats.LW;
            }
        }
        /// <summary>
        /// Number of agents in Non ACD Mode
        /// </summary>
        public int NonACD
        {
            get
            {
                return eventArgs.Stats.NonACD;
            }
        }
        /// <summary>
        /// Calls in outbound mode
        /// </summary>
        public int Outbound
        {
            get
            {
                return eventArgs.Stats.Out;
            }
        }
        /// <summary>
        /// Number of Agents present on phones but not assigned to this queue as a base
        /// </summary>
        public int PresentNotOnThisQueue
        {
            get
            {
                return eventArgs.Stats.PresentNotOnThisQueue;
            }
        }
        /// <summary>
        /// Number of agents in unavailable state
        /// </summary>
        public int Unavailable
        {
            get
            {
                return eventArgs.Stats.Unavailable;
            }
        }
    }

    public class QueueTotalsEventArgs : EventArgs
    {
        private readonly jaltaRen.RTClient.QueueTotalsEventArgs eventArgs;

        internal QueueTotalsEventArgs(jaltaRen.RTClient.QueueTotalsEventArgs eventArgs)
        {
            this.eventArgs = eventArgs;
        }

        /// <summary>
        /// Total calls abandoned
        /// </summary>
        public int Abandoned
        {
            get
            {
                return eventArgs.Stats.AbandonedCalls;
            }
        }
        /// <summary>
        /// Total calls answered
        /// </summary>
        public int Answered
        {
            get
            {
                return eventArgs.Stats.AnsweredCalls;
            }
        }
        /// <summary>
        /// Total calls that have flowed out to another queue
        /// </summary>
        public int Interflowed
        {
            get
            {
                return eventArgs.Stats.InterFlowedCalls;
            }
        }
        /// <summary>
        /// Total calls requeued
        /// </summary>
        public int Requeued
        {
            get
            {
                return eventArgs.Stats.RequeudedCalls;
            }
        }
        /// <summary>
        /// Total talk time
        /// </summary>
        public TimeSpan TalkTime
        {
            get
            {
                return eventArgs.Stats.TotalTalk;
            }
        }
        /// <summary>
        /// Total number of unavailable agents
        /// </summary>
        public int Unavailable
        {
            get
            {
                return eventArgs.Stats.TotalUnavailable;
            }
        }
        /// <summary>
        /// Average talk time
        /// </summary>
        public TimeSpan AverageTalkTime
        {
            get
            {
                return eventArgs.Stats.AverageTalkTime;
            }
        }
        /// <summary>
        /// Average time to abandon
        /// </summary>
        public TimeSpan AverageTimeToAbandon
        {
            get
            {
                return eventArgs.Stats.AverageTimeToAbandon;
            }
        }
        /// <summary>
        /// Average time to answer
        /// </summary>
        public TimeSpan AverageTimeToAnswer
        {
            get
            {
                return eventArgs.Stats.AverageTimeToAnswer;
            }
        }
        /// <summary>
        /// Total calls that have been abandoned as a percentage
        /// </summary>
        public int AbandonedPercentage
        {
            get
            {
                return eventArgs.Stats.TotalAbandonedPercentage;
            }
        }
        /// <summary>
        /// Total calls answered as a percentage
        /// </summary>
        public int AnsweredPercentage
        {
            get
            {
                return eventArgs.Stats.AnsweredPercentage;
            }
        }
        /// <summary>
        /// Service percentage
        /// </summary>
        public int ServicePercentage
        {
            get
            {
                return eventArgs.Stats.ServicePercentage;
            }
        }
    }

    //
    //  VisQ

    public class VisualQueueSnapshotCall
    {
        /// <summary>
        /// Queue key; set at construction, and only a subclass can change it.
        /// </summary>
        public Guid Pkey { get; protected set; }
        public string AdvisoryMessage { get; set; }
        public string CallID { get; set; }
        public string DeviceDomain { get; set; }
        public string DialedDigits { get; set; }
        public string DeviceNumber { get; set; }
        public string Name { get; set; }
        public int Priority { get; set; }
        public QueueCallState State { get; set; }
        public DateTime TimeOfferedToQueue { get; set; }
        public DateTime TimeOfferedToSystem { get; set; }
        public int TransferCount { get; set; }

        /// <summary>
        /// Copies a queue call record into plain settable fields so the snapshot does not follow
        /// later changes to the vendor record.
        /// </summary>
        internal VisualQueueSnapshotCall(jaltaRen.CallControl.Events.BaseRecord callRecord, Guid pkey)
        {
            this.Pkey = pkey;

            this.AdvisoryMessage = callRecord.CallerInfo.AdvisoryMessage;
            // The domain enum is stored by name, e.g. as its ToString text.
            this.DeviceDomain = callRecord.CallerInfo.DeviceDomain.ToString();
            this.DialedDigits = callRecord.CallerInfo.DialedDigits;
            this.DeviceNumber = callRecord.CallerInfo.Dn;
            this.Name = callRecord.CallerInfo.Name;

            this.CallID = callRecord.ID.ID;
            this.Priority = callRecord.Priority;
            // The vendor state is mapped by Utility.Convert instead of a cast, so its values need
            // not match QueueCallState numerically.
            this.State = Utility.Convert(callRecord.State);

            this.TimeOfferedToQueue = callRecord.TimeOfferedToQueue;
            this.TimeOfferedToSystem = callRecord.TimeOfferedToSystem;
            this.TransferCount = callRecord.TransferCount;
        }
    }

    /// <summary>
    /// A queue call change; Position is taken as given from the vendor delta.
    /// </summary>
    public class VisualQueueDeltaCall : VisualQueueSnapshotCall
    {
        public int Position { get; set; }

        internal VisualQueueDeltaCall(jaltaRen.CallControl.Events.BaseRecord callRecord, int position, Guid pkey)
            : base(callRecord, pkey)
        {
            this.Position = position;
        }
    }

    public class VisualQueueSnapshotEventArgs : EventArgs
    {
        private readonly jaltaRen.RTClient.VisualQueueSnapshotEventArgs eventArgs;

        public List<VisualQueueSnapshotCall> Calls { get; protected set; }
        public Guid Pkey { get => eventArgs.DevicePKey; }

        /// <summary>
        /// Builds the full list of calls currently in the queue.
        /// </summary>
        internal VisualQueueSnapshotEventArgs(jaltaRen.RTClient.VisualQueueSnapshotEventArgs eventArgs)
        {
            try
            {
                this.eventArgs = eventArgs;
                Calls = new List<VisualQueueSnapshotCall>();
                // The foreach casts each record to CallRecord, so any other BaseRecord kind throws
                // InvalidCastException.
                foreach (jaltaRen.CallControl.Events.CallRecord record in eventArgs.RecordsInQueue)
                {
                    Calls.Add(new VisualQueueSnapshotCall(record, eventArgs.DevicePKey));
                }
            }
            catch (Exception ex)
            {
                // Logged here and rethrown with the original stack, so the caller still sees the
                // failure.
                Utility.LogException(ex);
                throw;                
            }
        }
    }

    public class VisualQueueDeltaEventArgs : EventArgs
    {
        private readonly jaltaRen.RTClient.VisualQueueDeltaEventArgs eventArgs;

        public List<VisualQueueDeltaCall> Calls { get; protected set; }

        /// <summary>
        /// Builds the list of changed calls, each with its position.
        /// </summary>
        internal VisualQueueDeltaEventArgs(jaltaRen.RTClient.VisualQueueDeltaEventArgs eventArgs)
        {
            try
            {
                this.eventArgs = eventArgs;
                Calls = new List<VisualQueueDeltaCall>();
                foreach (jaltaRen.CallControl.Events.QueueCallEventArgs queueCallEventArgs in eventArgs.RecordsDelta)
                {
                    // A delta with its own queue key keeps it; an empty Guid falls back to the key
                    // of the event's device.
                    if (queueCallEventArgs.Queue != Guid.Empty)
                    {
                        Calls.Add(new VisualQueueDeltaCall(queueCallEventArgs.Call, queueCallEventArgs.PositionInQueue, queueCallEventArgs.Queue));
                    }
                    else
                    {
                        Calls.Add(new VisualQueueDeltaCall(queueCallEventArgs.Call, queueCallEventArgs.PositionInQueue, eventArgs.DevicePKey));
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.LogException(ex);
                throw;
            }
        }
    }
}
