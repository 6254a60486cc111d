/*
 * Rebuilds and tears down the soft phone view's wiring whenever the profile or the monitored
 * device changes. reInitView takes the controller from DeviceState, registers context-menu,
 * device, connector, IM-sync, audio and dial-pad handlers, publishes the connection state, then
 * calls reloadDataFromProfile to apply audio, headset, menu, shortcut and toolbar settings from
 * SoftPhoneState. unloadClientForm reverses that work: it removes the handlers, disposes the
 * headset adapter and closes the popups and windows. The call event handlers pass events to
 * ScreenPopConnector and keep m_inacall current, which the IM-state handler checks before
 * requesting MKB. The hot-desking handlers move the monitor to an agent or an extension through
 * SoftPhoneController.ResetMonitor.
 */
using System;
using System.Data;
using System.Windows.Forms;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Common;
using System.Threading;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data;
using jaltaRen.Application.Data.Configuration;

using jaltaRen.CCS.Data;
using jaltaRen.Client.CallControl;

using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.CCS.ClientRemoting;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Common.Interfaces;
using jaltaRen.WinForms.SoftPhone;
using jaltaRen.SoftPhone.Headsets.GN8120;
using jaltaRen.UC.ClientCtrl;

namespace jaltaRen.WinForms.SoftPhone
{
    public partial class MiniPhoneView : WindowsFormControlView
    {
        /// <summary>
        /// Signature used to re-enter reloadDataFromProfile on the UI thread through
        /// Control.Invoke.
        /// </summary>
        public delegate void reloadDataFromProfileDelegate(bool bLoadFunctionButtons);

        #region Private Methods

