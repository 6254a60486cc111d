using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.RTStream;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// One running worktimer of an agent, kept by PFWorktimerManager (written from the manager and
    /// the subclasses ALVOTOWorktimerInstance and PFVoiceWorktimerInstance). It runs from its start
    /// time for its duration on the clock of the agent's media server (the ACD time; the local
    /// clock while the media server has none). A subclass cancels it in the way its media needs;
    /// until a client asks for the cancel, the cancel is credited to the manager's own client.
    /// </summary>
    public abstract class PFWorktimerInstance
    {
        protected Agent m_agent;
        protected PFWorktimerManager m_manager;
        protected StatisticMgr m_statisticMgr;

        protected long storedClientHandle;
        protected string storedClientMachineIP;
        protected string storedClientUserName;
        protected short storedSequenceNum;

        protected PFWorktimerInstance(Agent target, TimeSpan timerDuration, DateTime startTime, PFWorktimerManager manager, StatisticMgr statisticMgr)
        {
            m_agent = target;
            m_manager = manager;
            m_statisticMgr = statisticMgr;
            Expiry = startTime + timerDuration;
            MessageId = string.Empty;
            storedClientHandle = manager.CollectorClientHandle;
            storedClientMachineIP = manager.CollectorClientIP;
            storedClientUserName = manager.CollectorClientName;
        }

        public Agent Agent { get { return m_agent; } }

        public DateTime Expiry { get; protected set; }

        public string MessageId { get; set; }

        public bool KillOnClassificationCode { get; set; }

        public bool UsingClassificationCodes { get; set; }

        public bool ClassificationCodeEnteredByUser { get; set; }

        public DateTime CurrentTime
        {
            get
            {
                DateTime acdTime = m_statisticMgr == null ? DateTime.MinValue : m_statisticMgr.GetACDTimeByMedia(m_agent.GetMediaID());
                return acdTime == DateTime.MinValue ? DateTime.Now : acdTime;
            }
        }

        /// <summary>
        /// Zero once expired.
        /// </summary>
        public TimeSpan TimeTilExpiry
        {
            get
            {
                TimeSpan left = Expiry - CurrentTime;
                return left > TimeSpan.Zero ? left : TimeSpan.Zero;
            }
        }

        public bool IsExpired { get { return CurrentTime >= Expiry; } }

        public abstract void CancelWorktimer();

        /// <summary>
        /// Lets the worktimer handle a client's device control message instead of the collector;
        /// true when it did. A worktimer intercepts nothing unless its subclass says so.
        /// </summary>
        public virtual bool Intercept(Device device, DeviceCtrlMsg msg, long clientHandle, string clientMachineIP, string clientUserName)
        {
            return false;
        }
    }
}
