/*
 * Exposes live statistics for one agent device. It works out whether the agent may be routed a
 * call, the oldest ACD, hold and ringing times in its inbox, its oldest work timer, its in-service
 * state and its silent-monitor supervisors. The constructor subscribes to the agent's inbox so
 * that any inbox change marks the data Dirty, and the work timer counter methods also set Dirty.
 * RecoverState copies saved make-busy, DND and work-timer state onto the agent and its associated
 * extension. The protected overrides give the base class this agent's extension, linked call,
 * queue, short-call threshold and last ACD idle time.
 */
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.BAL.DataAnalysis.Statistics.StatsEmployee;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;
using System;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;

namespace jaltaRen.BAL.DataAnalysis.Statistics
{
    public class AgentNowData : DeviceNowData
    {

        #region Properties

        /// <summary>
        /// Returns true only when every routing condition holds. A device that is not an Agent, or
        /// an agent without a StatisticsEmployee, logs a warning and returns false.
        /// </summary>
        public virtual bool RoutingAllowed
        {
            get
            {
                Agent deviceAsAgent = Device as Agent;

                if (deviceAsAgent == null)
                {
                    Logger.Log(this, Level.Warning, "Receiving non-Agent data [{0}] Pkey: [{1}] in AgentNowData. Returning default value of false", Device.Name, Device.PKey);
                    return false;
                }

                var employee = deviceAsAgent.Employee as StatisticsEmployee;
                if (employee == null)
                {
                    Logger.Log(this, Level.Warning, "No employee associated with agent {0}", deviceAsAgent.ToString());
                    return false;
                }

                // The overriding state decides whether the agent counts as ringing on this media.
                // Both Ringing and MKB count.
                AgentStates state = deviceAsAgent.GetOverridingState();
                bool isRingingOnThisMedia = (state == AgentStates.Ringing || state == AgentStates.MKB);
                // Every term must pass. For example, a logged-in agent with no DND or MKB who is
                // in AfterCallWork still gets false.
                bool routingAllowed =
                    deviceAsAgent.LoggedIn &&
                    !isRingingOnThisMedia &&
                    !deviceAsAgent.IsDND &&
                    !deviceAsAgent.IsMKB &&
                    !deviceAsAgent.HasPendingLogout &&
                    state != AgentStates.AfterCallWork &&
                    state != AgentStates.Release &&
                    state != AgentStates.Holding &&
                    state != AgentStates.Meet_MeMedia &&
                    state != AgentStates.Flushing;

                //Add an extra debug flag for debugging routing problems
                if (Logger.ShouldLog(Level.Debug3))
                {
                    // This runs only when Debug3 is enabled, so the argument list is not built at
                    // normal log levels.
                    Logger.Log(Level.Debug3, new Token("RoutingAllowed"), "RoutingAllowed: Agent [{0} {1}] | ID [{2}] | LoggedIn [{3}] | DND [{4}] | MKB [{5}] | isRingingOnThisMedia [{6}] | Pending Logout [{7} | Return Value [{8}]]",
                        deviceAsAgent.Name, deviceAsAgent.MediaServer.NodeType, deviceAsAgent.ToString(), deviceAsAgent.LoggedIn, deviceAsAgent.IsDND, deviceAsAgent.IsMKB, isRingingOnThisMedia, deviceAsAgent.HasPendingLogout, routingAllowed);
                }

                return routingAllowed;
            }
        }

        /// <summary>Return time of oldest inbox.FirstAcdItem, or Maxdate if unavailable</summary>
        public DateTime OldestAcdItem
        {
            get
            {
                // DateTime.MaxValue stands for "no item", and it sorts after any real time.
                DateTime oldestAcdItem = DateTime.MaxValue;
                Agent agent = Device as Agent;
                if (agent != null && agent.Inbox.FirstAcdItem != null)
                {
                    // ACD items use TimeEstablishedByAgent, while the hold and ringing properties
                    // use TimeOfLastTransition.
                    oldestAcdItem = agent.Inbox.FirstAcdItem.TimeEstablishedByAgent;
                }
                return oldestAcdItem;
            }
        }

        /// <summary>Return time of oldest inbox.FirstItemOnHold, or Maxdate if unavailable</summary>
        public DateTime OldestHoldItem
        {
            get
            {
                DateTime oldestHoldItem = DateTime.MaxValue;
                Agent agent = Device as Agent;
                if (agent != null && agent.Inbox.FirstItemOnHold != null)
                {
                    oldestHoldItem = agent.Inbox.FirstItemOnHold.TimeOfLastTransition;
                }
                return oldestHoldItem;
            }
        }

        /// <summary>Return time of oldest inbox.FirstRingingItem, or Maxdate if unavailable</summary>
        public DateTime OldestRigningItem
        {
            get
            {
                DateTime oldestRigningItem = DateTime.MaxValue;
                Agent agent = Device as Agent;
                if (agent != null && agent.Inbox.FirstItemRinging != null)
                {
                    oldestRigningItem = agent.Inbox.FirstItemRinging.TimeOfLastTransition;
                }
                return oldestRigningItem;
            }
        }