        /// <summary>
        /// Reverses reInitView. When bClearFunctionButtons is false the function buttons are kept,
        /// while shortcut keys, audio devices, popups, dial pad, volume control and the
        /// conversation window are always released.
        /// </summary>
        private void unloadClientForm(bool bClearFunctionButtons)
        {

            // The adapter is disposed and nulled, so a later reloadDataFromProfile finds no
            // adapter and builds a new one only if the input device still matches.
            if (m_headsetAdapter != null )
            {
                m_headsetAdapter.Dispose();
                m_headsetAdapter = null;
            }


            // These removals are outside the DeviceState guard, so they run even when no device
            // was ever monitored.
            ContextFunctionalityProvider.GetInstance().UnregisterForShowDeviceContextMenuEvent(enableSoftPhoneControl);
            ContextFunctionalityProvider.GetInstance().UnregisterForShowMonitorContextMenuEvent(enableSoftphoneMenu);
            ContextFunctionalityProvider.GetInstance().UnregisterForShowSystemTrayContextMenuEvent(SystemTraySoftPhoneMenuItem);
            ContextFunctionalityProvider.GetInstance().UnregisterForShowChatContactListContextMenuEvent(chatContactListSoftPhoneMenuItem);

            

            // Callers pass false to keep the function buttons across a reload and true to rebuild
            // them.
            if (bClearFunctionButtons) clearFunctionsButtons();

            unloadShortcutKeys();
            unloadAudioDevices();

            frmPopup.CloseAllPopups();
            // A newly constructed delegate compares equal to the one added earlier when its target
            // and method match, so these removals detach the handlers that reInitView attached.
            frmDialPad.DigitDialed -= new EventHandler<DialedDigitEventArgs>(select_DigitDialed);
            frmDialPad.DoDial -= new EventHandler(requestDial);
            frmDialPad.CloseDialPad();
            frmVolumeControl.CloseVolumeControl();

            // The window is closed and the reference dropped, so a later call does not close it a
            // second time.
            if (m_conversationWin != null)
            {
                m_conversationWin.Close();
                m_conversationWin = null;
            }

            //NC40249 - Only unregister if it was registered in the first place
            if (SoftPhoneState.DeviceState != null)
            {
                // CallControlClient gets its own null check inside the DeviceState guard, so a
                // missing client does not stop the device events below from being removed.
                if (SoftPhoneState.CallControlClient != null)
                {
                    SoftPhoneState.CallControlClient.ConnectionStatusChanged -= new EventHandler<ConnectionStatusEventArgs>(CallControlClient_ConnectionStatusChanged);
                }
                SoftPhoneState.DeviceState.ACDAgentStateChanged -= new EventHandler<ACDAgentEventArgs>(Device_ACDAgentStateChanged);
                SoftPhoneState.DeviceState.UserIDChanged -= new EventHandler<UserIDEventArgs>(DeviceState_UserIDChanged);
                SoftPhoneState.DeviceState.FeatureActivationChanged -= new EventHandler<ActivateFeatureEventArgs>(Device_FeatureActivationChanged);
                SoftPhoneState.DeviceState.IncomingCall -= new EventHandler<CallReceivedEventArgs>(Device_IncomingCall);
                SoftPhoneState.DeviceState.CallEstablished -= new EventHandler<CallEstablishedEventArgs>(DeviceState_CallEstablished);
                SoftPhoneState.DeviceState.CallCleared -= new EventHandler<CallClearedEventArgs>(DeviceState_CallCleared);
                SoftPhoneState.DeviceState.CallTransferred -= new EventHandler<CallTransferredEventArgs>(DeviceState_CallTransferred);
                SoftPhoneState.DeviceState.CallOriginated -= new EventHandler<CallOriginatedEventArgs>(DeviceState_CallOriginated);
                SoftPhoneState.DeviceState.CallDelivered -= new EventHandler<CallDeliveredEventArgs>(DeviceState_CallDelivered);
                SoftPhoneState.DeviceState.MonitoredDevice.CallDelivered -= new EventHandler<CallDeliveredEventArgs>(MonitoredDevice_CallDelivered);
                SoftPhoneState.DeviceState.MonitoredDevice.InService -= new EventHandler<CallEventArgs>(MonitoredDevice_InService);
                SoftPhoneState.DeviceState.LineStateChanged -= new EventHandler<DeviceState.LineEventArgs>(Device_LineStateChanged);
                // LinePartiesChanged shares the Device_LineStateChanged handler with
                // LineStateChanged, so both subscriptions must be removed.
                SoftPhoneState.DeviceState.LinePartiesChanged -= new EventHandler<DeviceState.LineEventArgs>(Device_LineStateChanged);
                SoftPhoneState.DeviceState.WorkTimerActivated -= new EventHandler(DeviceState_WorkTimerActivated);
                SoftPhoneState.DeviceState.AccountCodeSet -= new EventHandler<AccountCodeSetEventArgs>(MonitoredDevice_AccountCodeSet);
                SoftPhoneState.DeviceState.WorkTimerExpired -= new EventHandler<CallEventArgs>(DeviceState_WorkTimerExpired);
                //NC29858: Agent State on the MiniPhoneView does not update Work Timer remaining count when a call comes in.
                SoftPhoneState.DeviceState.CallWaiting -= new EventHandler(DeviceState_CallWaiting);
                // The connector handlers are removed only while DeviceState exists, which matches
                // reInitView registering them only in that case.
                SoftPhoneState.SoftphoneConnector.SoftPhoneEvent -= new EventHandler<SoftphoneEventArgs>(SoftphoneConnector_SoftPhoneEvent);
                SoftPhoneState.SoftphoneConnector.ServiceStateChanged -= new EventHandler<PhoneStateChangedEventArgs>(SoftphoneConnector_ServiceStateChanged);
                SoftPhoneState.DeviceState.MonitoredDevice.MonitorSet -= new EventHandler<MonitorSetEventArgs>(MiniphoneView_MonitorSet);
                SoftPhoneState.DeviceState.MonitoredDevice.UserIDChanged -= new EventHandler<UserIDEventArgs>(MonitoredDevice_UserIDChanged);
                SoftPhoneState.DeviceState.MonitoredDevice.OutOfService -= new EventHandler<CallEventArgs>(MonitoredDevice_OutOfService);
            }
            // The IM-sync and dial-tone handlers are removed whether or not DeviceState exists.
            // Removing a handler that was never added has no effect.
            PhoneIMStateSyncProvider.GetInstance().IMStateChanged -= MiniPhoneView_IMStateChanged;
            LineViewController.DisableDialToneUntilCallEstablished -= new EventHandler(MiniPhoneView_DisableDialToneUntilCallEstablished);
            if (m_audioWppr != null)
            {
                m_audioWppr.AudioStateEventChanged -= new EventHandler(AudioWrapper_AudioStateEventChanged);
            }
            // reInitView assigns this again from DeviceState.Controller.
            m_deviceController = null;
            // Sends the tray notification with the None and NoCCS icon values once the view is
            // unloaded.
            jaltaRen.ApplicationBlockExtensions.UIProcess.SystemTrayNotification.GetInstance().OnSystemTrayIcon(this, new SystemTrayEventArgs(
                jaltaRen.Common.eSystemTrayIcon.None,
                jaltaRen.Common.eSystemTrayIcon.NoCCS));
        }

