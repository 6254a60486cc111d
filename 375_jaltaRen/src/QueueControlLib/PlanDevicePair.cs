using System;

namespace jaltaRen.QueueControlLib
{

    /// <summary>
    /// This class contains a pair of monitor queue data and corresponding plan affect device. 
    /// Logical linkage is between a monitor fp queue and an a real agent.
    /// </summary>
    internal class PlanDevicePair
    {
        #region Properties and Members
        /// <summary>
        /// current state value of this plan
        /// </summary>
        protected PLAN_QUEUE_STATE m_CurrentState;

        /// <summary>
        /// current monitor queue holder
        /// </summary>
        protected Queue m_MonitorQueue;

        /// <summary>
        /// affect device holder
        /// </summary>
        protected ICallControlDevice m_AffectDevice;

        /// <summary>
        /// start time to wait for current state
        /// </summary>
        protected DateTime m_WaitStartTime;

        /// <summary>
        /// indicate if this pair is valid
        /// </summary>
        protected bool m_bIsValid;

        /// <summary>
        /// previous threshold details
        /// </summary>
        protected string m_strPreviousLog;

        /// <summary>
        /// previous log check result
        /// </summary>
        protected bool m_bPreviousResult;

        #endregion Properties and Members

        #region Accessors

        /// <summary>
        /// get/set current state of the pair
        /// </summary>
        public PLAN_QUEUE_STATE CurrentState
        {
            get { return m_CurrentState; }
            set { m_CurrentState = value; }
        }

        /// <summary>
        /// gets or sets the threshold result of previous check
        /// </summary>
        public bool PreviousThresholdResult
        {
            get { return m_bPreviousResult; }
            set { m_bPreviousResult = value; }
        }

        /// <summary>
        /// gets or sets the previous threshold details
        /// </summary>
        public string PreviousThresholdDetails
        {
            get { return m_strPreviousLog; }
            set { m_strPreviousLog = value; }
        }

        /// <summary>
        /// get/set start wait time for current state
        /// </summary>
        public DateTime WaitStartTime
        {
            get { return m_WaitStartTime; }
            set { m_WaitStartTime = value; }
        }

        /// <summary>
        /// indicating if this pair is valid
        /// </summary>
        public bool IsValid
        {
            // True only while this pair, its queue and its device are all valid, so invalidating
            // any one of them disables the pair without touching the others.
            get { return m_bIsValid && m_MonitorQueue.IsValid && m_AffectDevice.IsValid; }
        }

        /// <summary>
        /// current monitor queue holder
        /// </summary>
        public Queue MonitorQueue
        {
            get { return m_MonitorQueue; }
        }

        /// <summary>
        /// affect device holder
        /// </summary>
        public ICallControlDevice AffectDevice
        {
            get { return m_AffectDevice; }
        }

        #endregion Accessors

        /// <summary>
        /// default empty constructor
        /// </summary>
        protected PlanDevicePair()
        {
        }

        /// <summary>
        /// use a monitor queue and a device to construct a pair, current state will be 
        /// reset to init state, so current state of a pair cannot replaced
        /// </summary>
        /// <param name="monitorQueue">monitor queue</param>
        /// <param name="affectDevice">affect device</param>
        public PlanDevicePair(Queue monitorQueue, ICallControlDevice affectDevice)
        {
            // Starts invalid so that only a pair whose queue and device both passed the null
            // checks below ever reaches Validate().
            Invalidate();

            // Every new pair begins in INITIAL; a state cannot be carried over from another pair
            // through this constructor.
            m_CurrentState = PLAN_QUEUE_STATE.INITIAL;

            // A null queue or device is rejected here because IsValid and ToString dereference
            // both without checking.
            if (monitorQueue == null)
            {
                throw new Exception("Monitored Queue is NULL");
            }

            m_MonitorQueue = monitorQueue;

            if (affectDevice == null)
            {
                throw new Exception("Affected Device is NULL");
            }

            m_AffectDevice = affectDevice;

            // Marks the pair usable only after both members are set; IsValid still also needs the
            // queue and the device to report themselves valid.
            Validate();
        }

        /// <summary>
        /// invalidate this pair
        /// </summary>
        public void Invalidate()
        {
            // Only clears this pair's own flag; the queue and device keep their own validity.
            m_bIsValid = false;
        }

        /// <summary>
        /// validate this pair
        /// </summary>
        public void Validate()
        {
            m_bIsValid = true;
        }

        /// <summary>
        /// provide a string representation for tracing.
        /// </summary>
        /// <returns>string representation of the current status</returns>
        public override String ToString()
        {
            // Queue, device and state are shown through their own ToString, so the trace is only
            // as detailed as those types make it.
            return String.Format("DEVICE PAIR - MonitorQueue: {0} - AffectDevice: {1} Current State: {2}", m_MonitorQueue, m_AffectDevice, m_CurrentState);
        }
    }
}
