/*
 * Mirrors state changes of each employee's voice agent onto the same employee's chat, email,
 * open-media and SMS agents. LoadVoiceAgents indexes the voice agents held by the device manager,
 * stores a VoiceAgentState snapshot of each, can attach event handlers, and drops agents the
 * device manager no longer returns. When a state-change or call-control event arrives,
 * getUpdateAgentStateChange compares the agent with its snapshot, picks at most one action and
 * refreshes the snapshot. evaluatePerformActionOnMCCAgent then sends a DeviceCtrlMsg for each
 * logged-in MCC agent. Logouts also send presence-by-default messages to the collector, and a work
 * timer that ends early cancels the MCC agents' work timers.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.EventArguments;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;
using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;
using MCCAgent = jaltaRen.BAL.DataAnalysis.Statistics.Mcc.MCCAgent;
using System.Data;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;

namespace jaltaRen.Services.EnterpriseServer
{
    /// <summary>
    /// Snapshot of the voice agent fields that getUpdateAgentStateChange compares against. Reason
    /// codes are kept as ID strings, or null when the agent has no such reason.
    /// </summary>
    public struct VoiceAgentState
    {
        public bool LoggedIn;

        public bool IsMKB;

        public bool IsWorkTimer;

        public bool IsDND;

        public string MKBCode;

        public string DNDCode;

        /// <summary>
        /// Reads the MKB and DND codes from the AgentNow reason objects. The DND comparison in
        /// getUpdateAgentStateChange reads the same source, so both sides use the same kind of ID.
        /// </summary>
        public VoiceAgentState(VoiceAgent agent)
        {
            LoggedIn = agent.LoggedIn;
            IsMKB = agent.IsMKB;
            IsWorkTimer = agent.IsWorkTimer;
            IsDND = agent.IsDND;
            MKBCode = agent.AgentNow.IfMakeBusyThisIsTheReason != null ? agent.AgentNow.IfMakeBusyThisIsTheReason.ID : null;
            DNDCode = agent.AgentNow.IfDNDThisIsTheReason != null ? agent.AgentNow.IfDNDThisIsTheReason.ID : null;
        }
    }

    public class EmployeeVoiceStateSynchronizer
    {
        private EnterpriseRTMsgMgr mRThandler;
        private StatisticMgr mDeviceManager;
        private EnterpriseServer mEnterpriseServer;
        /// <summary>
        /// Voice agents indexed by PKey. Its keys decide which agents LoadVoiceAgents treats as new
        /// and which it checks for removal.
        /// </summary>
        private Dictionary<Guid, VoiceAgent> mVoiceAgentsIndex;
        /// <summary>
        /// Last observed snapshot per agent. It is overwritten after each comparison, so every
        /// event is judged against the previous event rather than against the first load.
        /// </summary>
        private Dictionary<Guid, VoiceAgentState> mVoiceAgentStatesIndex;

        public EmployeeVoiceStateSynchronizer(EnterpriseRTMsgMgr RThandler, EnterpriseServer enterpriseServer)
        {
            mRThandler = RThandler;
            mEnterpriseServer = enterpriseServer;
            // The device manager decides which agents exist. LoadVoiceAgents adds and removes
            // agents to match it.
            mDeviceManager = enterpriseServer.BALStateMachine.DeviceMgrAccessors;

            mVoiceAgentsIndex = new Dictionary<Guid, VoiceAgent>();
            mVoiceAgentStatesIndex = new Dictionary<Guid, VoiceAgentState>();
        }

        #region Public Methods.
        /// <summary>
        /// Can be called repeatedly. Agents already indexed keep their snapshot and get no new
        /// handlers, so reloading does not attach handlers twice. Only agents first seen in a call
        /// made with listenOnAgentState true are subscribed.
        /// </summary>
        public void LoadVoiceAgents(bool listenOnAgentState)
        {
            try
            {
                // The keys are copied before the loop for two reasons. The removal pass then
                // checks only agents indexed before this call, and the dictionaries can be changed
                // while the copy is iterated.
                var existingVoiceAgentsPkeys = new List<Guid>(mVoiceAgentsIndex.Keys);

                foreach (var key in mDeviceManager.Agents)
                {
                    // Assume that you received an employee removed message off a remote server, the DeviceManager would remove this agent.
                    // To test out password reset, if you reset the password, only LoggedIn property on the agent object has been changed.
                    // Everything looks the same but we have to handle this particular scenario so that employee listener updates the state
                    // of this agent throughout the system.

                    if (key.Value is VoiceAgent)
                    {
                        var agent = key.Value as VoiceAgent;
                        if (mVoiceAgentsIndex.ContainsKey(agent.PKey) == false)
                        {
                            mVoiceAgentsIndex.Add(agent.PKey, agent);
                            var state = new VoiceAgentState(agent);

                            // A stale snapshot left for this PKey is kept rather than replaced, so
                            // the first event is compared with that older state.
                            if (mVoiceAgentStatesIndex.ContainsKey(agent.PKey) == false)
                            {
                                mVoiceAgentStatesIndex.Add(key.Value.PKey, state);
                            }

                            if (listenOnAgentState)
                            {
                                subscribeToAgentStateEvents(agent);
                            }
                        }
                    }
                }

                // Remove deleted employees!
                foreach (var key in existingVoiceAgentsPkeys)
                {
                    // Agents no longer known to the device manager are dropped from both indexes.
                    // Their event handlers are detached.
                    if (mDeviceManager.GetAgentByPkey(key) == null)
                    {
                        // The handlers are detached with new delegates for the same instance
                        // methods, which match those added in subscribeToAgentStateEvents.
                        // Removing a handler that was never attached has no effect.
                        if (mVoiceAgentsIndex.ContainsKey(key))
                        {
                            var removedAgent = mVoiceAgentsIndex[key];
                            removedAgent.OnAgentStateChanged -= new AgentStateChanged(voiceAgent_OnAgentStateChanged);
                            removedAgent.OnAgentMitaiEvent -= new AgentMitaiEvent(agent_OnAgentMitaiEvent);
                            removedAgent.AgentNow.OnWorktimerStateEnding -= new WorktimerStateEnding(voiceAgentNow_OnWorktimerStateEnding);
                            mVoiceAgentsIndex.Remove(key);
                        }

                        // The snapshot is removed even if the agent entry is already gone, so no
                        // orphan state remains for this PKey.
                        if (mVoiceAgentStatesIndex.ContainsKey(key))
                            mVoiceAgentStatesIndex.Remove(key);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. A failure partway through leaves the
                // indexes partly updated until the next call.
                Logger.Log(Level.Exception,"EmployeeVoiceStateSynchronizer::LoadVoiceAgents - {0}, listenOnAgentState[{1}]",ex.Message, listenOnAgentState);
            }
        }

        /// <summary>
        /// Attaches handlers to every indexed agent, whether or not they are already subscribed.
        /// Calling it after a load made with listenOnAgentState true attaches a second set of
        /// handlers to those agents.
        /// </summary>
        public void SubscribeToAgentStateEvents()
        {
            foreach (var voiceAgent in mVoiceAgentsIndex.Values)
            {
                subscribeToAgentStateEvents(voiceAgent);
            }
        }
        #endregion

        #region Events
        private void subscribeToAgentStateEvents(VoiceAgent agent)
        {
            agent.OnAgentStateChanged += new AgentStateChanged(voiceAgent_OnAgentStateChanged);
            agent.OnAgentMitaiEvent += new AgentMitaiEvent(agent_OnAgentMitaiEvent);
            agent.AgentNow.OnWorktimerStateEnding += new WorktimerStateEnding(voiceAgentNow_OnWorktimerStateEnding);
        }

        /// <summary>
        /// Events for agents that are not voice agents are logged and dropped. Voice agents without
        /// an employee are ignored, because there are no MCC agents to update.
        /// </summary>
        private void voiceAgent_OnAgentStateChanged(object sender, AgentStateChangedEventArgs e)
        {
            var voiceAgent = e.Agent as VoiceAgent;
            var employee = e.Agent.Employee;

            if (voiceAgent == null)
            {
                Logger.Log(Level.Exception, "EmployeeVoiceStateSynchronizer::voiceAgent_OnAgentStateChanged - Agent[{0}] is not a Voice Agent", e.Agent.ID);
                return;
            }

            if (employee == null)
                return;

            handleAgentStateChanged(voiceAgent, employee);
        }

        /// <summary>
        /// A call-control event on the phone can change the agent's login, MKB or DND without a
        /// state change of its own, so it is evaluated against the last snapshot the same way.
        /// </summary>
        private void agent_OnAgentMitaiEvent(object sender, jaltaRen.BAL.DataAnalysis.Statistics.EventArguments.AgentMitaiEventArgs e)
        {
            var voiceAgent = e.VoiceAgent;
            if (voiceAgent == null || voiceAgent.Employee == null)
                return;

            handleAgentStateChanged(voiceAgent, voiceAgent.Employee);
        }

        /// <summary>
        /// Turns one detected change into control messages for every logged-in MCC agent of the
        /// employee, then restores default presence on logout. Errors are logged and not rethrown,
        /// so one bad event does not stop later ones.
        /// </summary>
        private void handleAgentStateChanged(VoiceAgent voiceAgent, Employee employee)
        {
            try
            {
                var updateActionType = getUpdateAgentStateChange(voiceAgent);

                if (updateActionType != DeviceCtrlActionType.NONE)
                {
                    string code = string.Empty;
                    // The code is set only when the agent is actually in MKB or DND. For example,
                    // AgentSetMKB with no MKB code gives "0", ExtnSetDND with no DND reason gives
                    // "1", and otherwise the reason's PKey string is used. Every other action
                    // sends an empty code.
                    if (updateActionType == DeviceCtrlActionType.AgentSetMKB && voiceAgent.IsMKB )
                        code = voiceAgent.MKBCode == null ? "0" : voiceAgent.MKBCode.PKey.ToString();
                    else if(updateActionType == DeviceCtrlActionType.ExtnSetDND && voiceAgent.IsDND )
                        code = voiceAgent.AgentNow.IfDNDThisIsTheReason == null ? "1" : voiceAgent.AgentNow.IfDNDThisIsTheReason.PKey.ToString();

                    var mccAgents = getMCCAgents(employee);
                    foreach (var mccAgent in mccAgents)
                    {
                        if (mccAgent.LoggedIn && mccAgent is MCCAgent )
                        {
                            evaluatePerformActionOnMCCAgent(updateActionType, code, voiceAgent, mccAgent as MCCAgent);
                        }
                    }
                } 

                // Also runs when the agent is logged out and no action was found. That includes a
                // logout outside a call, which getUpdateAgentStateChange reports as NONE, and any
                // later event while the agent stays logged out.
                if ((!voiceAgent.LoggedIn && updateActionType == DeviceCtrlActionType.NONE) || updateActionType == DeviceCtrlActionType.AgentLogout)
                {
                    // the update action is necessary if the Presence should be restored to its default value
                    UpdatePresenceByDefault(voiceAgent);
                }
            }
            catch(Exception e)
            {
                Logger.Log(Level.Exception,"EmployeeVoiceStateSynchronizer::handleAgentStateChanged - {0}, voiceAgent[{1}]", e.Message, voiceAgent.ID);
            }
        }

        /// <summary>
        /// groups is a comma-separated list of dialable group numbers. An empty or null list sends
        /// nothing.
        /// </summary>
        private void SendUpdatePresenceByDefaultMessage(VoiceAgent voiceAgent, DeviceCtrlActionType action, string groups)
        {
            // do not send a message if there was no forced presence to update the "enabled" flag
            if (groups == null || groups.Length == 0)
                return;

            try
            {
                // The media server ID must parse as an integer. If it does not, int.Parse throws
                // and the error is logged here.
                var serverID = int.Parse(voiceAgent.MediaServer.ID);
                var sExtn = voiceAgent.AssocExtn != null ? voiceAgent.AssocExtn.ID : string.Empty;

                // The action enum is cast to short and sent to that server's collector together
                // with the agent ID, its extension (or empty) and the group list.
                mEnterpriseServer.CollectorServer.SendToCollector(serverID,
                    Interfaces.CollectorServerMsg.CreateDeviceControlMsg(0, mEnterpriseServer.ServerIPAddress, string.Empty, 0, serverID,
                    voiceAgent.ID, sExtn, "0", groups, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, (short)action));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Exception, "EmployeeVoiceStateSynchronizer::SendUpdatePresenceByDefaultMessage - {0}, voiceAgent[{1}]", ex.Message, voiceAgent.ID);
            }
        }

        /// <summary>
        /// Looks up the agent's membership row for each of its groups and sorts the groups by that
        /// row's Presence value: 1 goes to the enable list and 0 to the disable list. Other values
        /// and groups with no row are ignored. This sends at most two messages, one per non-empty
        /// list.
        /// </summary>
        private void UpdatePresenceByDefault(VoiceAgent voiceAgent)
        {
            var presenceGroups = new List<string>();
            var presenceDefaultExceptionGroups = new List<string>();

            foreach (var agentGroupKey in voiceAgent.AgentGrps)
            {
                // The filter compares quoted PKey literals with the FKAgent and FKAgentGroup
                // columns. Only the first matching row is used.
                var agentsGroupMembers = Global.YoursiteDS.tblConfig_AgentGroupMembers.Select(string.Format("'{0}' = FKAgent AND '{1}' = FKAgentGroup", voiceAgent.PKey, agentGroupKey.Value.PKey));
                if (agentsGroupMembers.Length > 0)
                {
                    var agentsGroupMember = agentsGroupMembers[0] as DSYourSite.tblConfig_AgentGroupMembersRow;
                    if (agentsGroupMember != null)
                    {
                        if (agentsGroupMember.Presence == 1)
                            presenceGroups.Add(agentGroupKey.Value.Dialable);
                        else if (agentsGroupMember.Presence == 0)
                            presenceDefaultExceptionGroups.Add(agentGroupKey.Value.Dialable);
                    }
                }
            }

            if (presenceGroups.Count > 0)
            {
                string groups = string.Join(",", presenceGroups.ToArray());
                SendUpdatePresenceByDefaultMessage(voiceAgent, DeviceCtrlActionType.PRESENCEDEFAULTENABLE, groups);
            }

            if (presenceDefaultExceptionGroups.Count > 0)
            {
                string groups = string.Join(",", presenceDefaultExceptionGroups.ToArray());
                SendUpdatePresenceByDefaultMessage(voiceAgent, DeviceCtrlActionType.PRESENCEDEFAULTDISABLE, groups);
            }            
        }

        private void voiceAgentNow_OnWorktimerStateEnding(object sender, DeviceNowData.WorktimerStateEndingArgs args)
        {
            // If the sender is not a VoiceAgent it becomes null. handleWorkTimerStateEnding then
            // throws while reading Employee, and that exception is caught and logged there.
            handleWorkTimerStateEnding(sender as VoiceAgent, args.Duration);
        }

        private void handleWorkTimerStateEnding(VoiceAgent voiceAgent, int duration)
        {
            try
            {
                var employee = voiceAgent.Employee;
                if (userCancelledWorkTimer(voiceAgent, duration))
                {
                    var mccAgents = getMCCAgents(employee);
                    foreach (var mccAgent in mccAgents)
                    {
                        if (mccAgent.LoggedIn && mccAgent is MCCAgent )
                        {
                            evaluatePerformActionOnMCCAgent(DeviceCtrlActionType.CancelWorkTimer, string.Empty, voiceAgent, mccAgent as MCCAgent);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Exception, "EmployeeVoiceStateSynchronizer::handleWorkTimerStateEnding - {0}, voiceAgent[{1}], duration[{2}]", e.ToString(), voiceAgent != null ? voiceAgent.ID : null, duration);
            }
        }

        /// <summary>
        /// Treats a timer that ended before its configured length as cancelled by the user. The
        /// limit is the smaller of the queue wrap-up time and the agent work timer, and zero or
        /// disabled counts as unlimited. Example: duration 30, wrap-up enabled at 60s and work
        /// timer zero gives a limit of 60s, so 30s &lt; 60s returns true. With no queue it always
        /// returns true.
        /// </summary>
        private bool userCancelledWorkTimer(VoiceAgent voiceAgent, int duration)
        {
            TimeSpan elapsedTime = TimeSpan.FromSeconds(duration);
            var queue = voiceAgent.AssocQueue;
            if (queue == null)
                return true;

            TimeSpan wrapupTime = queue.IsWrapUpTimeEnabled ? queue.WrapUpDuration : TimeSpan.MaxValue;
            TimeSpan wTimer = wrapupTime == TimeSpan.Zero ? TimeSpan.MaxValue : wrapupTime;
            TimeSpan oTimer = voiceAgent.WorkTimerDuration == TimeSpan.Zero ? TimeSpan.MaxValue : voiceAgent.WorkTimerDuration;
            // If both values are unlimited the limit is TimeSpan.MaxValue, so any finite elapsed
            // time counts as cancelled.
            TimeSpan timer = wTimer < oTimer ? wTimer : oTimer;

            return elapsedTime < timer;
        }
        #endregion

        #region Utility Methods
        /// <summary>
        /// Collects all non-voice agents of the employee as the base Agent type. Callers keep only
        /// logged-in MCCAgent instances.
        /// </summary>
        private List<Agent> getMCCAgents(Employee employee)
        {
            var mccAgents = new List<Agent>(employee.ChatAgents.Values);
            mccAgents.AddRange(employee.EmailAgents.Values);
            mccAgents.AddRange(employee.OpenMediaAgents.Values);
            mccAgents.AddRange(employee.SMSAgents.Values);

            return mccAgents;
        }

        /// <summary>
        /// Returns the first matching change in a fixed priority: logout, DND on/off, DND reason
        /// change, MKB set, MKB removed, MKB reason change, then a re-send while in a call. The
        /// snapshot is refreshed on every path except when no previous state exists.
        /// </summary>
        private DeviceCtrlActionType getUpdateAgentStateChange(VoiceAgent voiceAgent)
        {
            DeviceCtrlActionType action = DeviceCtrlActionType.NONE;
            if (mVoiceAgentStatesIndex.ContainsKey(voiceAgent.PKey) == false)
            {
                Logger.Log(Level.Exception, "EmployeeVoiceStateSynchronizer::getAgentStateChangeAction - Unable to find previous state for Agent[{0}]", voiceAgent.ID);
                return action;
            }

            var state = mVoiceAgentStatesIndex[voiceAgent.PKey];

            // A logout counts only if the agent was in a call just before. Otherwise the snapshot
            // is refreshed and NONE is returned, which makes handleAgentStateChanged restore
            // default presence.
            if ( voiceAgent.LoggedIn == false && state.LoggedIn )
            {
                if (IsAgentInCall(voiceAgent.PreviousOveridingState))
                {
                    action = DeviceCtrlActionType.AgentLogout;
                }
                else
                {
                    mVoiceAgentStatesIndex[voiceAgent.PKey] = new VoiceAgentState(voiceAgent);
                    return action;
                }
            }
            else if (voiceAgent.IsDND != state.IsDND)
            {
                action = voiceAgent.IsDND ? DeviceCtrlActionType.ExtnSetDND : DeviceCtrlActionType.ExtnRemDND;
            }
            else if (voiceAgent.AgentNow.IfDNDThisIsTheReason != null && voiceAgent.AgentNow.IfDNDThisIsTheReason.ID != state.DNDCode)
            {
                action = DeviceCtrlActionType.ExtnSetDND;
            }
            else if (state.IsMKB == false && voiceAgent.IsMKB && voiceAgent.MKBCode != null && voiceAgent.MKBCode.IsOverloadedCode == false)
            {
                action = DeviceCtrlActionType.AgentSetMKB;
            }
            else if (state.IsMKB && voiceAgent.IsMKB == false)
            {
                action = DeviceCtrlActionType.AgentRemMKB;
            }
            else if (voiceAgent.AgentNow.IfMakeBusyThisIsTheReason != null && 
                !voiceAgent.MKBCode.IsOverloadedCode &&
                !voiceAgent.MKBCode.IsSystemMKBCode &&
                !voiceAgent.MKBCode.IsReseizeTimerCode &&
                voiceAgent.MKBCode.ID != state.MKBCode)
            {
                action = DeviceCtrlActionType.AgentSetMKB;
            }
            else if ( state.IsMKB && voiceAgent.IsMKB && IsAgentInCall(voiceAgent.PreviousOveridingState) )
            {
                action = DeviceCtrlActionType.AgentSetMKB;
            }
            else if ( state.IsDND && voiceAgent.IsDND && IsAgentInCall(voiceAgent.PreviousOveridingState) )
            {
                action = DeviceCtrlActionType.ExtnSetDND;
            }

            // Refreshing here means the next event compares against the state just seen.
            mVoiceAgentStatesIndex[voiceAgent.PKey] = new VoiceAgentState(voiceAgent);

            return action;
        }

        /// <summary>
        /// The listed AP_ states count as being in a call. Every other state returns false.
        /// </summary>
        private bool IsAgentInCall(AgentStates state)
        {
            bool result = false;
            switch (state)
            {
                case AgentStates.AP_IncomingCall:
                case AgentStates.AP_TwoPartyCall:
                case AgentStates.AP_CallHeld:
                case AgentStates.AP_InSuperviseCall:
                case AgentStates.AP_OutgoingCall:
                case AgentStates.AP_ConferenceCall:
                    result = true;
                    break;
                default:
                    result = false;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Builds at most one DeviceCtrlMsg for this MCC agent and sends it through the RT handler.
        /// Remove actions, and CancelWorkTimer, are sent only when the MCC agent is currently in
        /// that state.
        /// </summary>
        private void evaluatePerformActionOnMCCAgent(DeviceCtrlActionType action, string code, VoiceAgent voiceAgent, MCCAgent mccAgent)
        {
            try
            {
                DeviceCtrlMsg controlMsg = null;

                if (!mccAgent.LoggedIn)
                {
                    return;
                }

                if (action == DeviceCtrlActionType.AgentLogout && mccAgent.LoggedIn)
                {
                    controlMsg = new DeviceCtrlMsg(-1, mccAgent.PKey, string.Empty, string.Empty, DeviceCtrlActionType.AgentLogout);
                }
                else if (action == DeviceCtrlActionType.AgentSetMKB)
                {
                    // Skips the message when the MCC agent already has MKB with the same code. The
                    // exception is a server that waits for calls to end while the voice agent was
                    // in a call. Example: code "5" and MCC MKB PKey 5 returns early, unless that
                    // server flag is set and the previous state was AP_TwoPartyCall.
                    if (mccAgent.IsMKB && mccAgent.MKBCode != null && 
                        mccAgent.MKBCode.PKey.ToString() == code && 
                        (mccAgent.MediaServer.DoesMkbDndStartOnlyAfterCallIsOver && IsAgentInCall(voiceAgent.PreviousOveridingState)) == false)
                    {
                        return;
                    }

                    controlMsg = new DeviceCtrlMsg(-1, mccAgent.PKey, string.Empty, code, DeviceCtrlActionType.AgentSetMKB);
                }
                else if (action == DeviceCtrlActionType.AgentRemMKB && mccAgent.IsMKB)
                {
                    // If the MKB removal came from a voice logout, the MCC agent keeps its MKB.
                    if (voiceAgent.RemoveMkbTriggerByVoiceLogout)
                    {
                        Logger.Log(Level.Debug, "EmployeeVoiceStateSynchronizer::evaluatePerformActionOnMCCAgent - voiceAgent[{0}] either logged out or removed MKB from the phone, don't do anything with MCC agent", voiceAgent.ID);
                        return;
                    }
                    controlMsg = new DeviceCtrlMsg(-1, mccAgent.PKey, string.Empty, string.Empty, DeviceCtrlActionType.AgentRemMKB);
                }
                else if (action == DeviceCtrlActionType.ExtnSetDND)
                {
                    // Follows the same duplicate rule as the MKB case above, using the DND code.
                    if (mccAgent.IsDND && mccAgent.DNDCode != null &&
                        mccAgent.DNDCode.PKey.ToString() == code &&
                        (mccAgent.MediaServer.DoesMkbDndStartOnlyAfterCallIsOver && IsAgentInCall(voiceAgent.PreviousOveridingState)) == false)
                    {
                        return;
                    }

                    controlMsg = new DeviceCtrlMsg(-1, mccAgent.PKey, string.Empty, code, DeviceCtrlActionType.ExtnSetDND);
                }
                else if (action == DeviceCtrlActionType.ExtnRemDND && mccAgent.IsDND)
                {
                    // If the DND removal came from a voice logout, the MCC agent keeps its DND.
                    if (voiceAgent.RemoveDndTriggerByVoiceLogout)
                    {
                        Logger.Log(Level.Debug, "EmployeeVoiceStateSynchronizer::evaluatePerformActionOnMCCAgent - voiceAgent[{0}] either logged out or removed DND from the phone, don't do anything with MCC agent", voiceAgent.ID);
                        return;
                    }

                    controlMsg = new DeviceCtrlMsg(-1, mccAgent.PKey, string.Empty, string.Empty, DeviceCtrlActionType.ExtnRemDND);
                }
                else if (action == DeviceCtrlActionType.CancelWorkTimer && mccAgent.IsWorkTimer)
                {
                    controlMsg = new DeviceCtrlMsg(-1, mccAgent.PKey, string.Empty, string.Empty, DeviceCtrlActionType.CancelWorkTimer);
                }
                
                if (controlMsg != null)
                {
                    // The source name is passed as the last argument so the message can be told
                    // apart from other device-control senders.
                    mRThandler.OnDeviceCtrl(controlMsg, 0, string.Empty, "EmployeeVoiceStateSynchronizer");
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Exception, "EmployeeVoiceStateSynchronizer::evaluatePerformActionOnMCCAgent - {0}, action[{1}] code[{2}] voiceAgent[{3}] mccAgentMediaID[{4}]", e.Message, action, code, voiceAgent.ID, mccAgent.MediaServer.ID);
            }
        }
        #endregion 
    }
}
