/*
 * Keeps the mini phone view's controls, menus, tones, ringing and IM presence in step with the
 * call-control connection status, ACD agent login and the state of each telephony line. Event
 * handlers from the call-control client and the device state first re-enter themselves on the UI
 * thread through Invoke. They then call helpers such as updateConnectionState,
 * updateCallStateTone, updateRinging and syncIMState, which read the shared
 * SoftPhoneState.DeviceState and its LineStates. Wrap-up and classification-code flags are written
 * on the entry for the first monitored line. Lookup helpers resolve devices and reporting numbers
 * to PBX nodes through the configuration data tables for silent monitoring, and the fields
 * disableControls, prevMitaiConnStatus and m_softphoneWasDown carry state from one connection
 * update to the next.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.CallControl.Events;
using jaltaRen.Client.CallControl;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Realtime;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
#endregion

namespace jaltaRen.WinForms.SoftPhone
{
    public partial class MiniPhoneView : WindowsFormControlView
    {
        /// <summary>
        /// Walks a menu item and its nested drop-down children depth first, visiting children
        /// before the item itself. Only children of type ToolStripDropDownItem are descended into,
        /// so separators and plain items are skipped. An item is enabled or disabled only when its
        /// Text is in AccountCodes; every other item keeps its current Enabled value.
        /// </summary>
        private void SetAccountCodeMenuValues(ToolStripDropDownItem ListItem, ICollection<string> AccountCodes)
        {

            if (ListItem.DropDownItems.Count > 0) {
                foreach (var childItem in ListItem.DropDownItems.OfType<ToolStripDropDownItem>()) {
                    SetAccountCodeMenuValues(childItem, AccountCodes);
                }
            }

            // Matching is by exact menu text. For example, an item reading "1234" is updated only
            // when "1234" is in AccountCodes.
            if (AccountCodes.Contains(ListItem.Text))
            {
                // SoftPhoneState.DeviceState is dereferenced here without a check, so it must
                // already be set when this runs.
                ListItem.Enabled = SoftPhoneState.DeviceState.Controller.CanSetAccountCode;
            }
        }

        /// <summary>
        /// Applies the agent's queue configuration to the first monitored line. It enables the
        /// cancel-work-timer menus to match workTimerActive and sets IsWrapUpTimeEnabled from the
        /// queue row. It raises IsClassificationCodeRequired while the timer runs on a queue that
        /// mandates codes, and clears that flag when the timer is not active. When DeviceState is
        /// null, all of this is skipped and only the toolbar refresh at the end runs.
        /// </summary>
        private void attemptToEnforceClassificationCode(bool workTimerActive)
        {

            if (SoftPhoneState.DeviceState != null) {
                // The two menu items are UI controls, so from a worker thread they are set through
                // Invoke, which blocks until the UI thread has applied them.
                if (this.InvokeRequired) {
                    this.Invoke((MethodInvoker)(() => {
                        mnuCancelWorkTimer.Enabled = workTimerActive;
                        traymnuCancelWorkTimer.Enabled = workTimerActive;
                    }));
                }
                else {
                    mnuCancelWorkTimer.Enabled = workTimerActive;
                    traymnuCancelWorkTimer.Enabled = workTimerActive;
                }

                // The queue row is found by the agent's current Path. A null row means that path
                // is not a configured queue.
                var queueRow = 
                  SoftPhoneState.GetQueueHelper().Data.tblConfig_Queue.FindByPkey(m_agentState.Path);

                // Wrap-up time is taken from the queue only while the agent is voice idle or in
                // the voice work timer. Every other agent state forces it off.
                if (
                    m_agentState.EventState == (int)eAGENT_STATES.eAGENT_STATE_VOICE_IDLE ||
                    m_agentState.EventState == (int)eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER
                   )
                {
                    // set Software WrapUpTime property
                    if (queueRow != null)
                    {
                        // Line flags are always written on Lines[0], so the monitored device must
                        // expose at least one line whose key exists in LineStates.
                        SoftPhoneState.DeviceState.LineStates[SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key].IsWrapUpTimeEnabled =
                            queueRow.IsWrapUpTimeEnabled;
                        
                        Logger.Log(Level.Debug,
                                   "MiniPhoneView::attemptToEnforceClassificationCode - Queue is configured for software worktimer. Classification codes are usable.");
                    }
                    else
                    {
                        SoftPhoneState.DeviceState.LineStates[SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key].IsWrapUpTimeEnabled =
                            false;

                        Logger.Log(Level.Debug,
                                   "MiniPhoneView::attemptToEnforceClassificationCode - Classification code use disabled.");
                    }
                }
                else
                {
                    SoftPhoneState.DeviceState.LineStates[SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key].IsWrapUpTimeEnabled =
                        false;

                    Logger.Log(Level.Debug,
                               "MiniPhoneView::attemptToEnforceClassificationCode - Classification code use disabled.");
                }

                //--- if the queue enforces classification codes, set the button to enabled
                if (workTimerActive)
                {
                    // With the timer active and no queue row, only an error is logged and the
                    // classification flag is left as it was.
                    if (queueRow != null)
                    {
                        // This branch only ever sets the flag to true. When the queue does not
                        // mandate a code, a value set earlier is left unchanged here.
                        if (queueRow.IsClassificationCodeMandatory)
                        {
                            // Set the accountCode button
                            if (!SoftPhoneState.DeviceState.LineStates[SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key].IsClassificationCodeRequired)
                            {
                                SoftPhoneState.DeviceState.LineStates[SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key].IsClassificationCodeRequired = true;

                                Logger.Log(Level.Debug,
                                           "MiniPhoneView::attemptToEnforceClassificationCode - AccountCode button enabled property is[queueRow.IsClassificationCodeMandatory]: {0}",
                                           queueRow.IsClassificationCodeMandatory);
                            }
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Error,
                                   "MiniPhoneView::attemptToEnforceClassificationCode - Path on which agent resides not found.");
                    }
                }
                else
                {//Scenario: Account code has been set from SupPhoneToolbar button and sometime later conf property is changed 
                    // With the timer inactive, any previously required classification code is
                    // cleared, for example after a code was set from the toolbar and the queue
                    // configuration changed later.
                    if (SoftPhoneState.DeviceState != null) {
                        if (SoftPhoneState.DeviceState.LineStates[SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key].IsClassificationCodeRequired)
                        {
                            SoftPhoneState.DeviceState.LineStates[SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key].IsClassificationCodeRequired = false;
                        }
                    }
                    
                }
            }

            // The phone function toolbar is refreshed on the UI thread whether or not DeviceState
            // was present, so it reflects the flags just written.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(updatePhoneFunctionToolbar));
            }
            else
            {
                updatePhoneFunctionToolbar();
            }
        }

        /// <summary>
        /// When raised off the UI thread, the handler re-invokes itself with the same arguments on
        /// the UI thread, and the return keeps the body from running twice.
        /// </summary>
        private void CallControlClient_ConnectionStatusChanged(object sender, ConnectionStatusEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new EventHandler<ConnectionStatusEventArgs>(
                        CallControlClient_ConnectionStatusChanged),
                    new object[] { sender, e });
                return;
            }

            updateConnectionState(e.ConnectionState);
        }
        
        /// <summary>
        /// Derives the disableControls field from the call-control state and the softphone
        /// connector. It then either closes the dial pad, or restores the login state and feature
        /// buttons and runs the reconnection check. Finally it locks or unlocks the controls that
        /// match the current mode.
        /// </summary>
        private void updateConnectionState(CallControlConnectionState state)
        {
            // agentPKey stays Empty unless the device-state block below copies m_agentPKey. The
            // hotdesking check after reconnection requires a non-empty value.
            Guid agentPKey = Guid.Empty;
            // disableControls is reset on every call. For example, Connected leaves it false,
            // Disconnected and Offline set it true, and any other state falls to default and
            // leaves it false.
            disableControls = false;
            switch (state)
            {
                case CallControlConnectionState.Disconnected:
                    disableControls = true;
                    break;

                case CallControlConnectionState.Connected:
                    disableControls = false;
                    break;

                case CallControlConnectionState.Offline:
                    // Remembering Offline lets the next update that keeps controls enabled detect
                    // the reconnection and run the hotdesking check once.
                    prevMitaiConnStatus = CallControlConnectionState.Offline;
                    disableControls = true;
                    break;
                    
                default:
                    break;
            }

            // In softphone mode, a disconnected softphone connector disables the controls even
            // when call control reports Connected.
            if (SoftPhoneState.IsSoftphone && !SoftPhoneState.SoftphoneConnector.IsConnected)
            {
                disableControls = true;
            }

            // m_softphoneWasDown latches while the connector is down, whatever the mode. For
            // example, down sets it true, the first update after it is back up marks the monitored
            // device dirty and clears it, and later updates do nothing here.
            if (!SoftPhoneState.SoftphoneConnector.IsConnected)
            {
                m_softphoneWasDown = true;
            }
            else if (m_softphoneWasDown)
            {
                if (SoftPhoneState.DeviceState != null)
                {
                    SoftPhoneState.DeviceState.MonitoredDevice.MakeMonitoredDeviceDirty();
                }
                m_softphoneWasDown = false;
            }

            if (disableControls)
            {
                if (this.InvokeRequired)
                {
                    // The dial pad is closed whenever controls are being disabled.
                    this.Invoke((MethodInvoker)(frmDialPad.CloseDialPad));
                }
                else
                {
                    frmDialPad.CloseDialPad();
                }
            }
            else
            {
                if (SoftPhoneState.DeviceState != null)
                {
                    try
                    {
                        agentPKey = m_agentPKey;

                        string acdAgentFirstName = SoftPhoneState.DeviceState.ACDAgent;
                        // An empty ACDAgent means no agent is logged in, and the name is passed on
                        // for display.
                        bool loggedIn = acdAgentFirstName != string.Empty;

                        setLoginState(loggedIn, acdAgentFirstName);

                        // Restore state of DND button
                        var activateFeatureEvent =
                            new ActivateFeatureEvent
                            {
                                FeatureType = ActivateFeatureType.DoNotDisturb,
                                State = SoftPhoneState.DeviceState.IsDND ? FeatureState.On : FeatureState.Off
                            };
                        // A single args instance wraps the event object. Between the four fires,
                        // FeatureType and State are changed on that object, so each fire reports
                        // DND, then MKB, then message waiting, then auto answer.
                        var activateFeatureEventArgs = new ActivateFeatureEventArgs(activateFeatureEvent);

                        SoftPhoneState.DeviceState.FireActivateFeatureEvent(activateFeatureEventArgs);

                        // Restore state of MKB button
                        activateFeatureEvent.FeatureType = ActivateFeatureType.MakeBusy;
                        activateFeatureEvent.State = SoftPhoneState.DeviceState.IsMKB ? FeatureState.On : FeatureState.Off;
                        SoftPhoneState.DeviceState.FireActivateFeatureEvent(activateFeatureEventArgs);

                        // Restore state of MsgWaiting button
                        activateFeatureEvent.FeatureType = ActivateFeatureType.MessageWaitingIndicatorFeature;
                        activateFeatureEvent.State = SoftPhoneState.DeviceState.IsMsgWaiting ? FeatureState.On : FeatureState.Off;
                        SoftPhoneState.DeviceState.FireActivateFeatureEvent(activateFeatureEventArgs);

                        // Restore state of AutoAnswer button
                        activateFeatureEvent.FeatureType = ActivateFeatureType.AutoAnswer;
                        activateFeatureEvent.State = SoftPhoneState.DeviceState.AutoAnswer ? FeatureState.On : FeatureState.Off;
                        SoftPhoneState.DeviceState.FireActivateFeatureEvent(activateFeatureEventArgs);
                    }
                    catch (Exception ex)
                    {
                        // Any failure while restoring login and feature state is logged, and the
                        // method carries on with the reconnection check and the control locking.
                        Logger.Log(Level.Error, "{0}" + Environment.NewLine + "{1}", ex.Message, ex.StackTrace);
                    }
                }

                // This runs only on the first update that keeps controls enabled after an Offline
                // state was recorded.
                if (this.prevMitaiConnStatus == CallControlConnectionState.Offline)
                {
                    try
                    {
                        // The flag is reset before the lookups, so an exception below still
                        // prevents this block from running again.
                        prevMitaiConnStatus = CallControlConnectionState.Connected;
                        Logger.Log(Level.Info, "Mitai has re-established its connection to the Mitai Proxy Server.");
                        // Check if login status has changed and reset the device monitor if the hotdesked agent is no longer logged in.
                        if (SoftPhoneState.DeviceState != null && agentPKey != Guid.Empty && SoftPhoneState.DeviceState.ACDAgent == string.Empty)
                        {
                            // The monitor is reset to the selected extension only when several
                            // conditions all hold. An agent key was captured, no ACD agent is
                            // logged in now, the agent row exists, and its node is a hotdesking
                            // node.
                            var agentDataRow = SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Agent.FindByPkey(agentPKey);
                            if (agentDataRow != null && isAgentHotDesking(agentDataRow.FKNode))
                            {
                                Logger.Log(Level.Info, "Hotdesking ACD Agent is no longer logged in, resetting the phone monitor on base extension.");
                                SoftPhoneController.ResetMonitor(SoftPhoneState.SelectedExtension, false);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                    }
                }
            }

            // In non-softphone mode the whole line view and function strip are locked. In
            // softphone mode only the button panel and the action button are disabled.
            if (!SoftPhoneState.IsSoftphone)
            {
                string status = (disableControls ? "Locking SofpthoneToolbar - Mitai Link is down." : "UnLocking SofpthoneToolbar - Mitai Link is up.");
                Logger.Log(Level.Info, "MiniPhoneView::updateConnectionState {0}", status);
                
                if (this.InvokeRequired)
                {
                   this.Invoke((MethodInvoker)(()=> {
                       phoneLinesView1.Enabled = !disableControls;
                       phoneFunctionsStrip.Enabled = !disableControls;
                   }));
                   // The Invoke already applied the enabled states, so returning avoids setting
                   // them a second time off the UI thread.
                   return;
                }

                phoneLinesView1.Enabled = !disableControls;
                phoneFunctionsStrip.Enabled = !disableControls;
            }
            else
            {
                string status = (disableControls ? "Disabling action button - Mitai Link is down." : "Enabling action button - Mitai Link is up.");
                Logger.Log(Level.Info, "MiniPhoneView::updateConnectionState {0}", status);
                
                if (this.InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() =>
                        {
                            phoneLinesView1.ButtonPanel.Enabled = !disableControls;                            
                            setBtnActionState(!disableControls);
                        }));
                    return;
                }

                phoneLinesView1.ButtonPanel.Enabled = !disableControls;
                setBtnActionState(!disableControls);
            }
        }

        /// <summary>
        /// When the work timer expires, the cancel menus are disabled, unless the agent is still in
        /// the work-timer state; updateCanCancelWorkTimer overrides that case.
        /// </summary>
        private void DeviceState_WorkTimerExpired(object sender, CallEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new EventHandler<CallEventArgs>(
                        DeviceState_WorkTimerExpired),
                    new object[] { sender, e });
                return;
            }

            updateCanCancelWorkTimer(false);
        }

        private void DeviceState_WorkTimerActivated(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new EventHandler(
                        DeviceState_WorkTimerActivated),
                    new object[] { sender, e });
                return;
            }

            updateCanCancelWorkTimer(true);
        }

        /// <summary>
        /// Sets both cancel menus to canCancel, then forces them on whenever the agent's EventState
        /// is voice work timer. For example, canCancel false with EventState VOICE_WORK_TIMER ends
        /// with both menus enabled.
        /// </summary>
        private void updateCanCancelWorkTimer(bool canCancel)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)(() =>
                    {
                        mnuCancelWorkTimer.Enabled = canCancel;
                        traymnuCancelWorkTimer.Enabled = canCancel;
                    }));
            }
            else
            {
                mnuCancelWorkTimer.Enabled = canCancel;
                traymnuCancelWorkTimer.Enabled = canCancel;
            }

            if (this.m_agentState.EventState == (int)eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER)
            {
                mnuCancelWorkTimer.Enabled = true;
                traymnuCancelWorkTimer.Enabled = true;
            }
        }

        private void Device_ACDAgentStateChanged(object sender, ACDAgentEventArgs e)
        {
            // Events for other feature types are dropped before marshalling, so they never cost an
            // Invoke.
            if (e.FeatureType != AgentFeatureType.ACDAgentFeature)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(
                    new EventHandler<ACDAgentEventArgs>(
                        Device_ACDAgentStateChanged),
                    new object[] { sender, e });
                return;
            }

            // The login display is updated only when no resilient agent is set (ResilientAgent is
            // Guid.Empty). The MKB menu is reloaded only on login.
            if (this.SoftPhoneState != null && this.SoftPhoneState.ResilientAgent == Guid.Empty)
            {
                setLoginState(e.AgentLoggedIn, e.ACDAgent);

                if (e.AgentLoggedIn) {
                    reloadMKBMenu();
                }
            }
        }

        /// <summary>
        /// Passing true rebuilds the ACD login menu, and passing false clears it.
        /// </summary>
        private void enableAgentLoginLoginMenu(bool isEnabled)
        {
            if (!isEnabled)
            {
                clearACDLoginMenu();
            }
            else
            { 
                reloadACDLoginMenu();
            }

        }

        private void Device_LineStateChanged(object sender, DeviceState.LineEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new EventHandler<DeviceState.LineEventArgs>(
                        Device_LineStateChanged),
                    new object[] { sender, e });
                return;
            }

            // Handling needs both a device state and an entry for the changed line. Otherwise the
            // else branch logs which of the two was missing.
            if ((SoftPhoneState != null) && (SoftPhoneState.DeviceState != null) &&
                SoftPhoneState.DeviceState.LineStates.ContainsKey(e.Line))
            {
                LineState lineState;

                // The state-in-time timer is always stopped while an ACD agent is logged in.
                // Otherwise it runs only while the changed line is Talking.
                if (!SoftPhoneState.DeviceState.ACDAgent.IsNullOrEmpty())
                {
                    StateInTimeUpdateTimer.Stop();
                }
                else if (SoftPhoneState.DeviceState.LineStates[e.Line].State == StateOfLine.Talking)
                {
                    StateInTimeUpdateTimer.Start();
                }
                else
                {
                    StateInTimeUpdateTimer.Stop();
                }

                // Until the agent monitor has been added, each line change derives the login from
                // the device's ACDAgent. Nothing is done here when no agent is logged in.
                if (!m_bAgentMonitorAdded)
                {
                    string loginName = SoftPhoneState.DeviceState.ACDAgent;
                    bool loggedIn = (loginName != string.Empty);
                    if (loggedIn)
                    {
                        Logger.Log(Level.Debug, "MiniPhoneView::Device_LineStateChanged - setLoginState & reloadMKBMenu.");
                        
                        setLoginState(true, loginName);
                        reloadMKBMenu();
                    }
                }

                lineState = SoftPhoneState.DeviceState.LineStates[e.Line];

                updateCallStateTone(e);

                // The ACD login menu is cleared while the changed line has an active or pending
                // call (talking, calling or ringing) and rebuilt otherwise.
                if(lineState.State == StateOfLine.Talking || lineState.State == StateOfLine.Calling || lineState.State == StateOfLine.Ringing)
                {
                    enableAgentLoginLoginMenu(false);
                }
                else
                {
                    enableAgentLoginLoginMenu(true);
                }

                Logger.Log(Level.Debug, "MiniPhoneView::Device_LineStateChanged - state.State={0}.", lineState.State);
                if (lineState.State == StateOfLine.Talking)
                {
                    // A pending pre-announcement file name, relative to the temp folder, is played
                    // once when the line reaches Talking. Clearing it afterwards stops a replay on
                    // the next Talking event. If playback throws, the file is not cleared.
                    string sWaveFile = lineState.PreAnnounceWaveFile;
                    if (sWaveFile != string.Empty)
                    {
                        try {
                            // Any current playback is stopped first, passing an empty line key,
                            // before the announcement starts on this line.
                            m_audioWppr.StopPlay(string.Empty);
                            m_audioWppr.PlayAudioFile(Path.Combine(Path.GetTempPath(), sWaveFile), e.Line);
                            lineState.ClearPreAnnounceFile();
                        }
                        catch (Exception ex) {
                            Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                        }
                    }
                }
                else if (lineState.State != StateOfLine.Ringing)
                {
                    // Any state other than Talking or Ringing stops playback on this line and
                    // discards the pending announcement. Ringing keeps the announcement for the
                    // later Talking state.
                    m_audioWppr.StopPlay(e.Line);
                    lineState.ClearPreAnnounceFile();
                }

                // Ringing is updated before the UI refresh and the IM sync.
                updateRinging(e.Line);
                updateUI();

                try {
                    // IM sync failures are logged so they don't escape the line-state handler.
                    syncIMState();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                }
            }
            else
            {
                // something wrong, how come the line is not in the device lineState dictionary?
                if ((SoftPhoneState == null) || (SoftPhoneState.DeviceState == null))
                {
                    Logger.Log(Level.Error, "Either SoftPhoneState, or SoftPhoneState.DeviceState is null");
                }
                else
                {
                    Logger.Log(Level.Error, "LineStates does not contain {0}", e.Line);
                }
            }
        }

        /// <summary>
        /// Sync IM state with selected device's telephony state
        /// </summary>
        private void syncIMState()
        {
            // May be called from any thread; it re-invokes itself on the UI thread and returns.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker) (syncIMState));
                return;
            }

            // update IM state based on Telephony state of the phone
            var onACall = false;

            // Precedence runs from on a call, to DND, to make busy with a logged-in agent, to
            // idle. A line that is only Ringing does not count as on a call. For example, one line
            // Ringing plus DND on reports DND.
            if ((SoftPhoneState != null) && (SoftPhoneState.DeviceState != null) &&
                (SoftPhoneState.DeviceState.LineStates != null))
            {
                foreach (var lineState in SoftPhoneState.DeviceState.LineStates.Values)
                {
                    StateOfLine los = lineState.State;

                    switch (los)
                    {
                        case StateOfLine.Talking:
                        case StateOfLine.Holding:
                        case StateOfLine.Held:
                        case StateOfLine.Calling:
                            onACall = true;
                            break;
                    }

                    // Scanning stops at the first line that counts as a call.
                    if (onACall)
                    {
                        break;
                    }
                }
            }

            if (onACall)
            {
                PhoneIMStateSyncProvider.GetInstance().FirePhoneStateChanged(jaltaRen.ApplicationBlockExtensions.UIProcess.PhoneState.OnACall);
                return;
            }

            if ((SoftPhoneState != null) && (SoftPhoneState.DeviceState != null) && SoftPhoneState.DeviceState.IsDND)
            {
                PhoneIMStateSyncProvider.GetInstance().FirePhoneStateChanged(jaltaRen.ApplicationBlockExtensions.UIProcess.PhoneState.DND);
                return;
            }

            // Make busy is reported only while an ACD agent is logged in. MKB without an agent
            // falls through to Idle.
            if ((SoftPhoneState != null) && (SoftPhoneState.DeviceState != null) && SoftPhoneState.DeviceState.IsMKB &&
                (SoftPhoneState.DeviceState.ACDAgent != string.Empty))
            {
                PhoneIMStateSyncProvider.GetInstance().FirePhoneStateChanged(jaltaRen.ApplicationBlockExtensions.UIProcess.PhoneState.MakeBusy);
                return;
            }

            PhoneIMStateSyncProvider.GetInstance().FirePhoneStateChanged(jaltaRen.ApplicationBlockExtensions.UIProcess.PhoneState.Idle);
        }


        private static bool isAllowedToSilentMonitor()
        {
            // Silent monitoring requires all of the following: an identity with license info, a
            // license for interactive device control, and an access check passed on the
            // devicecontrol operation. Any missing piece returns false.
            UserIdentity identity = WinForm_Applications.ClientShell.Configuration.App.GetIdentity();
            if (identity != null && identity.LicenseInfo != null && LicenseUtil.CanUseInteractiveDeviceControl())
            {
                ExtendedPrincipal principal = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal();
                principal.AuthorizationParameters["operation"] = "uuid://OPERATION/devicecontrol";

                RuleParameters rulePassConditions =
                    new RuleParameters(true, true, true, true);

                return (principal.CheckAccess(rulePassConditions));
            }

            return false;
        }

        private Guid getDeviceNodePKey(Guid deviceId)
        {
            // Extensions are checked first and return their node key whatever the node type. Agent
            // keys return their node only when that node is a PBX. Anything else, including
            // missing data, gives Guid.Empty.
            ApplicationData data = SoftPhoneState.GetCccDataAdapter().Data;
            if( data != null)
            {
                ApplicationData.tblConfig_ExtensionRow ceRow = data.tblConfig_Extension.FindByPkey(deviceId);
                if (ceRow != null)
                    return ceRow.FKNode;

                ApplicationData.tblConfig_AgentRow agRow = data.tblConfig_Agent.FindByPkey(deviceId);
                if (agRow != null)
                {
                    ApplicationData.tblEnterpriseConfig_NodeRow agentNodeRow = data.tblEnterpriseConfig_Node.FindByPkey(agRow.FKNode);
                    if( agentNodeRow.NodeType == NodeTypes.PBX)
                        return agRow.FKNode;

                }
            }
            return Guid.Empty;
        }

        private bool IsOnTheSameNodeAsDevice(Guid devicePkey)
        {
            // Returns true only when the device resolves to the same node as SoftPhoneNode. An
            // empty key or a null state gives false.
            if (SoftPhoneState != null && devicePkey != Guid.Empty)
            {
                Guid id = this.getDeviceNodePKey(devicePkey);
                if (id == SoftPhoneState.SoftPhoneNode)
                {
                    return true;
                }
            }
            return false;
        }

        private string getFeatureAccessCodeForSilentMonitoring(Guid deviceId)
        {
            // Returns the node's SilentMonitor feature access code, or an empty string. The string
            // is empty when the device node is unresolved, when the node row is missing, or when
            // its SilentMonitor column is null; the last two cases are logged.
            string str = string.Empty;
            Guid nodePKey = getDeviceNodePKey (deviceId);
            if (nodePKey != Guid.Empty)
            {
                ApplicationData.tblEnterpriseConfig_NodeRow row = SoftPhoneState.GetEnterpriseData().Data.tblEnterpriseConfig_Node.FindByPkey(nodePKey);
                if (row != null)
                {
                    if (!row.IsSilentMonitorNull())
                        str = row.SilentMonitor;
                    else
                    {
                        Logger.Log(Level.Error, "MiniPhoneView::getFeatureAccessCodeForSilentMonitoring - Failed to SilentMonitor - Feature Access Code of PBX: {0} ,nodePKey: {1} not found", row.Name, nodePKey);
                    }
                }
                else
                {
                    Logger.Log(Level.Error, "MiniPhoneView::getFeatureAccessCodeForSilentMonitoring - Failed to SilentMonitor - Could not find nodePKey {0} of the device {1} in tblEnterpriseConfig_Node", nodePKey, deviceId);
                }
            }
            return str;
        }

        private Guid getPKeyOfReportingNumber(string reporting)
        {
            Guid deviceId = Guid.Empty;
            // Single quotes are doubled for the DataTable.Select filter. For example, O'Neil
            // becomes 'O''Neil'. A null reporting value formats as an empty literal, matching only
            // empty reporting numbers.
            string filterValue = reporting == null ? null : reporting.Replace("'", "''");

            var rows =
                SoftPhoneState.GetCccDataAdapter().Data.tblConfig_Extension.Select(
                    string.Format("{0} = '{1}'", SoftPhoneState.GetCccDataAdapter().Data.tblConfig_Extension.ReportingColumn, filterValue));
            // The agent table is searched only when no extension row matches at all. If extensions
            // match but none is on a PBX node, the result is Guid.Empty without trying agents.
            if (!rows.IsNullOrEmpty())
            {
                // find node type, accept only type 16
                // else go ahead to find in the other table
                foreach (DataRow dataRow in rows)
                {
                    // The loop does not stop at a match, so when several rows sit on PBX nodes the
                    // last one wins.
                    var nRow =
                        SoftPhoneState.GetCccDataAdapter().Data.tblEnterpriseConfig_Node.FindByPkey(
                            (Guid)dataRow[SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Extension.FKNodeColumn]);
                    if (nRow != null)
                    {
                        if (nRow.FKNodeType == (int) NodeTypes.PBX)
                        {
                            deviceId =
                                (Guid) dataRow[SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Extension.PkeyColumn];
                        }
                    }
                }
            }
            else
            {
                // try finding in agent table
                rows =
                    SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Agent.Select(
                        string.Format("{0} = '{1}'", SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Agent.ReportingColumn, filterValue));
                if (!rows.IsNullOrEmpty())
                {
                    foreach (DataRow dataRow in rows)
                    {
                        var nRow =
                            SoftPhoneState.GetCccDataAdapter().Data.tblEnterpriseConfig_Node.FindByPkey(
                                (Guid)dataRow[SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Agent.FKNodeColumn]);
                        if (nRow != null)
                        {
                            if (nRow.FKNodeType == (int)NodeTypes.PBX)
                            {
                                deviceId =
                                    (Guid)dataRow[SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Agent.PkeyColumn];
                            }
                        }
                    }
                }
            }
            return deviceId;
        }

        /// <summary>
        /// When the device controller reports an idle extension, it becomes the transfer
        /// destination. An empty result leaves the destination unchanged.
        /// </summary>
        private void receiveCall(object sender, CallItemEventArgs e)
        {
            string str = m_deviceController.GetExtensionInState(StateOfLine.Idle);

            if ( str != string.Empty)
            {
               e.TransferDestination = str;
            }
        }

        private void updateCallStateTone(DeviceState.LineEventArgs e)
        {
            // The changed line must exist in LineStates; the caller checks this before calling.
            var currLeState = SoftPhoneState.DeviceState.LineStates[e.Line];
            StateOfLine lineState = currLeState.State;

            // With auto answer on and the first monitored line ringing, the softphone is told to
            // answer, and the tone is left unchanged.
            if (this.SoftPhoneState.DeviceState.AutoAnswer && 
                this.SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key == e.Line)
            {
                if (lineState == StateOfLine.Ringing)
                {
                    this.SoftPhoneState.SoftphoneConnector.SendAutoAnswerSignal();
                    return;
                }
            }

            // Lines are scanned in dictionary order, and the first line that sets hit decides the
            // tone. When no line matches, eNone is written, which clears any tone.
            CallStateTone callState = CallStateTone.eNone;
            bool hit = false;

            foreach (var state in this.SoftPhoneState.DeviceState.LineStates.Values)
            {
                lineState = state.State;

                switch (lineState)
                {
                    case StateOfLine.Failed:
                        CallFailedCause cause = state.FailedCause;
                        switch (cause)
                        {
                            case CallFailedCause.Busy:
                            case CallFailedCause.DestinationBusy:
                            case CallFailedCause.Forward_No_Answer:
                            case CallFailedCause.Remote_User_Busy:
                            case CallFailedCause.Autoconnect:
                            case CallFailedCause.InvalidAccountCode:
                            case CallFailedCause.Operation_Failure:
                            case CallFailedCause.Too_Many_Consults:
                                callState = CallStateTone.eBusy;
                                hit = true;
                                break;

                            case CallFailedCause.INVALID_DESTINATION:
                            case CallFailedCause.DestinationOutOfOrder:
                            case CallFailedCause.Release_Call_Error:
                            case CallFailedCause.Stop_Feature_Failure:
                            case CallFailedCause.NoSuchNumber:
                                callState = CallStateTone.eReorder;
                                hit = true;
                                break;
                        }

                        break;

                    case StateOfLine.Dialing:
                        // disableDialTone suppresses the dial tone once. It is consumed on the
                        // first Dialing line, and hit still ends the scan, so that call leaves the
                        // tone at eNone.
                        if (!disableDialTone)
                        {
                            callState = CallStateTone.eDialTone;
                        }
                        disableDialTone = false;
                        hit = true;
                        break;

                    case StateOfLine.Calling:
                        // A calling line that is silent monitoring gives no ringback and does not
                        // stop the scan.
                        if (!state.IsSilentMonitoring)
                        {
                            callState = CallStateTone.eRingBack;
                            hit = true;
                        }
                        break;

                }

                if (hit)
                {
                    break;
                }
            }

            this.SoftPhoneState.SoftphoneConnector.CurrentStateTone = callState;

        }
        // If there are 2 lines, play the ring sound for only the incoming one
        // if only 1 then play it for the incoming line
        private void updateRinging(string line)
        {
            try
            {
                // Empty keys mean no line in that state. When several lines ring or talk, the last
                // one in Lines order is kept.
                var ringLineKey = string.Empty;
                var talkLineKey = string.Empty;

                var lines = this.SoftPhoneState.DeviceState.MonitoredDevice.Lines;

                foreach (var lineKVP in lines)
                {
                    if (this.SoftPhoneState.DeviceState.LineStates[lineKVP.Key].State == StateOfLine.Ringing)
                    {
                        ringLineKey = lineKVP.Key;
                    }
                    else if (this.SoftPhoneState.DeviceState.LineStates[lineKVP.Key].State == StateOfLine.Talking)
                    {
                        talkLineKey = lineKVP.Key;
                    }
                }

                // Ringing stops when nothing rings, or when another line is talking and the
                // changed line is not the ringing one. For example, with A talking and B ringing,
                // an event for A stops the ring and an event for B keeps it.
                if ((ringLineKey == string.Empty) || ((talkLineKey != string.Empty) && (line != ringLineKey)))
                {
                    if (m_ringWaveOut != null)
                    {
                        m_ringWaveOut.Stop();
                    }
                    tmrRingPlay.Enabled = false;
                }

                // No call is ringing
                if (ringLineKey == string.Empty)
                {
                    return;
                }

                // An enabled ring timer means ringing is already playing, so it is not restarted.
                if (tmrRingPlay.Enabled)
                {
                    return;
                }

                // The sound follows the user settings. A ringing call with nothing in progress
                // uses PlaySoundOnIncomingCall. A second call during a talk uses
                // PlaySoundOnSecondaryIncomingCall, and only when this event is for the ringing
                // line.
                bool deviceRingEnabled = false;

                // TalkLineKey == string.Empty means the rnging line is the only active call
                if ((talkLineKey == string.Empty) && this.SoftPhoneState.PlaySoundOnIncomingCall)
                {
                    deviceRingEnabled = true;
                }
                else if ((talkLineKey  != string.Empty) && (ringLineKey == line) &&
                         this.SoftPhoneState.PlaySoundOnSecondaryIncomingCall)
                {
                    deviceRingEnabled = true;
                }

                // if deviceRingEnabled then play the sound                
                if (deviceRingEnabled)
                {
                    // The WaveOut device is opened lazily through reloadAudioDevices the first
                    // time a ring must play.
                    if (m_ringWaveOut == null)
                    {
                        Logger.Log(Level.Info, "Opening WaveOut device to play ringing tone...");
                        reloadAudioDevices();
                    }

                    playRingingSound(ringLineKey);
                }
            }
            catch (Exception ex)
            {
                // Any failure while deciding or playing the ring is logged and not rethrown to the
                // line-state handler.
                Logger.Log(Level.Error, "MiniPhoneView::updateRinging {0} {1}", ex.Message, ex.StackTrace);
            }
        }
    }
}
