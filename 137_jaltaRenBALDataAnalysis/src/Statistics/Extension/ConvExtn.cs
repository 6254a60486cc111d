/*
 * Tracks one extension's live state for conversation-event crediting. Login and Logout attach and
 * detach a ConvAgent. CreditConvEvent and OnExtnLineChanged write that agent's overriding state
 * into ExtensionNow at the given time. Flush and ResetStats forward to the interval data, using
 * the media server's ACD time read through GetTime.
 */
using System;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.Framework.Common.Logging;
using Elderix.PlatformGateway.Messaging;


namespace jaltaRen.BAL.DataAnalysis.Statistics.Extension
{
    public class ConvExtn : Extn
    {
        #region Properties
        public override bool IsCredittingEventBased
        {
            get { return true; }
        }

        /// <summary>
        /// True only for the six NoLine event types; CreditConvEvent ignores every other event.
        /// </summary>
        public bool IsNoLineCMD(ConvEvent cEvent)
        {
           return cEvent.EventType == EventType.NoLineCallBegan || cEvent.EventType == EventType.NoLineCallEnded || cEvent.EventType == EventType.NoLineExtLogin || cEvent.EventType == EventType.NoLineExtLogout ||
                cEvent.EventType == EventType.NoLineTrunkInService || cEvent.EventType == EventType.NoLineTrunkOutofService;
        }

        public virtual ConvAgent AssocAgent { get; set; }

        public override bool HasConfiguredAgentLoggedIn
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// ExtensionNow is created here and starts in service, and later members use it without
        /// null checks.
        /// </summary>
        public ConvExtn(Guid pKey, MediaServer mediaServer, string iD, string name, StatisticMgr deviceMgr)
            : base(pKey,  mediaServer, iD, name, deviceMgr)
        {
            this.IntervalData = new ConvExtnIntervalDataMgr(this);
            this.ExtensionNow = new ExtnNow(this);
            this.ExtensionNow.InService = true;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// With no associated agent the state credited is Unknown, which keeps GetOverridingState
        /// from being called on a null agent.
        /// </summary>
        public override void CreditConvEvent(ConvEvent cEvent)
        {
            if (IsNoLineCMD(cEvent))
            {
                ExtensionNow.CreditState(AssocAgent != null ? GetOverridingState() : AgentStates.Unknown, cEvent.EventTime, AgentStates.Unknown);
            }
        }

        /// <summary>
        /// Returns false without flushing when the base flush fails or there is no interval data.
        /// Otherwise the interval data and the device-by-device data both flush to the current ACD
        /// time.
        /// </summary>
        public override bool Flush()
        {
            if (!base.Flush())
            {
                return false;
            }

            if (this.IntervalData != null)
            {
                this.IntervalData.Flush(GetTime());
                this.DeviceByDeviceData.Flush(GetTime());
                return true;
            }

            return false;
        }

        public override void ResetStats()
        {
            if (this.IntervalData != null && this.StatisticManager != null)
            {
                this.IntervalData.ResetStats(GetTime());
            }
        }

        public void AddCallingDevice(ConvEvent cEvent, string pkey, string deviceId)
        {
            AssocAgent.AddCallingDevice(cEvent, pkey, deviceId);
        }
        public void AddCalledDevice(ConvEvent cEvent, string pkey, string deviceId)
        {
            AssocAgent.AddCalledDevice(cEvent, pkey, deviceId);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Delegates to the associated agent, so AssocAgent must be set, as it must be for the two
        /// device methods above.
        /// </summary>
        public override AgentStates GetOverridingState()
        {
            return AssocAgent.GetOverridingState();
        }

        protected void OnExtnLineChanged(LineInfo line, DateTime time)
        {
            ExtensionNow.CreditState(GetOverridingState(), time, AgentStates.Unknown);
        }

        /// <summary>
        /// An agent that is already associated is kept rather than replaced. The agent's available
        /// and event states are copied only while the extension's available state is still Unknown,
        /// and Dirty is set on every call.
        /// </summary>
        public void Login(ConvAgent agent)
        {
            if (this.AssocAgent == null)
            {
                AssocAgent = agent;
            }

            if (ExtensionNow.AvailableState == AgentAvailableState.Unknown)
            {
                this.ExtensionNow.AvailableState = agent.AgentNow.AvailableState;
                this.ExtensionNow.EventState = agent.AgentNow.EventState;
            }

            this.ExtensionNow.Dirty = true;
        }

        public void Logout()
        {
            this.AssocAgent = null;
            this.ExtensionNow.Dirty = true;

        }

        private DateTime GetTime()
        {
            return MediaServer.ACDTime;
        }
        #endregion
    }
}