        /// <summary>
        /// A voice agent returns the WorktimerStartTime of its associated VoiceExtn. An MCCAgent
        /// returns the earliest value among its WorkTimerInstances. Every other case returns
        /// DateTime.MaxValue.
        /// </summary>
        public virtual DateTime OldestWorktimer
        {
            get
            {
                DateTime oldest = DateTime.MaxValue;
                VoiceAgent deviceAsVoiceAgent = Device as VoiceAgent;
                if (deviceAsVoiceAgent != null)
                {
                    VoiceExtn voiceExtn = deviceAsVoiceAgent.AssocExtn as VoiceExtn;
                    if (voiceExtn != null)
                    {
                        return voiceExtn.WorktimerStartTime;
                    }
                    else
                    {
                        // A voice agent whose extension is not a VoiceExtn has no work timer to
                        // report.
                        return DateTime.MaxValue;
                    }
                }
                else
                {
                    oldest = DateTime.MaxValue;
                    // Takes the minimum over the dictionary values. For example, 10:05 and 09:58
                    // give 09:58, and an empty or null dictionary leaves MaxValue.
                    MCCAgent mccAgent = Device as MCCAgent;
                    if (mccAgent != null && mccAgent.WorkTimerInstances != null)
                    {
                        //Get lowest DateTime
                        foreach (DateTime dt in mccAgent.WorkTimerInstances.Values)
                        {
                            if (dt < oldest)
                            {
                                oldest = dt;
                            }
                        }
                    }
                    return oldest;
                }
            }
        }

        public override bool InService
        {
            get
            {
                // Only VoiceAgent and ConvAgent devices get the custom logic below. Any other
                // device uses the base result.
                Agent agent = Device as VoiceAgent;
                if (agent == null) agent = Device as ConvAgent;
                if (agent == null) return base.InService;

                // Hotdesking Agents are always considered InService if they are logged in
                // The 'InService'ness defined by the host agent is irrelevant as the Hotdesking agent could log in anywhere
                if (agent.IsHotdesking && agent.LoggedIn)
                {
                    return true;
                }

                // A logged-in agent on offboard media counts as in service without checking any
                // extension.
                if (MediaTypeHelper.IsOffboardMedia(agent.MediaServer.NodeType) && agent.LoggedIn)
                {
                    return true;
                }

                VoiceExtn voiceExt = agent.AssocExtn as VoiceExtn;
                // The extension is used only when it is a VoiceExtn that points back to this
                // agent. An extension now associated with another agent is ignored.
                if (voiceExt != null && voiceExt.AssocAgent == agent)
                {
                    //For voiceAgents, BaseClass inservice is based soley upon associated extension's inservice state. However,
                    //this can cause problems when HotDesking. Therefore, for VoiceAgents, extra logic is needed to check
                    //InService changes in AgentNowData class rather than an Association change

                    ExtnNow extData = null;
                    Extn voiceExtn = agent.AssocExtn;
                    if (voiceExtn != null)
                    {
                        extData = voiceExtn.ExtensionNow;
                    }

                    // When the extension has no ExtensionNow data, the base result is used.
                    if (extData == null) return base.InService;
                    return extData.InService;
                }
                // This is reached when there is no VoiceExtn associated back to this agent. Such
                // an agent counts as in service.
                return true;
            }
        }

        public Agent MyAgent { get; protected set; }

        #endregion

        #region Constructors/Destructors

        /// <summary>
        /// MyAgent keeps the typed agent for the overrides below. A null device skips the inbox
        /// subscription, so inbox changes never set Dirty.
        /// </summary>
        public AgentNowData(Agent device) : base(device, Interfaces.DataTypes.AgentNow)
        {
            MyAgent = device;

            if (MyAgent != null)
            {
                MyAgent.Inbox.OnInboxChanged += Inbox_OnInboxChanged;
            }
        }

        #endregion

