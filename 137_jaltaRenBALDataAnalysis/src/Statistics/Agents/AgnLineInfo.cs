/*
 * Tracks one line of a ConvAgent: the current call id, the devices seen calling and called,
 * consultation partners and event counters. Ring, talk, hold and work-timer times are not stored;
 * each read looks up the metadata linked to CurrentCall and returns 0 when none is linked. Line
 * state changes are forwarded to the agent, OnStateChanging before the change and OnLineChange
 * after it. Merge folds another line's data into this one. The IsKnown methods match an event's
 * devices against the recorded sets by raw id or by PKey string.
 */
using System;
using System.Collections.Generic;

using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using Elderix.PlatformGateway.Messaging;
using AgentState = jaltaRen.BAL.DataAnalysis.AgentStates;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    public class AgnLineInfo : LineInfo
    {
        #region Fields

        /// <summary>
        /// The accumulated-time properties and IsLineStateDurationValid use this without a null
        /// check, so they need a non-null agent.
        /// </summary>
        protected ConvAgent m_agent;
        public bool ctiDown;

        #endregion Fields

        #region Properties

        public String OtherLegId { get; set; }

        /// <summary>
        /// Holds both raw device ids and PKey strings, because AddCalledDevice(ConvEvent) adds both
        /// forms. The HashSet ignores repeats.
        /// </summary>
        internal HashSet<String> CalledDeviceList { get; set; }
        private HashSet<String> CallingDeviceList { get; set; }
        public List<String> CalledList { get; set; }

        public bool IsToBeConferenced { get; set; }
        /// <summary>
        /// Maps each consultation partner to a time; merges keep the earlier time for each partner.
        /// </summary>
        internal Dictionary<ConvAgent, DateTime> DevicesInConsultation { get; set; }
        private string mCurrentCall = "";
		
        public string CurrentCall
        {
            get
            {
                return mCurrentCall;
            }
            set
            {
                mCurrentCall = value;
            }
        }

        /// <summary>
        /// Set by Merge to the merged line's CurrentCall.
        /// </summary>
        public string SecondaryCallId { get; set; }

        public ConvMetadata CurrentcallMetadata
        {
            get
            {
                return m_agent.GetLinkedCall(CurrentCall);
            }
        }

        public ConvMetadata CurrentParkedCallMetadata
        {
            get
            {
                return m_agent.GetLinkedParkedCall(CurrentCall);
            }
        }

        /// <summary>
        /// Recomputed on every read from the linked conversation; 0 when CurrentCall has no linked
        /// metadata.
        /// </summary>
        public override double AccumulatedRingtime
        {
            get
            {
                double ringtime = 0;

                ConvMetadata cMetadata =  m_agent.GetLinkedCall(CurrentCall);
                if (cMetadata != null)
                {
                    ringtime = cMetadata.GetTotalTimeToAnswer(m_agent);
                }
                return ringtime;
            }
        }

 
		
        public override double AccumulatedTalkTime
        {
            get
            {
                ConvMetadata cMetadata = m_agent.GetLinkedCall(CurrentCall);
                double talktime = 0;
                if (cMetadata != null)
                {
                    talktime = cMetadata.GetTotalTalkDuration(m_agent);
                }
                return talktime;
            }
        }

        public override double AccumulatedACDTalkTime
        {
            get
            {
                ConvMetadata cMetadata = m_agent.GetLinkedCall(CurrentCall);
                double talktime = 0;
                if (cMetadata != null)
                {
                    talktime = cMetadata.GetACDTalkDuration(m_agent);
                }
                return talktime;
            }
        }
		
        public override double AccumulatedHoldTime
        {
            get
            {
                ConvMetadata cMetadata = m_agent.GetLinkedCall(CurrentCall);
                double holdtime = 0;
                if (cMetadata != null)
                {
                    holdtime = cMetadata.GetTotalHoldDuration(m_agent);
                }
                return holdtime;
            }
            // Assignments are discarded, so the value always comes from the metadata.
            set//we calculate the hold time on demand and do not store
            {
            }
        }

        public override double AccumulatedWorktimerTime
        {
            get
            {
                ConvMetadata cMetadata = m_agent.GetLinkedCall(CurrentCall);
                double worktime = 0;
                if (cMetadata != null)
                {
                    worktime = cMetadata.GetStateDuration(this.m_agent, AgentState.Worktimer);
                }
                return worktime;
            }
        }

        public string LineKey { get; set; }
        public int NumOrginatedEvents { get; set; }
        public int NumFailedEvents { get; set; }
        public bool MarkAsCreditedQueuePeg { get; set; }

        #endregion Properties

        #region Constructor

        public AgnLineInfo(ConvAgent agent, string key, int line)
            : base(line)
        {
            m_agent = agent;
            LineKey = key;
            InitialNonAcdTalkTime = DateTime.MinValue;
            CalledDeviceList = new HashSet<string>();
            CallingDeviceList = new HashSet<string>();
            CalledList = new List<string>();
            DevicesInConsultation = new Dictionary<ConvAgent, DateTime>();
            IsSilentMonitoringLine = false;

            ctiDown = false;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Stays at MinValue until StateChanged sees the line go from Initial to NonACD.
        /// </summary>
        public DateTime InitialNonAcdTalkTime { get; set; }

        #endregion

        #region Overidden Methods

        protected override void StateChanging(LineStates nextLineState)
        {
            if (m_agent != null)
            {
                m_agent.OnStateChanging();
            }
        }

        /// <summary>
        /// The agent is notified first, then the initial non-ACD talk time is recorded.
        /// </summary>
        protected override void StateChanged(DateTime time)
        {
            if (m_agent != null)
            {
                m_agent.OnLineChange(this, time);
                // Only a direct Initial-to-NonACD transition stamps the time; reaching NonACD from
                // any other state leaves it unchanged.
                if ( PreviousLineState == LineStates.Initial && 
                            CurrentLineState == LineStates.NonACD )
                {
                    InitialNonAcdTalkTime = time;
                }
            }
        }

        #endregion

        #region Custom Methods
        public void AddCalledDevice(string id)
        {
            CalledDeviceList.Add(id);
        }
		
        /// <summary>
        /// Records both the extension's raw id and its PKey string so IsKnownCalled can match
        /// either form. If the extension device is a StatisticsEmployee, this agent is registered
        /// on it as a calling device together with the event's primary device id. A null device
        /// makes the as cast null, so that step is skipped.
        /// </summary>
        public void AddCalledDevice(ConvEvent convEvent)
        {

            DeviceId id = convEvent.GetDeviceIdByType(DeviceType.Extension);
            if (id != null)
            {
                AddCalledDevice(id.Id);
            }

            Device deviceId = convEvent.GetDeviceByType(DeviceType.Extension);
            if (deviceId != null)
            {
                AddCalledDevice(deviceId.PKey.ToString());
            }

            StatisticsEmployee statsEmployee = deviceId as StatisticsEmployee;
            if (statsEmployee != null)
            {
                statsEmployee.AddCallingDevice( convEvent, m_agent.PKey.ToString(), convEvent.PrimaryDeviceId.DeviceId );
            }

        }
		
        public void AddCallingDevice(string id)
        {
            CallingDeviceList.Add(id);
        }

        /// <summary>
        /// Takes the other line's state when this line is Initial, or when the other line is not
        /// Initial and this line's state has a higher enum value, so the state with the lower enum
        /// value wins. The queue is filled only if this line has none. Device sets are unioned,
        /// consultation times merged, and the event counters summed.
        /// </summary>
        public void Merge(AgnLineInfo lineToMerge)
        {
            if ((lineToMerge.CurrentLineState != LineStates.Initial && CurrentLineState > lineToMerge.CurrentLineState) || 
                    (CurrentLineState == LineStates.Initial))
            {
                CurrentLineState = lineToMerge.CurrentLineState;
                // The start time is copied only when the state is taken and this line has no start
                // time yet.
                if (StartTimeOfCall == DateTime.MinValue)
                {
                    StartTimeOfCall = lineToMerge.StartTimeOfCall;
                }
            }

            if (AssociatedQueue == null)
            {
                AssociatedQueue = lineToMerge.AssociatedQueue;
            }
            CalledDeviceList.UnionWith(lineToMerge.CalledDeviceList);
            CallingDeviceList.UnionWith(lineToMerge.CallingDeviceList);
            MergeDevicesInConsultation(lineToMerge.DevicesInConsultation);
            // The other line's call id becomes SecondaryCallId; this line's CurrentCall is left
            // unchanged.
            if (!String.IsNullOrEmpty(lineToMerge.CurrentCall))
            {
                SecondaryCallId = lineToMerge.CurrentCall;
            }
            NumOrginatedEvents += lineToMerge.NumOrginatedEvents;
            NumFailedEvents += lineToMerge.NumFailedEvents;
        }

        /// <summary>
        /// Keeps the earliest time for each agent: an existing entry later than the incoming one is
        /// replaced, and an earlier or equal one stays.
        /// </summary>
        public void MergeDevicesInConsultation(Dictionary<ConvAgent, DateTime> mergeDictionary)
        {
            foreach (KeyValuePair<ConvAgent, DateTime> insideLine in mergeDictionary)
            {
                if (DevicesInConsultation.ContainsKey(insideLine.Key))
                {
                    if (DevicesInConsultation[insideLine.Key] > insideLine.Value)
                    {
                        DevicesInConsultation[insideLine.Key] = insideLine.Value;
                    }
                }
                else
                {
                    DevicesInConsultation.Add(insideLine.Key, insideLine.Value);
                }
            }
        }

        /// <summary>
        /// Checks the raw ID and then the PKey string, since either form may be stored. An empty
        /// set or a null device returns false.
        /// </summary>
        public bool IsKnownCaller(Device potentialCaller)
        {
            if ((CallingDeviceList.Count == 0) || (potentialCaller == null))
            {
                return false;
            }
            if (CallingDeviceList.Contains(potentialCaller.ID))
            {
                return true;
            }
            if (CallingDeviceList.Contains(potentialCaller.PKey.ToString()))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Checks in order: agent device id, primary device id, agent device PKey, then primary
        /// device PKey; the first match returns true. An empty set returns false before the event
        /// is examined.
        /// </summary>
        public bool IsKnownCaller(ConvEvent cEvent)
        {
            if (CallingDeviceList.Count == 0)
            {
                return false;
            }
            if ((cEvent.GetDeviceIdByType(DeviceType.AGENT) != null) && 
                    (CallingDeviceList.Contains( cEvent.GetDeviceIdByType(DeviceType.AGENT).Id )))
	        {
		         return true;
	        }
            if ((cEvent.PrimaryDeviceId != null) && (CallingDeviceList.Contains(cEvent.PrimaryDeviceId.DeviceId)))
	        {
		         return true;
	        }
            Device device = cEvent.GetDeviceByType(DeviceType.AGENT);
            if (device != null)
            {
                if (CallingDeviceList.Contains(device.PKey.ToString()))
                {
                    return true;
                }
            }
            if (cEvent.PrimaryDevice != null)
            {
                if (CallingDeviceList.Contains(cEvent.PrimaryDevice.PKey.ToString()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same pattern as IsKnownCaller, except it first checks the extension's id, then the
        /// agent's id, then the extension's PKey.
        /// </summary>
        public bool IsKnownCalled(ConvEvent cEvent)
        {
            if (CalledDeviceList.Count == 0)
            {
                return false;
            }
            if ((cEvent.GetDeviceIdByType(DeviceType.Extension) != null) && 
                (CalledDeviceList.Contains(cEvent.GetDeviceIdByType(DeviceType.Extension).Id)))
            {
                return true;
            }
            if ((cEvent.GetDeviceIdByType(DeviceType.AGENT) != null) && 
                (CalledDeviceList.Contains(cEvent.GetDeviceIdByType(DeviceType.AGENT).Id)))
            {
                return true;
            }
            if ((cEvent.PrimaryDeviceId != null) && (CalledDeviceList.Contains(cEvent.PrimaryDeviceId.DeviceId)))
            {
                return true;
            }
            Device device = cEvent.GetDeviceByType(DeviceType.Extension);
            if (device != null)
            {
                if (CalledDeviceList.Contains(device.PKey.ToString()))
                {
                    return true;
                }
            }
            if (cEvent.PrimaryDevice != null)
            {
                if (CalledDeviceList.Contains(cEvent.PrimaryDevice.PKey.ToString()))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only a ringing non-ACD line with a start time is audited. If more than 120 seconds have
        /// passed between the last state change and the media server's ACD time, it logs an error
        /// and reports false. Example: a last change 150 seconds earlier gives 150 &gt; 120, so the
        /// result is false.
        /// </summary>
        public bool IsLineStateDurationValid
        {
            get
            {
                bool validStatus = true;
                if (IsRingingNonACD && (StartTimeOfCall > DateTime.MinValue))
                {
                    int timeOut = 120;
                    if (timeOut > 0)
                    {
                        // Both sides are converted to universal time so that a mix of local and
                        // UTC values does not skew the difference.
                        TimeSpan diff = m_agent.MediaServer.ACDTime.ToUniversalTime() - LastStateChange.ToUniversalTime();
                        // The cast truncates, so 120.9 seconds becomes 120, which is not over the
                        // limit, and the line stays valid.
                        if (((int)diff.TotalSeconds) > timeOut)
                        {
                            Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "AgnLineInfo - AuditLine - Ringing timeout has expired for agent {0} line {1}. Removing ringing", m_agent.ID, this.LineNumber);
                            validStatus = false;
                        }
                    }
                }
                return validStatus;
            }
        }

        /// <summary>
        /// Can be set only from inside this assembly.
        /// </summary>
        public bool IsTransferredFromQueue { get; internal set; }

        #endregion

    }
}
