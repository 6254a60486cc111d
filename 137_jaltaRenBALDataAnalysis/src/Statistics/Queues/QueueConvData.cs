namespace jaltaRen.BAL.DataAnalysis.Statistics.Queues
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Diagnostics;
    using System.Linq;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Event;
    using jaltaRen.BAL.DataAnalysis.Interfaces;
    using jaltaRen.CallControl.Events;
    using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
    using jaltaRen.Framework.Common.Logging;

    /// <summary>
    /// Base class for all queue-based data. Reads in the calls and send off the events to the corresponding StatisticMgr
    /// when they are added or removed from the queue.
    /// </summary>
    public abstract class QueueConvData : IData
    {
        public delegate void AbandonedRecordAddedhandler(object sender, AbandonedRecordAddedArgs args);

        public delegate void AbandonedRecordRemovedHandler(object sender, AbandonedRecordRemovedArgs args);

        /// <summary>
        /// Handles the LinkedCallChanged event.
        /// </summary>
        /// <param name="sender">Object that raised this event.</param>
        /// <param name="args">The event arguments.</param>
        public delegate void LinkedCallChangedHandler(object sender, LinkedCallChangedArgs args);

        /// <summary>
        /// Starts at -1 so the first time Dirty is set the increment brings the count to 0.
        /// </summary>
        private long mDirtyCount = -1;

        private bool mIsDirty = false;

        /// <summary>
        /// How long abandoned calls should be kept on the tally boards.
        /// </summary>
        protected static TimeSpan m_abandonedCallsTTL;

        /// <summary>
        /// The maximum number of abandoned calls.
        /// </summary>
        protected static int m_abandonedCallsMaximumCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="QueueConvData"/> class.
        /// </summary>
        /// <param name="queue">The queue that this instance is providing data for.</param>
        protected QueueConvData(Queue queue)
        {
            this.MyQueue = queue;

            this.Delta = new List<QueueCallEventArgs>();
            this.AbandonedCalls = new List<BaseRecord>();
        }

        /// <summary>
        /// Occurs when an AbandonedRecord is added to the list of abandoned calls.
        /// </summary>
        public event AbandonedRecordAddedhandler AbandonedRecordAdded;

        /// <summary>
        /// The handler field is read once for the null check and again for the call. A handler
        /// removed on another thread between the two reads can leave it null at the call.
        /// </summary>
        private void OnAbandonedRecordAdded(BaseRecord record)
        {
            if (this.AbandonedRecordAdded != null)
            {
                this.AbandonedRecordAdded(this, new AbandonedRecordAddedArgs(record));
            }
        }

        /// <summary>
        /// Occurs when an AbandonedRecord has been callbacked and is no longer in the list of abandoned calls.
        /// </summary>
        public event AbandonedRecordRemovedHandler AbandonedRecordRemoved;

        private void OnAbandonedRecordRemoved(string globalID, DateTime timeOfferedToQueue)
        {
            if (this.AbandonedRecordRemoved != null)
            {
                this.AbandonedRecordRemoved(this, new AbandonedRecordRemovedArgs(globalID, timeOfferedToQueue));
            }
        }

        /// <summary>
        /// Occurs when the Queue's linked call changes.
        /// </summary>
        public event LinkedCallChangedHandler LinkedCallChanged;

        /// <summary>
        /// Raises the LinkedCallChanged event.
        /// </summary>
        /// <param name="globalID">The global ID of the call that has changed.</param>
        public void RaiseLinkedCallChanged(string globalID)
        {
            if (this.LinkedCallChanged != null)
            {
                this.LinkedCallChanged(this, new LinkedCallChangedArgs(globalID));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the queue priority.
        /// </summary>
        public byte Priority { get; set; }

        /// <summary>
        /// Gets or sets the AbandonedCallsTTL value.
        /// </summary>
        /// <value>The AbandonedCallsTTL value.</value>
        public static TimeSpan AbandonedCallsTTL
        {
            get { return m_abandonedCallsTTL; }
            set { m_abandonedCallsTTL = value; }
        }

        /// <summary>
        /// Gets the type of data represented by this instance.
        /// </summary>
        public DataTypes Type
        {
            get { return DataTypes.VisualQueue; }
        }

        /// <summary>
        /// Flushes pending data this instance of QueueConvData.
        /// </summary>
        /// <returns>True indicates the operation was successful. False otherwise.</returns>
        public bool Flush()
        {
            this.Dirty = false;
            return true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance of QueueConvData is dirty.
        /// </summary>
        public virtual bool Dirty
        {
            get { return this.mIsDirty; }

            set
            {
                this.mIsDirty = value;
                // Only setting Dirty to true advances the counter. Clearing it in Flush leaves the
                // count as it is, so a reader can compare counts to tell whether new changes
                // arrived.
                if (value)
                {
                    /* If dirtyCount value is equal to the maxiumum value of a long integer,
                     * reset its value.  This is when we stop counting the dirtyCount value to avoid 
                     * overflow.
                     */
                    if (Int64.MaxValue == this.rtDirtyCount) this.mDirtyCount = -1L;

                    System.Threading.Interlocked.Increment(ref this.mDirtyCount);
                }
            }
        }

        public virtual long rtDirtyCount
        {
            get { return this.mDirtyCount; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance of QueueConvData is valid.
        /// </summary>
        public virtual bool Valid
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Gets the queue that this instance of QueueConvData is providing data for.
        /// </summary>
        public Device MyQueue { get; private set; }

        /// <summary>
        /// Gets snap shot of calls in the queue and abandoned calls that have not been removed.
        /// </summary>
        public virtual IList<BaseRecord> SnapShotWithAbandoned
        {
            get
            {
                // Entries are added to the list returned by GetAllCalls, so a subclass must return
                // a fresh, writable list and not its internal collection.
                IList<BaseRecord> callsInQueue = this.GetAllCalls();
                foreach (BaseRecord call in this.AbandonedCalls) callsInQueue.Add(call);
                return callsInQueue;
            }
        }

        public abstract IList<BaseRecord> SnapShotWithoutAbandoned
        {
            get;
        }

        /// <summary>
        /// Gets the delta for the queue
        /// </summary>
        public IList<QueueCallEventArgs> Delta { get; private set; }

        /// <summary>
        /// Gets the abandoned calls for the queue
        /// </summary>
        public IList<BaseRecord> AbandonedCalls { get; private set; }

        /// <summary>
        /// Runs once per process. Later setting changes reach every instance through the static
        /// fields via AppSettingsChanged.
        /// </summary>
        static QueueConvData()
        {
            jaltaRen.BAL.DataAnalysis.Properties.Settings.Default.AppSettingsChanged += new EventHandler<EventArgs>(AppSettingsChanged);

            // Load app config data.
            LoadConfigValues();
        }

        /// <summary>
        /// Retrieves call record from the queue that matches the passed in ID.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public abstract BaseRecord GetCall(string id);

        /// <summary>
        /// Returns the position of the call that matches the globalCallId in the
        /// queue.
        /// </summary>
        public abstract int GetCallPosition(string globalCallId);

        /// <summary>
        /// Returns the calls that are currently in the queue.  
        /// </summary>
        /// <returns></returns>
        public abstract IList<BaseRecord> GetAllCalls();

        /// <summary>
        /// Returns the number of calls in the queue.  The count does not include abandoned
        /// calls.
        /// </summary>
        /// <returns></returns>
        public abstract int GetCallCount();

        /// <summary>
        /// Removes the call from the queue.  This is normally performed in response to a call
        /// being removed from the queue.
        /// </summary>
        /// <param name="globalID"></param>
        public abstract void RemoveCall(string globalID);

        /// <summary>
        /// Checks if queue contains call based on its globalCallID.
        /// </summary>
        /// <param name="globalCallID"></param>
        /// <returns></returns>
        public abstract bool Contains(string globalCallID);

        /// <summary>
        /// Load Call Records with update CallerInformation
        /// </summary>
        public abstract void UpdateCallerInformation(ConvMetadata call);

        /// <summary>
        /// Loads this instance of QueueData with data from the passed in row that contains
        /// queue configuration row.
        /// </summary>
        /// <param name="queueRow">Row that contains queue configuration data.</param>
        protected abstract void LoadQueuePriority(tblConfig_QueueRow queueRow);

        /// <summary>
        /// Loads this instance of QueueConvData with initialization data.
        /// </summary>
        public virtual void Load()
        {
            tblConfig_QueueRow queueRow = Global.YoursiteDS.tblConfig_Queue.FindByPkey(this.MyQueue.PKey);
            this.Load(queueRow);
        }

        /// <summary>
        /// Loads this instance of QueueConvData with initialization data.
        /// </summary>
        public virtual void Load(tblConfig_QueueRow queueRow)
        {
            if (queueRow != null)
            {
                this.LoadQueuePriority(queueRow);
            }
            else
            {
                Logger.Log(Level.Error, "Load Cannot find configuration data for queue - Pkey:[{0}]", this.MyQueue.PKey);
            }
        }

        /// <summary>
        /// Audits the queue to make sure no abandoned calls are left in the list of records.  Abandoned calls
        /// are not removed from the queue from the handling of a ConvEvent.
        /// </summary>
        public virtual void AuditDevice()
        {
        }

        public virtual void ResetDelta()
        {
            this.Delta.Clear();
        }

        /// <summary>
        /// Handles the case where a call has left the queue.  The queue is flagged as dirty.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        public void OnCallExitedQueue(object sender, QueueCallEventArgs args)
        {
            // Abandoned calls are held for display and may trigger a callback. Every exiting call
            // is still recorded in Delta and marks the queue dirty, whatever its state.
            if (args.Call != null && args.Call.State == CallState.Abandoned)
            {
                // Holding is skipped when the TTL is zero or the maximum count is zero. A count of
                // -1 passes this check and means no cap.
                if (m_abandonedCallsTTL != TimeSpan.Zero && m_abandonedCallsMaximumCount != 0)
                {
                    // Calls whose caller DN is an IVR are not held. The cap check and the callback
                    // below still run for them.
                    if (!this.MyQueue.isCallerIVR(args.Call.CallerInfo.Dn))
                    {
                        this.AbandonedCalls.Add(args.Call);
                        this.OnAbandonedRecordAdded(args.Call);
                    }

                    // Only one call is evicted per exit. The oldest entry, at index 0, goes first,
                    // so the list shrinks back to exactly the maximum. Example: with a maximum of
                    // 50, the 51st abandoned call evicts the first.
                    if (m_abandonedCallsMaximumCount > 0 && this.AbandonedCalls.Count > m_abandonedCallsMaximumCount)
                    {
                        this.RemoveAbandonedCall(this.AbandonedCalls[0].MiTAIGlobalId, this.AbandonedCalls[0].TimeOfferedToQueue);
                    }
                }
                // MyQueue is dereferenced above before this null check, so the check only guards
                // the logging branch.
                if (Global.IsRunningInLiveRealtimeMode && Global.License.IsLicensedForIVR)
                {
                    if (this.MyQueue == null)
                    {
                        Logger.Log(Level.Error, "Cannot raise callback event. Queue is null.");
                    }
                    else
                    {
                        StatisticMgr statManager = this.MyQueue.StatisticManager;
                        if (statManager == null)
                        {
                            Logger.Log(Level.Error, "Cannot raise register callback event. StatisticManager is null");
                        }
                        else
                        {
                            Action<BaseRecord> raiseGenerateCallback = call => statManager.RaiseGenerateCallback(call);
                            // The callback runs asynchronously on a thread-pool thread through the
                            // delegate's BeginInvoke, so queue event handling never waits on it.
                            // EndInvoke is never called, so its result and any exception are not
                            // observed.
                            raiseGenerateCallback.BeginInvoke(args.Call, null, null);
                        }
                    }
                }
            }

            this.FilterDeltaList(args);
            this.Dirty = true;
        }

        public void OnAbandonedCallUpdated(object sender, QueueCallEventArgs args)
        {
            // Releases a held abandoned call once it reports any other state, for example when the
            // caller is reconnected. Matching relies on the equality of BaseRecord.
            if (args.Call != null && args.Call.State != CallState.Abandoned && this.AbandonedCalls.Contains(args.Call))
            {
                this.AbandonedCalls.Remove(args.Call);
                this.OnAbandonedRecordRemoved(args.Call.MiTAIGlobalId, args.Call.TimeOfferedToQueue);
            }

            this.FilterDeltaList(args);
            this.Dirty = true;
        }

        public void OnCallEnteredQueue(object sender, QueueCallEventArgs args)
        {
            this.FilterDeltaList(args);

            this.Dirty = true;
        }

        public virtual void ClearExpiredAbandonedCalls()
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            try
            {
                // Expiry is measured against the media server's ACD clock, not the local clock, so
                // TimeAbandoned must be in that same time base.
                DateTime crrtACDTime = this.MyQueue.MediaServer.ACDTime;

                for (int i = 0; i < this.AbandonedCalls.Count; i++)
                {
                    // Example: with a 24h TTL, a call abandoned at 09:00 expires on the first
                    // sweep after 09:00 the next day, as measured by the ACD clock.
                    if (this.AbandonedCalls[i].TimeAbandoned.Add(m_abandonedCallsTTL) < crrtACDTime)
                    {
                        //Call is expired answer it and set to queued.
                        BaseRecord removedRecord = this.AbandonedCalls[i];
                        // The expired record is set back to Queued and published as an Updated
                        // delta, so consumers drop it from the abandoned view. Unlike
                        // RemoveAbandonedCall, this does not raise AbandonedRecordRemoved.
                        removedRecord.State = CallState.Queued;

                        QueueCallEventArgs eventArgs = new QueueCallEventArgs(QueueCallEventState.Updated, removedRecord, removedRecord.Queue, -1);
                        this.FilterDeltaList(eventArgs);

                        if (Logger.ShouldLog(Level.Diagnostic))
                        {
                            Logger.Log(Level.Diagnostic, "ClearExpiredAbandonedCalls->Removing Abandon Record");
                        }
                        // The index is stepped back after RemoveAt so the element that shifted
                        // into slot i is examined too.
                        this.AbandonedCalls.RemoveAt(i);
                        i--; // the abandoned calls list is lets decrement the value of i.
                    }
                }

                // Any delta still pending, even one from earlier events, marks the queue dirty
                // here.
                if (this.Delta.Count > 0)
                {
                    this.Dirty = true;
                }
            }
            finally
            {
                // A sweep that takes longer than 1.5 s is logged as a warning.
                if(stopwatch.ElapsedMilliseconds > 1500)
                    Logger.Log(Level.Warn, "ClearExpiredAbandonedCalls() took {0} for queue {1}", stopwatch.Elapsed, this.MyQueue.ID);
            }
        }

        /// <summary>
        /// Keeps at most one pending event per call and state. A newer event replaces the older one
        /// and moves to the end of the list. Outside live realtime mode Delta is never filled.
        /// args.Call must be non-null here, or the match throws.
        /// </summary>
        private void FilterDeltaList(QueueCallEventArgs args)
        {
            if (!Global.IsRunningInLiveRealtimeMode)
            {
                return;
            }

            // Remove the event in the delta match with the same state and globalcallid
            QueueCallEventArgs callEventArgs =
                this.Delta.FirstOrDefault(delta => delta.CallEventState == args.CallEventState && delta.Call.MiTAIGlobalId == args.Call.MiTAIGlobalId);

            if (callEventArgs != null)
            {
                this.Delta.Remove(callEventArgs);
            }

            this.Delta.Add(args);
        }

        /// <summary>
        /// Removes call from abandoned collection that matches the passed parameters.
        /// </summary>
        /// <param name="globalID">Global ID of call being removed.</param>
        /// <param name="timeOfferedToQueue">The time of call offer to queue.</param>
        public virtual void RemoveAbandonedCall(string globalID, DateTime timeOfferedToQueue)
        {
            for (int i = 0; i < this.AbandonedCalls.Count; i++)
            {
                BaseRecord removedRecord = this.AbandonedCalls[i];

                // An entry must match both the global ID and the offered time, because the same
                // call can be abandoned more than once, once per offer.
                if (removedRecord.MiTAIGlobalId == globalID &&
                    removedRecord.TimeOfferedToQueue == timeOfferedToQueue)
                {
                    removedRecord.State = CallState.Queued;
                    QueueCallEventArgs eventArgs = new QueueCallEventArgs(QueueCallEventState.Updated, removedRecord, removedRecord.Queue, -1);
                    this.FilterDeltaList(eventArgs);
                    Logger.Log(Level.Warn, "RemoveAbandonedCall->Removing Abandon Record");
                    this.AbandonedCalls.RemoveAt(i);
                    i--; // the abandoned calls list is lets decrement the value of i.
                }
            }

            // AbandonedRecordRemoved is raised even when no entry matched. Eviction from
            // OnCallExitedQueue reaches this path too.
            this.OnAbandonedRecordRemoved(globalID, timeOfferedToQueue);

            if (this.Delta.Count > 0)
            {
                this.Dirty = true;
            }
        }

        public virtual void CallbackAbandonedCall(string globalID, DateTime timeOfferedToQueue, Guid callbackEmployee)
        {
            for (int i = 0; i < this.AbandonedCalls.Count; i++)
            {
                BaseRecord removedRecord = this.AbandonedCalls[i];

                // Only the first matching entry is stamped. The record stays in the abandoned list
                // and keeps its state, and only the callback time and employee change.
                if (removedRecord.MiTAIGlobalId == globalID && removedRecord.TimeOfferedToQueue == timeOfferedToQueue)
                {
                    //Update the final call state here for weird ordering of events.
                    DateTime stampTime = this.MyQueue.MediaServer.ACDTime;
                    removedRecord.LastCallbackTime = stampTime;
                    removedRecord.LastCallbackEmployee = callbackEmployee;

                    QueueCallEventArgs eventArgs = new QueueCallEventArgs(QueueCallEventState.Updated, removedRecord, removedRecord.Queue, -1);
                    this.FilterDeltaList(eventArgs);
                    break;
                }
            }
            if (this.Delta.Count > 0)
            {
                this.Dirty = true;
            }
        }

        /// <summary>
        /// Handles a call being queued. Not handled by the base class.
        /// </summary>
        /// <param name="cEvent"></param>
        public virtual void HandleCallQueued(ConvEvent cEvent)
        {
            Logger.Log(Level.Error, "Base QueueConvData does not handle ConvEvents.");
        }

        /// <summary>
        /// Handles a call being dequeued. Not handled by the base class.
        /// </summary>
        /// <param name="cEvent"></param>
        public virtual void HandleCallDequeued(ConvEvent cEvent)
        {
            Logger.Log(Level.Error, "Base QueueConvData does not handle ConvEvents.");
        }

        /// <summary>
        /// Handles a call being dropped. Not handled by the base class.
        /// </summary>
        /// <param name="cEvent"></param>
        public virtual void HandleCallDropped(ConvEvent cEvent)
        {
            Logger.Log(Level.Error, "Base QueueConvData does not handle ConvEvents.");
        }

        private static void LoadConfigValues()
        {
            try
            {
                string crrtVal = ConfigurationManager.AppSettings["AbandonedCallsIVQTimeToLive"];
                // The setting is a number of hours and may be fractional. Example: "0.5" gives 30
                // minutes. A missing or non-numeric value, or a negative one, falls back to 24
                // hours. Zero is kept and turns off holding.
                m_abandonedCallsTTL = TimeSpan.FromHours(double.Parse(crrtVal));
                Logger.Log(Level.Debug, "AbandonedCallsIVQTimeToLive = {0}", m_abandonedCallsTTL);
                if (m_abandonedCallsTTL < TimeSpan.Zero) m_abandonedCallsTTL = TimeSpan.FromHours(24);
            }
            catch
            {
                m_abandonedCallsTTL = TimeSpan.FromHours(24);
            }


            // TryParse writes 0 to the field when it fails. The -1 reset replaces that 0, so an
            // unparseable value means unlimited, not disabled.
            if (!int.TryParse(ConfigurationManager.AppSettings["AbandonedCallsIVQMaximumCount"], out m_abandonedCallsMaximumCount))
            {
                m_abandonedCallsMaximumCount = -1;
            }
        }

        private static void AppSettingsChanged(object sender, EventArgs e)
        {
            LoadConfigValues();
        }
    }

    public class AbandonedRecordRemovedArgs : EventArgs
    {
        internal string GlobalID;
        internal DateTime TimeOfferedToQueue;

        internal AbandonedRecordRemovedArgs(string globalID, DateTime timeOfferedToQueue)
        {
            this.GlobalID = globalID;
            this.TimeOfferedToQueue = timeOfferedToQueue;
        }
    }

    public class AbandonedRecordAddedArgs : EventArgs
    {
        internal BaseRecord Record;

        internal AbandonedRecordAddedArgs(BaseRecord record)
        {
            this.Record = record;
        }
    }

    /// <summary>
    /// Class representing event args for the LinkedCallChanged event.
    /// </summary>
    public class LinkedCallChangedArgs : EventArgs
    {
        internal string GlobalID;

        internal LinkedCallChangedArgs(string globalID)
        {
            this.GlobalID = globalID;
        }
    }
}