        /// <summary>
        /// Runs in this order: base recovery, then MKB from the reason code, then MKB from
        /// MakeBusyCode, then DND. Each step sets the agent and its associated extension in the
        /// same way.
        /// </summary>
        public void RecoverState(AgentStateData data)
        {
            base.RecoverState(data);

            if (Device is Agent)
            {
                var agent = Device as Agent;
                AgentStateData voiceData = data;

                if (voiceData !=null && voiceData.ReasonCodeIsMkb)
                {
                    agent.IsMKB = voiceData.ReasonCodeIsMkb;
                    // The `as` cast gives null when the reason-code key resolves to a device that
                    // is not an MKBCode.
                    MKBCode mkbCode = Device.DeviceManager.GetDeviceByPkey(voiceData.ReasonCodeIfMakeBusyOrDnd) as MKBCode;
                    agent.MKBCode = mkbCode;
                    if (agent.AssocExtn != null)
                    {
                        agent.AssocExtn.IsMKB = voiceData.ReasonCodeIsMkb;
                        agent.AssocExtn.MKBCode = mkbCode;
                    }
                    RefreshMkbCode();
                }

                // This is a second source for make-busy. It applies only when the first block did
                // not already set MKB. Guid.Empty means no code.
                if (voiceData != null && !agent.IsMKB && voiceData.MakeBusyCode != Guid.Empty)
                {
                    MKBCode mkbCode = Device.DeviceManager.GetDeviceByPkey(voiceData.MakeBusyCode) as MKBCode;
                    agent.MKBCode = mkbCode;
                    agent.IsMKB = true;
                    if (agent.AssocExtn != null)
                    {
                        agent.AssocExtn.IsMKB = true;
                        agent.AssocExtn.MKBCode = mkbCode;
                    }
                    RefreshMkbCode();
                }

                if (voiceData != null && voiceData.ReasonCodeIfMakeBusyOrDnd != Guid.Empty)
                {
                    // The same reason-code key is tried as a DNDCode. DND is set only when the key
                    // resolves to that type.
                    DNDCode dndCode = Device.DeviceManager.GetDeviceByPkey(voiceData.ReasonCodeIfMakeBusyOrDnd) as DNDCode;
                    if (dndCode != null)
                    {
                        agent.DNDCode = dndCode;
                        agent.IsDND = true;
                        if (agent.AssocExtn != null)
                        {
                            agent.AssocExtn.IsDND = true;
                            agent.AssocExtn.DNDCode = dndCode;
                        }
                        RefreshDNDCode();
                    }
                }
            }
            // The work timer count is restored whatever type the device is.
            WorkTimerCount = data.WorkTimerCount;
        }

        /// <summary>
        /// NOT for general Use - Custom Call Asn Only
        /// </summary>
        public void IncrementWorkTimerCount()
        {
            WorkTimerCount++;
            Dirty = true;
        }

        /// <summary>
        /// NOT for general Use - Custom Call Asn Only
        /// </summary>
        public void DecrementWorkTimerCount()
        {
            // The count never goes below zero. Decrementing at zero leaves it at 0 but still sets
            // Dirty.
            if (WorkTimerCount > 0)
            {
                WorkTimerCount--;
            }
            Dirty = true;
        }

        public void ClearWorkTimerCount()
        {
            // Resets the count to zero in one step instead of decrementing repeatedly.
            WorkTimerCount = 0;
            Dirty = true;
        }

        #region Virtual

        /// <summary>
        /// Builds "key=value" pairs joined by ";". For example, supervisors A→1 and B→2 give
        /// "A=1;B=2", and no supervisors give an empty string.
        /// </summary>
        public override string SilentMonitorSupervisors
        {
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (string supervisorKey in MyAgent.SilentMonitorSupervisors.Keys)
                {
                    // Append seperator to a non-empty string
                    if (!String.IsNullOrEmpty(sb.ToString()))
                    {
                        sb.Append(";");
                    }
                    // Uses the value's ToString, so the format of the value comes from its type.
                    sb.Append(supervisorKey + "=" + MyAgent.SilentMonitorSupervisors[supervisorKey].ToString());
                }
                return sb.ToString();
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Any inbox change may alter the oldest ACD, hold or ringing item, so the data is marked
        /// Dirty.
        /// </summary>
        protected void Inbox_OnInboxChanged(object sender, EventArgs e)
        {
            Dirty = true;
        }

        #endregion

        #region Protected / Helper Methods

        /// <summary>
        /// Only a VoiceAgent supplies an extension. All other agent types return null.
        /// </summary>
        protected override Extn GetDeviceAsExtn()
        {
            Extn retval = null;
            if (Device is VoiceAgent)
            {
                retval = (Device as VoiceAgent).AssocExtn;
            }
            return retval;
        }

        protected override ConvMetadata GetCurrentLinkedCall()
        {
            // Delegates to MyAgent.
            return MyAgent.GetCurrentLinkedCall();
        }

        protected override Queue GetCurrentQueue()
        {
            Queue retVal = null;
            var convMetadata = GetCurrentLinkedCall();
            if (convMetadata != null)
            {
                // The queue comes from the current linked call for this agent. With no linked call
                // the result is null.
                retVal = convMetadata.GetQueueForDevice(MyAgent);
            }
            return retVal;
        }

        protected override int GetShortCallThreshold()
        {
            // The threshold is the associated queue's ShortACDTalk. It is 0 when there is no agent
            // or no queue.
            int retVal = 0;
            if (MyAgent != null && MyAgent.AssocQueue != null)
            {
                retVal = MyAgent.AssocQueue.ShortACDTalk;
            }
            return retVal;
        }

        protected override DateTime GetLastACDIdleTime(DateTime time)
        {
            Agent agent = Device as Agent;
            if (agent == null)
            {
                // A non-agent device gets the given time back unchanged.
                return time;
            }
            return agent.GetLastACDIdleTime(time);
        }

        #endregion
    }

}