        /// <summary>
        /// Returns true when any one of the five forwarding destinations differs from the empty
        /// string. For example, if only BusyExtDestination is "2001", the result is true. A null
        /// destination also counts as set, because null != string.Empty. DeviceState must be
        /// non-null before this is called.
        /// </summary>
        private bool hasDefaultForwarding()
        {
            ForwardingInfo forwarding = SoftPhoneState.DeviceState.Forwarding;

            return (
                forwarding.AlwaysDestination != string.Empty ||
                forwarding.BusyExtDestination != string.Empty ||
                forwarding.BusyIntDestination != string.Empty ||
                forwarding.NAExtDestination != string.Empty ||
                forwarding.NAIntDestination != string.Empty);
        }

        /// <summary>
        /// Applies the current profile in SoftPhoneState to the view. It must run on the UI thread.
        /// reInitView calls it after the event wiring is in place, and it finishes by clearing
        /// DeviceChangeDetected.
        /// </summary>
        private void reloadDataFromProfile(bool bLoadFunctionButtons)
        {
            // Off the UI thread, the work is queued with Task.Run, so the caller returns at once
            // while a pool thread blocks in Invoke until the UI thread runs the method. The
            // re-entered call passes true for bLoadFunctionButtons.
            if (InvokeRequired)
            {
                Task.Run(() => Invoke(new reloadDataFromProfileDelegate(reloadDataFromProfile), true));
                return;
            }

            // A failure to extract the pre-announce wave files is reported to the user, and the
            // rest of the reload still runs.
            if (!SoftPhoneState.PreAnnounceCollection.ExtractPreAnnounceWaves())
            {
                MessageBox.Show(MyResources.ErrorExtractingWaveFiles, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // In soft phone mode, audio devices and the headset are managed locally. In desk phone
            // mode, only the redial number and the dial function are set.
            if (SoftPhoneController.SoftPhoneState.IsSoftphone)
            {
                attemptConnectAudioDevices();

                // Any earlier adapter is disposed before the check below, so at most one headset
                // adapter is alive after a reload.
                if (m_headsetAdapter != null)
                {
                    m_headsetAdapter.Dispose();
                    m_headsetAdapter = null;
                }

                // The headset adapter is chosen only by the prefix of the input audio device name.
                // Any other device leaves m_headsetAdapter null.
                if (SoftPhoneState.InputAudioDevice.StartsWith("GN 8120 USB" ))
                {
                    m_headsetAdapter = (IHeadsetAdapter) Activator.CreateInstance(typeof(GN8120Connector));
                    try
                    {
                        // If Initialize throws, the partly built adapter is disposed and nulled,
                        // the error is logged and shown, and the reload goes on without a headset.
                        m_headsetAdapter.Initialize(SoftPhoneState);
                    }
                    catch( Exception e )
                    {
                        m_headsetAdapter.Dispose();
                        m_headsetAdapter = null;

                        Logger.Log(Level.Error, "MiniPhoneView::reloadDataFromProfile {0} {1}", e.Message, e.StackTrace );
                        MessageBox.Show(MyResources.MessageHeadsetError, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                // In soft phone mode, redial is enabled and the dial function is turned off. The
                // desk phone branch below does the reverse.
                phoneLinesView1.EnableRedialFunction();
                phoneLinesView1.DialFunctionEnabled = false;

                updateSoftphoneDisplay();
            }
            else
            {
                // In desk phone mode, the redial number comes from the profile, not from the soft
                // phone line view.
                phoneLinesView1.SetReDialNumber(SoftPhoneState.RedialNumber);
                phoneLinesView1.DialFunctionEnabled = true;
            }

            reloadAudioDevices();

            // The menus are reloaded before the DeviceState block below sets their checked and
            // status values.
            reloadACDLoginMenu();
            reloadHotDeskingUserLoginMenu();
            reloadMKBMenu();
            reloadDNDMenu();

            loadScreenPopSettings();

            reloadShortcutKeys();

            // Agent-related flags depend on an agent being logged in, which means ACDAgent is not
            // empty. For example, with ACDAgent "" and IsMKB true, setMKBStatus receives false.
            // The same rule applies to the reseize timer.
            if (SoftPhoneState.DeviceState != null)
            {
                setDNDStatus(SoftPhoneState.DeviceState.IsDND);
                setLoginState(SoftPhoneState.DeviceState.ACDAgent != string.Empty, SoftPhoneState.DeviceState.ACDAgent);
                setMKBStatus(SoftPhoneState.DeviceState.ACDAgent != string.Empty && SoftPhoneState.DeviceState.IsMKB);
                setReseizeTimerStatus(SoftPhoneState.DeviceState.ACDAgent != string.Empty && SoftPhoneState.DeviceState.IsReseizeTimerActive);
                setMessageWaiting(SoftPhoneState.DeviceState.IsMsgWaiting);
            }

            // The menu check marks and the toolbar visibility are both set from the same profile
            // flags, so they stay in agreement.
            mnuViewPhoneToolbar.Checked = SoftPhoneState.PhoneToolbarVisible;
            phoneLinesView1.Visible = SoftPhoneState.PhoneToolbarVisible;
            mnuViewFunctionsToolbar.Checked = SoftPhoneState.FunctionsToolbarVisible;
            phoneFunctionsStrip.Visible = SoftPhoneState.FunctionsToolbarVisible;

            // Function buttons are loaded only when the caller asks for it. resizeToolbar then
            // runs after the buttons and the visibility have been set.
            loadToolbarButtons();
            if (bLoadFunctionButtons) loadFunctionButtons();

            resizeToolbar();

            updateBtnAgentStateIcon(true);
            updateUI();

            if (SoftPhoneState.DeviceState != null)
            {
                // Passes the current work-timer state, so the cancel option matches a timer that
                // was already running before the reload.
                updateCanCancelWorkTimer(SoftPhoneState.DeviceState.WorkTimerActive);
            }
            
            // Set specific states
            setPhoneSyncState();

            // Cached so other members can read the forwarding state without querying DeviceState
            // again.
            m_bHasForwardingEnabled = hasDefaultForwarding();

            // Hot-desking is re-checked only when the toolbar is unlocked, a device exists, and
            // m_bIgnoreMonitorReset is false. DeviceState_UserIDChanged clears that flag before
            // re-monitoring.
            if (!m_bSoftphoneToolBarIsLocked && SoftPhoneState.DeviceState != null && !m_bIgnoreMonitorReset)
            {
                checkHotDeskingAgent(SoftPhoneState.DeviceState.HotDeskingUserID);
            }

            DeviceChangeDetected = false;
        }

        /// <summary>
        /// A null or empty hot-desking ID leaves the monitor as it is.
        /// </summary>
        private void checkHotDeskingAgent(string strHotDeskingAgentID)
        {
            if (!string.IsNullOrEmpty(strHotDeskingAgentID))
            {
                SetHotDeskingMonitor(strHotDeskingAgentID);
            }
        }
        /// <summary>
        /// Reads the shared PhoneIMSyncOption property with a default of true, and also treats a
        /// null result as true, before passing it to the sync provider.
        /// </summary>
        private void setPhoneSyncState()
        {
            object objPhoneSyncOption = this.SoftPhoneController.SoftPhoneState.GetSharedProperty("PhoneIMSyncOption", true) ?? true;
            PhoneIMStateSyncProvider.GetInstance().SyncEnabled = (bool)objPhoneSyncOption;
        }

        /// <summary>
        /// Registers the view for all events of the current device and then reloads the profile. If
        /// DeviceState is null, nothing runs, not even reloadDataFromProfile. bClearFunctionButtons
        /// is passed to reloadDataFromProfile as its load flag, so the value that clears the
        /// buttons on unload also reloads them here.
        /// </summary>
        private void reInitView(bool bClearFunctionButtons)
        {

            if (this.SoftPhoneState.DeviceState != null)
            {
                // Stored so that unloadClientForm can clear it. It is refreshed on each
                // re-initialisation.
                m_deviceController = SoftPhoneState.DeviceState.Controller;
                //NC40249 - Unregister the existing events before registering
                ContextFunctionalityProvider.GetInstance().UnregisterForShowDeviceContextMenuEvent(enableSoftPhoneControl);
                ContextFunctionalityProvider.GetInstance().UnregisterForShowMonitorContextMenuEvent(enableSoftphoneMenu);
                ContextFunctionalityProvider.GetInstance().RegisterForShowDeviceContextMenuEvent(enableSoftPhoneControl);
                ContextFunctionalityProvider.GetInstance().RegisterForShowMonitorContextMenuEvent(enableSoftphoneMenu);
                ContextFunctionalityProvider.GetInstance().UnregisterForShowSystemTrayContextMenuEvent(SystemTraySoftPhoneMenuItem);
                ContextFunctionalityProvider.GetInstance().RegisterForShowSystemTrayContextMenuEvent(SystemTraySoftPhoneMenuItem);
                ContextFunctionalityProvider.GetInstance().UnregisterForShowChatContactListContextMenuEvent(chatContactListSoftPhoneMenuItem);
                ContextFunctionalityProvider.GetInstance().RegisterForShowChatContactListContextMenuEvent(chatContactListSoftPhoneMenuItem);
                // Like the menu registrations above it, the call-item menu is removed and then
                // added, so calling this repeatedly leaves one registration.
                ContextFunctionalityProvider.GetInstance().UnregisterForShowCallItemContextMenu(enableSoftphoneCallItemMenu);
                ContextFunctionalityProvider.GetInstance().RegisterForShowCallItemContextMenu(enableSoftphoneCallItemMenu);
                
                // The call-control, DeviceState and MonitoredDevice handlers are added without a
                // prior removal. Calling unloadClientForm before the next reInitView keeps each
                // handler from being attached twice, since a C# event invokes every added copy.
                SoftPhoneState.CallControlClient.ConnectionStatusChanged += new EventHandler<ConnectionStatusEventArgs>(CallControlClient_ConnectionStatusChanged);
                SoftPhoneState.DeviceState.ACDAgentStateChanged += new EventHandler<ACDAgentEventArgs>(Device_ACDAgentStateChanged);
                SoftPhoneState.DeviceState.UserIDChanged += new EventHandler<UserIDEventArgs>(DeviceState_UserIDChanged);
                SoftPhoneState.DeviceState.FeatureActivationChanged += new EventHandler<ActivateFeatureEventArgs>(Device_FeatureActivationChanged);
                SoftPhoneState.DeviceState.IncomingCall += new EventHandler<CallReceivedEventArgs>(Device_IncomingCall);
                SoftPhoneState.DeviceState.CallEstablished += new EventHandler<CallEstablishedEventArgs>(DeviceState_CallEstablished);
                SoftPhoneState.DeviceState.CallCleared += new EventHandler<CallClearedEventArgs>(DeviceState_CallCleared);
                SoftPhoneState.DeviceState.CallTransferred += new EventHandler<CallTransferredEventArgs>(DeviceState_CallTransferred);
                SoftPhoneState.DeviceState.CallOriginated += new EventHandler<CallOriginatedEventArgs>(DeviceState_CallOriginated);
                SoftPhoneState.DeviceState.CallDelivered += new EventHandler<CallDeliveredEventArgs>(DeviceState_CallDelivered);
                SoftPhoneState.DeviceState.MonitoredDevice.CallDelivered += new EventHandler<CallDeliveredEventArgs>(MonitoredDevice_CallDelivered);
                SoftPhoneState.DeviceState.MonitoredDevice.InService += new EventHandler<CallEventArgs>(MonitoredDevice_InService);
                SoftPhoneState.DeviceState.LineStateChanged += new EventHandler<DeviceState.LineEventArgs>(Device_LineStateChanged);
                SoftPhoneState.DeviceState.LinePartiesChanged += new EventHandler<DeviceState.LineEventArgs>(Device_LineStateChanged);
                SoftPhoneState.DeviceState.WorkTimerActivated += new EventHandler(DeviceState_WorkTimerActivated);
                SoftPhoneState.DeviceState.AccountCodeSet += new EventHandler<AccountCodeSetEventArgs>(MonitoredDevice_AccountCodeSet);
                SoftPhoneState.DeviceState.WorkTimerExpired += new EventHandler<CallEventArgs>(DeviceState_WorkTimerExpired);
                //NC29858: Agent State on the MiniPhoneView does not update Work Timer remaining count when a call comes in.
                SoftPhoneState.DeviceState.CallWaiting += new EventHandler(DeviceState_CallWaiting);
                // Line indexes are given to the connector from the monitored device's lines before
                // its SoftPhoneEvent handler is attached.
                SoftPhoneState.SoftphoneConnector.SetLineIndexes(SoftPhoneState.DeviceState.MonitoredDevice.Lines);
                SoftPhoneState.SoftphoneConnector.SoftPhoneEvent -= new EventHandler<SoftphoneEventArgs>(SoftphoneConnector_SoftPhoneEvent);
                SoftPhoneState.SoftphoneConnector.SoftPhoneEvent += new EventHandler<SoftphoneEventArgs>(SoftphoneConnector_SoftPhoneEvent);
                SoftPhoneState.SoftphoneConnector.ServiceStateChanged -= new EventHandler<PhoneStateChangedEventArgs>(SoftphoneConnector_ServiceStateChanged);
                SoftPhoneState.SoftphoneConnector.ServiceStateChanged += new EventHandler<PhoneStateChangedEventArgs>(SoftphoneConnector_ServiceStateChanged);
                PhoneIMStateSyncProvider.GetInstance().IMStateChanged -= MiniPhoneView_IMStateChanged;
                PhoneIMStateSyncProvider.GetInstance().IMStateChanged += MiniPhoneView_IMStateChanged;
                LineViewController.DisableDialToneUntilCallEstablished -= new EventHandler(MiniPhoneView_DisableDialToneUntilCallEstablished);
                LineViewController.DisableDialToneUntilCallEstablished += new EventHandler(MiniPhoneView_DisableDialToneUntilCallEstablished);
                
                
                // NC29935: Audio settings won't be loaded on logout from CCS, so don't reset the AudioWrapper on Logout.
                if (m_audioWppr != null)
                {
                    m_audioWppr.AudioStateEventChanged -= new EventHandler(AudioWrapper_AudioStateEventChanged);
                    m_audioWppr.AudioStateEventChanged += new EventHandler(AudioWrapper_AudioStateEventChanged);
                }
                SoftPhoneState.DeviceState.MonitoredDevice.MonitorSet += new EventHandler<MonitorSetEventArgs>(MiniphoneView_MonitorSet);
                SoftPhoneState.DeviceState.MonitoredDevice.UserIDChanged += new EventHandler<UserIDEventArgs>(MonitoredDevice_UserIDChanged);
                SoftPhoneState.DeviceState.MonitoredDevice.OutOfService += new EventHandler<CallEventArgs>(MonitoredDevice_OutOfService);

                // The connection state is published from IsConnected before the profile reload, so
                // the reload starts from the current Connected or Offline state.
                updateConnectionState(SoftPhoneState.CallControlClient.IsConnected ? CallControlConnectionState.Connected : CallControlConnectionState.Offline);
                reloadDataFromProfile(bClearFunctionButtons);
                // The dial-pad handlers are removed and then re-added, so repeated calls leave one
                // subscription each.
                frmDialPad.DigitDialed -= new EventHandler<DialedDigitEventArgs>(select_DigitDialed);
                frmDialPad.DigitDialed += new EventHandler<DialedDigitEventArgs>(select_DigitDialed);
                frmDialPad.DoDial -= new EventHandler(requestDial);
                frmDialPad.DoDial += new EventHandler(requestDial);
            }


        }

        /// <summary>
        /// Looks up the reported account code in the enterprise account-code table. If the first
        /// match has classification codes enabled and the agent is in voice work time, it marks the
        /// classification code as entered.
        /// </summary>
        private void MonitoredDevice_AccountCodeSet(object sender, AccountCodeSetEventArgs e)
        {
            EnterpriseDataHelper enterpriseData = this.SoftPhoneState.GetEnterpriseData();
            // A null code is treated as empty, and single quotes are doubled so the value stays
            // one literal in the DataTable.Select filter. For example, 12'3 becomes '12''3'.
            ApplicationData.tblConfig_AccountCodeRow[] acctCodes = ((DataTable)(enterpriseData.Data.tblConfig_AccountCode)).Select(
                string.Format("{0} = '{1}'", enterpriseData.Data.tblConfig_AccountCode.ReportingColumn, (e.AcctCode ?? string.Empty).Replace("'", "''"))) as ApplicationData.tblConfig_AccountCodeRow[];

            if (acctCodes != null && acctCodes.Length > 0)
            {
                // Only the first matching row is checked. The flag is set both on the shared
                // object model and on the line state keyed by the first monitored line.
                if (acctCodes[0].IsClassificationCodeEnabled && this.m_agentState.EventState == (int)jaltaRen.Realtime.eAGENT_STATES.eAGENT_STATE_VOICE_WORK_TIMER)
                {
                    jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess.CccObjectModel.IsClassificationCodeEntered = true;
                    this.SoftPhoneState.DeviceState.LineStates[this.SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key].IsClassificationCodeEntered = true;
                }
            }
            else
            {
                Logger.Log(Level.Error, "MiniPhoneView::MonitoredDevice_AccountCodeSet - Account Code not found.");
            }
        }

        /// <summary>
        /// Handles hot-desk login and logout on the device. Active, with a user other than the
        /// currently monitored DN, re-monitors that user. Inactive re-monitors the selected
        /// extension unless its Reporting DN is already being monitored. Other states are ignored.
        /// </summary>
        private void DeviceState_UserIDChanged(object sender, UserIDEventArgs e)
        {
            string strCurrentlyMonitoredDeviceDN = this.SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key;
            ApplicationData data = this.SoftPhoneState.GetCccDataAdapter().Data;
            ApplicationData.tblConfig_ExtensionRow loggedInExt = data.tblConfig_Extension.FindByPkey(this.SoftPhoneState.SelectedExtension);

            if (e.State == jaltaRen.CallControl.Events.FeatureState.Active && strCurrentlyMonitoredDeviceDN != e.HotDeskingUser)
            {
                // Cleared so that a later reloadDataFromProfile runs checkHotDeskingAgent again.
                m_bIgnoreMonitorReset = false;
                SetHotDeskingMonitor(e.HotDeskingUser);
            }
            else if (e.State == jaltaRen.CallControl.Events.FeatureState.Inactive && loggedInExt != null)
            {
                // If the logged-in extension cannot be found, loggedInExt is null and an Inactive
                // event changes nothing.
                if (strCurrentlyMonitoredDeviceDN != loggedInExt.Reporting)
                {
                    this.SoftPhoneController.ResetMonitor(this.SoftPhoneState.SelectedExtension, false);
                }
            }
        }

        /// <summary>
        /// Resolves a DN to something to monitor. It tries an agent first, in the agent's own node
        /// when that agent is on a different PBX and in the soft phone node otherwise. If no agent
        /// is found, it falls back to an extension in the soft phone node. If neither key is found,
        /// the monitor is left unchanged.
        /// </summary>
        private void SetHotDeskingMonitor(string DN)
        {
            AgentDataHelper agentData = this.SoftPhoneState.GetAgentDataAdapter();
            Guid gNode = agentData.GetNodeForAgent(DN);
            //Correction for CCP:NC30694 - Start - We have to find the agent belonging to external PBX if the Logged in Agent DN
            // is from an external PBX.
            Guid gKeyAgent = agentData.GetAgentPKey(
                this.SoftPhoneState.IsExtAgtOnDifferentPBX(DN) ? gNode : this.SoftPhoneState.SoftPhoneNode, DN);
            //Correction for CCP:NC30694 - End
            if (gKeyAgent != Guid.Empty)
            {
                this.SoftPhoneController.ResetMonitor(gKeyAgent, true);
            }
            else
            {
                CccDataHelper cccData = this.SoftPhoneState.GetCccDataAdapter();
                Guid gKeyDevice = cccData.GetExtensionPKey(this.SoftPhoneState.SoftPhoneNode, DN);
                if (gKeyDevice != Guid.Empty)
                {
                    this.SoftPhoneController.ResetMonitor(gKeyDevice, true);
                }
            }
        }

        /// <summary>
        /// Each call-event handler passes the selected extension and the agent key to
        /// ScreenPopConnector, casting CallEventData to the matching concrete event type.
        /// </summary>
        void DeviceState_CallDelivered(object sender, CallDeliveredEventArgs e)
        {
            ScreenPopConnector.GetInstance().CallDelivered(
                this.SoftPhoneState.SelectedExtension, m_agentPKey, (jaltaRen.CallControl.Events.CallDeliveredEvent)e.CallEventData);
        }

        void DeviceState_CallOriginated(object sender, CallOriginatedEventArgs e)
        {
            ScreenPopConnector.GetInstance().CallOriginated(
                this.SoftPhoneState.SelectedExtension, m_agentPKey, (jaltaRen.CallControl.Events.CallOriginatedEvent)e.CallEventData);
        }

        void DeviceState_CallTransferred(object sender, CallTransferredEventArgs e)
        {
            ScreenPopConnector.GetInstance().CallTransferred(
                this.SoftPhoneState.SelectedExtension, m_agentPKey, (jaltaRen.CallControl.Events.CallTransferredEvent)e.CallEventData);
        }

        void DeviceState_CallCleared(object sender, CallClearedEventArgs e)
        {
            // m_inacall is cleared on call clear and set on call establish. The IM Busy case below
            // reads it to avoid requesting MKB during a call.
            m_inacall = false;
            ScreenPopConnector.GetInstance().CallCleared(
                this.SoftPhoneState.SelectedExtension, m_agentPKey, (jaltaRen.CallControl.Events.CallClearedEvent)e.CallEventData);
        }

        void DeviceState_CallEstablished(object sender, CallEstablishedEventArgs e)
        {
            m_inacall = true;
            ScreenPopConnector.GetInstance().CallEstablished(
                this.SoftPhoneState.SelectedExtension, m_agentPKey, (jaltaRen.CallControl.Events.CallEstablishedEvent)e.CallEventData);
        }

        /// <summary>
        /// Only sets the flag here. Other members read it and reset it.
        /// </summary>
        private void MiniPhoneView_DisableDialToneUntilCallEstablished(object sender, EventArgs e)
        {
            disableDialTone = true;
        }

        /// <summary>
        /// Maps IM presence changes to phone features: Online cancels MKB and DND, Busy requests
        /// MKB, and DND turns DND on. Other states change nothing.
        /// </summary>
        private void MiniPhoneView_IMStateChanged(object sender, IMStateChangedEventArgs e)
        {
            //must invoke (we are not on UI thread)
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the event source waits until the UI thread has handled
                // the change.
                Invoke(new Action(() =>
                {
                    MiniPhoneView_IMStateChanged(sender, e);
                    return;
                }));
                return;
            }

            //return if LYNC is not installed or toggle seeting is disabled
            if (!UCClientCtrl.IsLyncClientInstalled() || !(bool)(this.SoftPhoneController.SoftPhoneState.GetSharedProperty("PhoneIMSyncOption", true) ?? false))
                return;

            switch (e.NewState)
            {
                case IMState.Online:
                    // MKB is cancelled only for a logged-in agent with a monitored device and a
                    // known agent key. DND is turned off in every Online case.
                    if (this.SoftPhoneState.DeviceState.ACDAgent != string.Empty)
                    {
                        if (this.SoftPhoneState.DeviceState.MonitoredDevice != null && m_agentPKey != Guid.Empty)
                        {
                            //Ungrayout MKB and DnD button in toolstrip when Not checked
                            this.SoftPhoneState.DeviceState.MonitoredDevice.SetMKBStatus("0", false);//MKB Cancel
                        }
                    }
                    this.SoftPhoneState.DeviceState.MonitoredDevice.SetDNDStatus(false);//DnD off
                    break;

                case IMState.Busy:
                    // MKB is requested only when an agent is logged in, MKB is not already active,
                    // the agent key is known and no call is established. For example, a logged-in
                    // agent with m_inacall true gets no request.
                    if (!(this.SoftPhoneState.DeviceState.ACDAgent == string.Empty || this.SoftPhoneState.DeviceState.IsMKB || m_agentPKey == Guid.Empty || m_inacall))
                    {
                        this.SoftPhoneState.DeviceState.MonitoredDevice.SetMKBStatus("0", true);//MKB Request
                    }
                    break;

                case IMState.DND:
                    this.SoftPhoneState.DeviceState.MonitoredDevice.SetDNDStatus(true);//DnD on
                    break;

            }

        }
        /// <summary>
        /// Refreshes the action button on both hot-desk login and logout.
        /// </summary>
        void MonitoredDevice_UserIDChanged(object sender, UserIDEventArgs e)
        {
            if (e.State == jaltaRen.CallControl.Events.FeatureState.Active ||
                e.State == jaltaRen.CallControl.Events.FeatureState.Inactive)
            {
                setBtnActionState(true);
            }
        }
        /// <summary>
        /// Only logs the event and its DN. No view state changes, which is why this handler can be
        /// static.
        /// </summary>
        private static void MonitoredDevice_OutOfService(object sender, CallEventArgs e)
        {
            Logger.Log(Level.Info, "Received an OUT OF SERVICE event.");
            if ((e != null) && (e.CallEventData != null))
            {
                Logger.Log(Level.Info, "The OUT OF SERVICE event was received on DN [{0}]", e.CallEventData.DN);
            }
            else
            {
                Logger.Log(Level.Error, "MonitoredDevice_OutOfservice - Either (e) or (CallEventData) is null");
            }
        }

        /// <summary>
        /// Refreshes the action button state whenever a new monitor is set on the device.
        /// </summary>
        void MiniphoneView_MonitorSet(object sender, MonitorSetEventArgs e)
        {
            setBtnActionState(true);
        }
        /// <summary>
        /// The timer is disabled first, so it fires only once per start. If the agent action button
        /// is still disabled, it is re-enabled here.
        /// </summary>
        private void OnTimedEvent(object sender, EventArgs e)
        {
            this.btnActionTimer.Enabled = false;
            if (!btnAgentActions.Enabled)
            {
                //Fallback condition if ClientTrackingServiceCallback not received
                reEnableBtnAction(string.Empty, string.Empty);
            }
        }

        #endregion
    }
}
