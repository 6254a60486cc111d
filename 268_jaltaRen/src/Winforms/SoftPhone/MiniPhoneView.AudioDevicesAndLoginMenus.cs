/*
 * Manages the phone view's tray icon, its output audio players, its global hotkeys, and the main
 * and tray menus for ACD agents, hot-desking users, make-busy reasons and do-not-disturb reasons,
 * along with the ACD and hot-desking login flow. Each menu rebuild marshals onto the UI thread and
 * fills a main-menu copy and a tray-menu copy with the same items. Each item stores its row's Guid
 * key in its Tag, and the click handlers cast it back to pick the target row. Hotkeys live in
 * m_shortcutKeyMaps, keyed by the atom id registered against the hidden capture form, so
 * unloadShortcutKeys must empty that map before setupHotKey fills it again. Logins flow from a
 * menu click through PromptForLoginPin, which picks a saved, prompted or blank PIN, into
 * LoginDevice and LoginACDAgent; CallControlClientException failures go to HandleLoginFailure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Configuration;
using System.IO;
using System.Reactive;
using System.Reactive.Linq;
using System.Collections.Concurrent;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.Client.CallControl;
using jaltaRen.CallControl.Toolkit;
using jaltaRen.CallControl.Toolkit.Proserv;
using jaltaRen.CallControl.Events;
using jaltaRen.Monitoring.Client;
using jaltaRen.WinForms.SoftPhone;

using jaltaRen.Framework.Common;

using jaltaRen.Extensions.PluginFramework;

using jaltaRen.Application.Data;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;

using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.CallRecording;

using jaltaRen.Common;
using jaltaRen.Common.WaveLib;

namespace jaltaRen.WinForms.SoftPhone
{
    public partial class MiniPhoneView : WindowsFormControlView
    {
        #region Members/Properties/Attributes

        #region Tray management

        /// <summary>
        /// Switches the tray icon between the new-message icon and the connected icon. Clearing the
        /// flag rebuilds the connected tooltip from the first line in the device's line states.
        /// </summary>
        private void setMessageWaiting(bool isMsgWaiting)
        {
            if (isMsgWaiting)
            {
                SystemTrayNotification.GetInstance().OnSystemTrayIcon(this, new SystemTrayEventArgs(eSystemTrayIcon.NewMessage, MyResources.TrayIconMsgWaitingToolTip));
            }
            else
            {
                // Stays empty when LineStates has no entries, so the tooltip is then formatted
                // with an empty line name.
                string line = string.Empty;
                // Only the first value is wanted, so the loop breaks after one pass. An empty
                // collection simply skips the loop.
                foreach (LineState ls in SoftPhoneState.DeviceState.LineStates.Values)
                {
                    line = ls.Line;
                    break;
                }
                SystemTrayNotification.GetInstance().OnSystemTrayIcon(this, new SystemTrayEventArgs(eSystemTrayIcon.Connected, string.Format(MyResources.TrayIconTitleToolTip, line), eSystemTrayIcon.NewMessage));
            }
        }

        #endregion

        #endregion


        #region Private do-ers

        /// <summary>
        /// Disposes and drops the ring and DTMF players only when no device change is flagged. When
        /// DeviceChangeDetected is true, the existing players stay in place so reloadAudioDevices
        /// can keep them.
        /// </summary>
        private void unloadAudioDevices()
        {
            // Only unload audioDevices when the state has really changed
            if (!this.DeviceChangeDetected)
            {
                if (this.m_ringWaveOut != null)
                {
                    m_ringWaveOut.Dispose();
                    m_ringWaveOut = null;
                }
                if (this.m_dtmfWaveOut != null)
                {
                    m_dtmfWaveOut.Dispose();
                    m_dtmfWaveOut = null;
                }
            }
        }

        /// <summary>
        /// Rebuilds the ring and DTMF players on the configured ringing device. Example: with
        /// DeviceChangeDetected false, unloadAudioDevices disposes both players and both are
        /// created again; with it true, they survive the unload and only a null player is created
        /// anew.
        /// </summary>
        private void reloadAudioDevices()
        {
            unloadAudioDevices();

            // Stays -1 when no ringing device is configured or its name is not found. The warning
            // logged below treats -1 as the default wave device.
            int deviceID = -1;
            if (SoftPhoneState.RingingAudioDevice != string.Empty)
            {
                WaveDeviceInfo wdi = SoftPhoneConnector.GetOutputWaveDevice(SoftPhoneState.RingingAudioDevice);
                // A name with no matching output device yields WaveDeviceInfo.Empty, so the
                // default ID stays in use.
                if (wdi != WaveDeviceInfo.Empty)
                {
                    deviceID = wdi.DeviceID;
                }
            }

            // With no resolved device and no output devices at all, no player is created, and both
            // fields stay as unloadAudioDevices left them.
            if (deviceID == -1 && WaveOut.GetDeviceCount() == 0)
            {
                Logger.Log(Level.Warning, "No Output Audio devices detected. No ringing sounds or DTMF tones will be played.");
                return;
            }

            try
            {
                // Only create new waveOut when the state has really changed
                if (DeviceChangeDetected == false || m_ringWaveOut == null)
                {
                    m_ringWaveOut = new WaveOut(deviceID);
                }
            }
            catch (Exception ex)
            {
                // Fallback for a failing default device: the first output device's name is stored
                // as the ringing device and the method recurses. The next pass then resolves a
                // device ID through GetOutputWaveDevice instead of using -1.
                if (deviceID == -1 && ex.Message.Contains("BADDEVICEID") && WaveOut.GetDeviceCount() > 0)
                {
                    SoftPhoneState.RingingAudioDevice = WaveOut.OutputWaveDevices.First().DeviceName;
                    Logger.Log(Level.Warning, "Unable to open the default wave device with DeviceID -1. Trying again using the first output wave device {0}.", SoftPhoneState.RingingAudioDevice);
                    reloadAudioDevices();
                    return;
                }

                // Any other failure leaves the ring player null, but the DTMF player below is
                // still attempted.
                Logger.Log(Level.Fatal, "MiniPhoneView::reloadAudioDevices {0} {1}", ex.Message, ex.StackTrace);
                m_ringWaveOut = null;
            }

            // DTMF tones get their own player only when digit sounds are enabled and the phone is
            // not in softphone mode. That player uses the same device ID as the ring player.
            if (SoftPhoneState.PlaySoundOnDigitDialed && !SoftPhoneState.IsSoftphone)
            {
                try
                {
                    // Only create new waveOut when the state has really changed
                    if (DeviceChangeDetected == false || m_dtmfWaveOut == null)
                    {
                        m_dtmfWaveOut = new WaveOut(deviceID);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Fatal, "MiniPhoneView::reloadAudioDevices {0} {1}", ex.Message, ex.StackTrace);
                    m_dtmfWaveOut = null;
                }
            }
        }

        /// <summary>
        /// Empties both agent login submenus. When called off the UI thread, it re-invokes itself
        /// synchronously on the control's thread, because the ToolStrip items must be changed
        /// there.
        /// </summary>
        private void clearACDLoginMenu()
        {
            if (InvokeRequired)
            {
                MethodInvoker m = new MethodInvoker(clearACDLoginMenu);
                Invoke(m);
                return;
            }

            agentsToolStripMenuItem.DropDownItems.Clear();
            toolStripTrayMenuAgentLogin.DropDownItems.Clear();
        }

        /// <summary>
        /// Rebuilds the ACD agent submenus under the main Login menu and the tray Login menu from
        /// SoftPhoneState.GetAvailableAgents.
        /// </summary>
        private void reloadACDLoginMenu()
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action(reloadACDLoginMenu));
                return;
            }

            clearACDLoginMenu();
            // When both login menus are disabled, the agent submenus are attached to them again.
            // The items below are filled in either case.
            if (!mnuLogin.Enabled && !traymnuLogin.Enabled)
            {
                mnuLogin.DropDownItems.Add(agentsToolStripMenuItem);
                traymnuLogin.DropDownItems.Add(toolStripTrayMenuAgentLogin);
            }
            foreach (ApplicationData.tblConfig_AgentRow row in SoftPhoneState.GetAvailableAgents())
            {
                // Example: an agent with Reporting 1001 and full name Sales Desk appears as
                // "[1001] - Sales Desk" in both menus.
                string text = String.Format("[{0}] - {1}", row.Reporting, row.GetStateRow().FullName);

                // Create the menu with ACD agents
                ToolStripMenuItem subMenu = (ToolStripMenuItem)agentsToolStripMenuItem.DropDownItems.Add(text, null, mnuSubACDAgentLogin_Click);
                // The agent's Pkey Guid goes in the Tag, and mnuSubACDAgentLogin_Click casts it
                // back to look up the agent row.
                subMenu.Tag = row.Pkey;

                // Create the Tray icon menu with ACD agents
                ToolStripMenuItem traySubMenu = (ToolStripMenuItem)toolStripTrayMenuAgentLogin.DropDownItems.Add(text, null, mnuSubACDAgentLogin_Click);
                traySubMenu.Tag = row.Pkey;
            }
        }

        /// <summary>
        /// Empties both hot-desking user submenus, marshalling to the UI thread the same way
        /// clearACDLoginMenu does.
        /// </summary>
        private void clearHotDeskingUserLoginMenu()
        {
            if (InvokeRequired)
            {
                MethodInvoker m = new MethodInvoker(clearHotDeskingUserLoginMenu);
                Invoke(m);
                return;
            }

            hotDeskingUsersToolStripMenuItem.DropDownItems.Clear();
            toolStripTrayMenuHotDeskingUserLogin.DropDownItems.Clear();
        }

        /// <summary>
        /// Rebuilds the hot-desking user submenus from the extensions available to the logged-in
        /// employee.
        /// </summary>
        private void reloadHotDeskingUserLoginMenu()
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action(reloadHotDeskingUserLoginMenu));
                return;
            }

            clearHotDeskingUserLoginMenu();
            if (!mnuLogin.Enabled && !traymnuLogin.Enabled)
            {
                mnuLogin.DropDownItems.Add(hotDeskingUsersToolStripMenuItem);
                traymnuLogin.DropDownItems.Add(toolStripTrayMenuHotDeskingUserLogin);
            }
            IEnumerable<ApplicationData.tblConfig_ExtensionRow> exts = SoftPhoneState.GetAvailableExtensions(SoftPhoneController.LoggedInEmployeeID);
            foreach (ApplicationData.tblConfig_ExtensionRow row in exts)
            {
                // Only hot-desking user extensions are listed, and the currently selected
                // extension is left out of the list.
                if (row.FKExtensionType == (int)ExtensionType.HotDeskUser && row.Pkey != this.SoftPhoneState.SelectedExtension)
                {
                    string text = String.Format("[{0}] - {1}", row.Reporting, row.Name);

                    // Create the menu with hotdesking users
                    ToolStripMenuItem subMenu = (ToolStripMenuItem)hotDeskingUsersToolStripMenuItem.DropDownItems.Add(text, null, mnuSubHotDeskingUserLogin_Click);
                    // mnuSubHotDeskingUserLogin_Click reads this Guid back as the device key to
                    // log in.
                    subMenu.Tag = row.Pkey;

                    // Create the tray icon menu with hotdesking users
                    ToolStripMenuItem traySubMenu = (ToolStripMenuItem)toolStripTrayMenuHotDeskingUserLogin.DropDownItems.Add(text, null, mnuSubHotDeskingUserLogin_Click);
                    traySubMenu.Tag = row.Pkey;
                }
            }
        }

        /// <summary>
        /// Rebuilds the make-busy reason submenus from the configured non-system make-busy codes,
        /// then re-applies the device's current make-busy state.
        /// </summary>
        private void reloadMKBMenu()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Action(reloadMKBMenu));
                return;
            }

            mnuSetMKB.DropDownItems.Clear();
            traymnuSetMKB.DropDownItems.Clear();
            foreach (ApplicationData.tblConfig_MakeBusyReasonCodeRow row in WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().NonSysemMakeBusyCodes())
            {
                // Reason names pass through ResourceUtil.GetTranslatedString with mResources, so
                // each label shows the translated name after the bracketed reporting code.
                string text = "[" + row.Reporting + "] - " + ResourceUtil.GetTranslatedString(mResources, row.Name);
                ToolStripMenuItem subMenu = (ToolStripMenuItem)mnuSetMKB.DropDownItems.Add(text, null, mnuSubSetMKBStatus_Click);
                subMenu.Tag = row.Pkey;

                ToolStripMenuItem traySubMenu = (ToolStripMenuItem)traymnuSetMKB.DropDownItems.Add(text, null, mnuSubSetMKBStatus_Click);
                traySubMenu.Tag = row.Pkey;
            }

            // When DeviceState is null, the status refresh is skipped and only the rebuilt items
            // remain.
            if (SoftPhoneState.DeviceState != null)
            {
                setMKBStatus(SoftPhoneState.DeviceState.IsMKB);
            }
        }

        /// <summary>
        /// Rebuilds the do-not-disturb reason submenus from the configured DND reason codes. Unlike
        /// reloadMKBMenu, it does not refresh the DND status afterwards.
        /// </summary>
        private void reloadDNDMenu()
        {
            if  (InvokeRequired)
            {
                MethodInvoker m = new MethodInvoker(reloadDNDMenu);
                Invoke(m);
                return;
            }

            mnuSetDND.DropDownItems.Clear();
            traymnuSetDND.DropDownItems.Clear();
            foreach (ApplicationData.tblConfig_DNDReasonCodeRow row in WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().DNDReasonCodes())
            {
                string text = "[" + row.Reporting + "] - " + ResourceUtil.GetTranslatedString(mResources, row.Name);
                ToolStripMenuItem subMenu = (ToolStripMenuItem)mnuSetDND.DropDownItems.Add(text, null, mnuSubSetDNDStatus_Click);
                subMenu.Tag = row.Pkey;

                ToolStripMenuItem traySubMenu = (ToolStripMenuItem)traymnuSetDND.DropDownItems.Add(text, null, mnuSubSetDNDStatus_Click);
                traySubMenu.Tag = row.Pkey;
            }
        }

        /// <summary>
        /// Releases every registered hotkey and its atom, then empties m_shortcutKeyMaps so
        /// setupHotKey can add the same action ids again without clashing.
        /// </summary>
        private void unloadShortcutKeys()
        {
            IntPtr iHwnd;
            try
            {
                // Reading Handle throws if m_keyCaptureForm is null or cannot supply a handle. The
                // catch then builds a fresh form.
                iHwnd = m_keyCaptureForm.Handle;
            }
            catch (Exception)
            {
                // The new form receives the same m_shortcutKeyMaps instance that setupHotKey
                // fills. Showing and then hiding it makes its window handle exist without leaving
                // it visible, since the hotkeys are registered against that handle.
                m_keyCaptureForm = new MyInternalForm(m_shortcutKeyMaps);
                m_keyCaptureForm.Show();
                m_keyCaptureForm.Hide();
                iHwnd = m_keyCaptureForm.Handle;
            }
            // Each map key is the atom that GlobalAddAtom returned in setupHotKey. It serves both
            // as the hotkey id to unregister and as the atom to delete.
            foreach (int key in m_shortcutKeyMaps.Keys)
            {
                UnregisterHotKey(iHwnd, key);
                GlobalDeleteAtom(key);
            }

            m_shortcutKeyMaps.Clear();
        }

        /// <summary>
        /// Clears all hotkeys, then registers one per configured phone action. The unload step also
        /// ensures m_keyCaptureForm has a handle before setupHotKey reads it.
        /// </summary>
        private void reloadShortcutKeys()
        {
            unloadShortcutKeys();

            setupHotKey("PhoneActionAnswer", delegate(object a, EventArgs b)
            {
                this.SoftPhoneState.DeviceState.Controller.PerformAnswer();
            });
            setupHotKey("PhoneActionHangup", delegate(object a, EventArgs b)
            {
                this.SoftPhoneState.DeviceState.Controller.PerformHangup();
            });
            // Cancel goes to the softphone connector while it is connected, and to the device
            // controller otherwise.
            setupHotKey("PhoneActionCancel", delegate(object a, EventArgs b)
            {
                // If Softphone is in use assume that we want to use the SoftphoneConnector to hangup the call.
                if (SoftPhoneState.SoftphoneConnector.IsConnected)
                {
                    SoftPhoneState.SoftphoneConnector.PressCancel();
                }
                else
                {
                    this.SoftPhoneState.DeviceState.Controller.PerformCancel();
                }

            });
            setupHotKey("PhoneActionHold", delegate(object a, EventArgs b)
            {
                this.SoftPhoneState.DeviceState.Controller.PerformHold();
            });
            setupHotKey("PhoneActionDialNumber", delegate(object a, EventArgs b)
            {
                phoneLinesView1.SetFocusOnDial();
            });
            setupHotKey("PhoneActionConsult", delegate(object a, EventArgs b)
            {
                this.SoftPhoneState.DeviceState.Controller.PerformConsult(String.Empty);
            });
            setupHotKey("PhoneActionTransfer", delegate(object a, EventArgs b)
            {
                this.SoftPhoneState.DeviceState.Controller.PerformTransfer();
            });
            setupHotKey("PhoneActionConference", delegate(object a, EventArgs b)
            {
                this.SoftPhoneState.DeviceState.Controller.PerformConference();
            });
            setupHotKey("PhoneActionSplit", delegate(object a, EventArgs b)
            {
                this.SoftPhoneState.DeviceState.Controller.PerformSplit();
            });
            setupHotKey("PhoneActionCampon", delegate(object a, EventArgs b)
            {
                this.SoftPhoneState.DeviceState.Controller.PerformCampon();
            });
            setupHotKey("PhoneActionCallback", delegate(object a, EventArgs b)
            {
                this.SoftPhoneState.DeviceState.Controller.PerformCallBack();
            });
            setupHotKey("PhoneActionLeaveMsg", delegate(object a, EventArgs b)
            {
                this.SoftPhoneState.DeviceState.Controller.PeformSendCallbackMsg();
            });
            setupHotKey("PhoneActionRetreive", delegate(object a, EventArgs b)
            {
                this.SoftPhoneState.DeviceState.Controller.PerformRetreive();
            });
            setupHotKey("PhoneActionSwap", delegate(object a, EventArgs b)
            {
                this.SoftPhoneState.DeviceState.Controller.PerformSwap();
            });
            // Mute acts only through the softphone connector; while it is disconnected, this key
            // does nothing.
            setupHotKey("PhoneActionMute", delegate(object a, EventArgs b)
            {
                if (SoftPhoneState.SoftphoneConnector.IsConnected)
                {
                    SoftPhoneState.SoftphoneConnector.ToggleMute();
                }
            });
            // Toggles auto-answer by sending the inverse of the current AutoAnswer flag. Failures
            // are logged rather than escaping the hotkey handler.
            setupHotKey("PhoneActionAutoAnswer", delegate(object a, EventArgs b)
            {
                try
                {
                    this.SoftPhoneState.DeviceState.MonitoredDevice.SetAutoAnswerStatus(!this.SoftPhoneState.DeviceState.AutoAnswer);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Fatal, "MiniPhoneView::toggleAutoAnswer {0} {1}", ex.Message, ex.StackTrace);
                }
            });
            // Redial is forwarded to the same handler as the lines view's redial request, but only
            // when a redial number is stored.
            setupHotKey("PhoneActionRedial", delegate(object a, EventArgs b)
            {
                if (SoftPhoneState.RedialNumber != String.Empty)
                {
                    phoneLinesView1_RequestingRedial(null, EventArgs.Empty);
                }
            });
        }

        /// <summary>
        /// Registers one hotkey for a phone action named by its config key. A missing config row or
        /// a ShortcutKey of 0 means the action has no key, and nothing is added.
        /// </summary>
        private void setupHotKey(string strPhoneAction, EventHandler handler)
        {
            SoftPhoneConfigData.tblShortcutKeysRow row =
                SoftPhoneState.ConfigData.tblShortcutKeys.FindByPKey(strPhoneAction);
            if (row != null)
            {
                if (row.ShortcutKey != 0)
                {
                    // The action name becomes a global atom whose value is both the map key and
                    // the hotkey id, which links the Windows hotkey back to its handler.
                    int key = GlobalAddAtom(strPhoneAction);
                    m_shortcutKeyMaps.Add(key, handler);
                    // ShortcutKey packs two values: the upper 16 bits are passed as the modifier
                    // argument and the lower 16 bits as the key argument. Example: 0x00020041 is
                    // passed as 0x0002 and 0x0041.
                    RegisterHotKey(m_keyCaptureForm.Handle, key,
                        row.ShortcutKey >> 16, row.ShortcutKey & 0xFFFF);
                }
            }
        }

        /// <summary>
        /// Applies the make-busy reason stored in the clicked item's Tag to the logged-in employee.
        /// </summary>
        private void mnuSubSetMKBStatus_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem oMenuItem = (ToolStripMenuItem)sender;
                Guid iPKey = (Guid)oMenuItem.Tag;
                String sKey = SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key;
                // The request is sent only when the first monitored line has a key and an agent is
                // logged in; otherwise the click does nothing. Exceptions, such as a Tag that is
                // not a Guid or a device with no lines, are logged.
                if (sKey != String.Empty && m_agentPKey != Guid.Empty)
                {
                    RealTimeFactory.GetDeviceControlClient().EmployeeSetMKB(SoftPhoneController.LoggedInEmployeeID, iPKey.ToString());
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Fatal, "MiniPhoneView::mnuSubSetMKBStatus_Click {0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Sets do-not-disturb with the clicked reason code, as an employee when an agent is logged
        /// in and as an extension otherwise, and then marks the DND status as on.
        /// </summary>
        private void mnuSubSetDNDStatus_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem oMenuItem = (ToolStripMenuItem)sender;
                Guid iPKey = (Guid)oMenuItem.Tag;
                String reporting = iPKey.ToString();
                String sKey = this.SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key;

                // With an agent logged in, DND requires a non-empty line key. Without an agent,
                // the extension branch below runs without checking the key.
                if (m_agentPKey != Guid.Empty)
                {
                    if (sKey != String.Empty)
                    {
                        RealTimeFactory.GetDeviceControlClient().EmployeeSetDND(SoftPhoneController.LoggedInEmployeeID, reporting, String.Empty);
                        setDNDStatus(true);
                    }
                }
                else
                {
                    // A logged-in hot-desking key takes precedence over the selected extension.
                    // Guid.Empty means none is logged in, so the selected extension is used.
                    RealTimeFactory.GetDeviceControlClient().ExtnSetDND(m_bLoggedInHotDeskAgentOrUserPkey == Guid.Empty ? SoftPhoneState.SelectedExtension : m_bLoggedInHotDeskAgentOrUserPkey, reporting, String.Empty, null);
                    setDNDStatus(true);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Fatal, "MiniPhoneView::mnuSubSetDNDStatus_Click {0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Restores the action buttons, clears the login and logout pressed flags, and refreshes
        /// the two display lines. When controls are globally disabled, nothing changes.
        /// </summary>
        private void reEnableBtnAction(string phoneDisplay0, string phoneDisplay1)
        {
            if (disableControls)
                return;

            setBtnActionState(true);
            m_bLogginPressed = false;
            m_bLogoutPressed = false;
            phoneLinesView1.SetDisplay(phoneDisplay0, phoneDisplay1);
        }

        /// <summary>
        /// Dispatches the login to the ACD or hot-desking method for the given type; any other
        /// LoginType is ignored.
        /// </summary>
        private void LoginDevice(LoginType loginType, bool automaticLogin, Guid DevicePkey, string pin)
        {
            switch(loginType)
            {
                case LoginType.ACD_LOGIN:
                    LoginACDAgent(DevicePkey, automaticLogin, pin);
                    break;
                case LoginType.HOTDESKING_USER_LOGIN:
                    LoginHotDeskingUser(DevicePkey, automaticLogin, pin);
                    break;
            }
        }

        /// <summary>
        /// Chooses the PIN for a login and then calls LoginDevice. Non-supervisors use the
        /// profile's saved PIN if there is one; with no saved PIN or a public profile, they either
        /// try a blank PIN (ignorePrompt) or are asked for one. Supervisors are prompted only for
        /// hot-desking user logins.
        /// </summary>
        private void PromptForLoginPin(LoginType loginType, bool automaticLogin, Guid DevicePkey, bool ignorePrompt)
        {
            if (!jaltaRen.WinForm_Applications.ClientShell.Winforms.PINLogin.LoginPinState.isEmployeeSupervisor())
            {
                bool isPublic = SoftPhoneController.IsPublicProfile();

                if (loginPinState != null)
                {
                    string loginPin = null;

                    // The non-short-circuit | evaluates both operands. Either the unsaved-PIN
                    // marker or a public profile leads to the no-saved-PIN path.
                    if (loginPinState.LoginPin.Equals(jaltaRen.WinForm_Applications.ClientShell.Winforms.PINLogin.LoginPinState.UNSAVED_PIN) | isPublic)
                    {
                        // Both menu handlers in this code pass true, so a menu click with no saved
                        // PIN tries a blank PIN instead of showing the dialog.
                        if (ignorePrompt)
                        {
                            AttemptToLoginDeviceWithBlankPIN(loginType, DevicePkey);
                            return;
                        }

                        // Re-enables the failure message for this interactive attempt.
                        // AttemptToLoginDeviceWithBlankPIN sets the flag to true, so a wrong-PIN
                        // failure there posts no error.
                        this.hideLoginFailMsg = false;
                        // The dialog's constructor flag is the inverse of isPublic.
                        using (jaltaRen.WinForm_Applications.ClientShell.Winforms.PINLogin.PinLoginForm configWin = new jaltaRen.WinForm_Applications.ClientShell.Winforms.PINLogin.PinLoginForm(!isPublic))
                        {
                            configWin.TopMost = true;
                            configWin.Load += new EventHandler(configWin_Load);

                            // Cancelling the dialog skips the login entirely. On OK, the entered
                            // PIN and the remember-PIN choice are taken.
                            if (configWin.ShowDialog() == DialogResult.OK)
                            {
                                loginPin = configWin.loginPin;
                                saveLoginPin = configWin.isRememberPinChecked;
                                LoginDevice(loginType, automaticLogin, DevicePkey, loginPin);
                            }

                            // The Load handler is detached before the form is disposed, whichever
                            // way the dialog closed.
                            configWin.Load -= new EventHandler(configWin_Load);
                        }
                    }
                    else
                    {
                        // A saved PIN is used directly, and no dialog is shown.
                        loginPin = loginPinState.LoginPin;
                        Logger.Log(Level.Info, "PIN found in profile.");
                        LoginDevice(loginType, automaticLogin, DevicePkey, loginPin);
                    }
                }
                else
                {
                    Logger.Log(Level.Fatal, "LoginPinState is null");
                }
            }
            else
            {
                // Supervisors can login as hotdesking users without a pin specified
                string loginPin = null;
                // Supervisors are prompted only for hot-desking user logins, and a cancelled
                // dialog returns without logging in. Their ACD logins proceed with a null PIN.
                if (loginType == LoginType.HOTDESKING_USER_LOGIN)
                {
                    using (jaltaRen.WinForm_Applications.ClientShell.Winforms.PINLogin.PinLoginForm configWin = new jaltaRen.WinForm_Applications.ClientShell.Winforms.PINLogin.PinLoginForm(false))
                    {
                        configWin.TopMost = true;
                        configWin.Load += new EventHandler(configWin_Load);

                        if (configWin.ShowDialog() == DialogResult.OK)
                        {
                            loginPin = configWin.loginPin;
                        }
                        else
                        {
                            configWin.Load -= new EventHandler(configWin_Load);
                            return;
                        }

                        configWin.Load -= new EventHandler(configWin_Load);
                    }

                }
                LoginDevice(loginType, automaticLogin, DevicePkey, loginPin);
            }
        }

        /// <summary>
        /// Starts an ACD login for the agent whose Guid is in the clicked item's Tag; an unknown
        /// key does nothing.
        /// </summary>
        private void mnuSubACDAgentLogin_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem oMenuItem = (ToolStripMenuItem)sender;
            Guid iPKey = (Guid)oMenuItem.Tag;
            ApplicationData.tblConfig_AgentRow r = SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Agent.FindByPkey(iPKey);

            if (r != null)
            {
                // The licence check runs before the login attempt, and a missing provider counts
                // as no limit.
                bool licenseLimitReached = (WinForm_Applications.ClientShell.Configuration.App.GetConcurrentAgentsProvider != null) && !WinForm_Applications.ClientShell.Configuration.App.GetConcurrentAgentsProvider.IsVoiceLicenseAvailable();

                Logger.Log(Level.Info, new Token(typeof(MiniPhoneView)), "Login initiated from CCC Phoneset Manager by agent: [{0}]", r.Reporting);

                // Obtain the agent login pin only if the agent is hot desking. This eliminates the need to prompt all agents for a pin.
                if (isAgentHotDesking(r.FKNode))
                {
                    // Hot-desking agents go through PIN selection with ignorePrompt set, so a
                    // blank PIN is tried first when none is saved. Other agents log in directly
                    // with a null PIN.
                    PromptForLoginPin(LoginType.ACD_LOGIN, false, iPKey, true);
                    Logger.Log(Level.Info, "Hotdesking ACD agent login.");
                }
                else
                {
                    LoginACDAgent(iPKey, false, null);
                    Logger.Log(Level.Info, "Standard ACD agent login.");
                }

                // The licence warning is shown after the login call has returned, whatever its
                // outcome.
                if (licenseLimitReached)
                {
                    Logger.Log(Level.Warning,
                               new Token(typeof(MiniPhoneView)),
                               "CCC Phoneset Manager - login failed for agent [{0}] due to [{1}]",
                               r.Reporting,
                               MyResources.NoVoiceAgentLicenseMessage);
                    MessageBox.Show(string.Format("{0} - {1}", MyResources.LoginFailedTitle, MyResources.NoVoiceAgentLicenseMessage),
                            MyResources.LoginFailedTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Logs an ACD agent in on the monitored device, either as a regular ACD login against the
        /// soft phone's node and extension DN or as an external hot-desking login. On success,
        /// m_bLoggedInHotDeskAgentOrUserPkey holds the agent's key and the PIN goes to savePin.
        /// Failures are routed to HandleLoginFailure or ProcessLoginException, and the finally
        /// block restores the buttons.
        /// </summary>
        private void LoginACDAgent(Guid agtPKey, bool automaticReLogin, string pin)
        {
            string hotDeskingUserReporting = string.Empty;
            string reporting = string.Empty;
            try
            {
                Guid agentPKey = agtPKey;
                ApplicationData.tblConfig_AgentRow agtRow = SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Agent.FindByPkey(agentPKey);
                if (agtRow != null)
                {
                    // For hot-desking agents, the reporting code is kept for SetHotDeskingMonitor
                    // and the UserIDChanged handler is detached. For other agents the PIN is
                    // discarded, so savePin receives null.
                    if (isAgentHotDesking(agtRow.FKNode))
                    {
                        hotDeskingUserReporting = agtRow.Reporting;
                        SoftPhoneState.DeviceState.UserIDChanged -= DeviceState_UserIDChanged;
                    }
                    else
                    {
                        pin = null;
                    }

                    // handling FailoverAgentRow
                    if (!agtRow.IsFKFailOverNull())
                    {
                        // Agents with a failover entry show the logging-in status, with login
                        // marked as pressed and logout as not pressed.
                        this.m_bLogginPressed = true;
                        this.m_bLogoutPressed = !m_bLogginPressed;
                        phoneLinesView1.SetDisplay(MyResources.StatusLogginIn, string.Empty);
                    }

                    reloadMKBMenu();
                    reloadDNDMenu();

                    // Buttons stay disabled during the device call. They are re-enabled after
                    // success, or by reEnableBtnAction in the finally block.
                    this.setBtnActionState(false);
                    reporting = agtRow.Reporting;
                    deviceName = agtRow.GetStateRow().FullNameReverse;

                    // DN number needs to be reported on QUEUE packets for intra-cluster hotdesking support
                    ExtensionInfo xtn = this.SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit == ExternalHotDeskingType.None ? getExtensionInfo(this.SoftPhoneState.SelectedExtension) : default(ExtensionInfo);

                    // xtn is looked up only when there is no external hot-desking type. Otherwise
                    // it holds a default value, and its DN is not used.
                    if (this.SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit == ExternalHotDeskingType.None)
                    {
                        this.SoftPhoneState.DeviceState.MonitoredDevice.SetACDLoginStatus(this.SoftPhoneState.GetNodeID(this.SoftPhoneState.SoftPhoneNode), agtRow.Reporting, true, pin, xtn.DN);
                        Logger.Log(Level.Info, "Logged in ACD agent: " + agtRow.Reporting);
                    }
                    else
                    {
                        this.SoftPhoneState.DeviceState.MonitoredDevice.SetExternalHotDskUsrLoginStatus(agtRow.Reporting, pin, true);
                        this.SoftPhoneState.DeviceState.MonitoredDevice.HotDeskUserType = HotDeskUserType.ExternalHotDeskAgent;
                        Logger.Log(Level.Info, "Logged in External Hotdesking ACD agent: " + agtRow.Reporting);
                    }

                    if (hotDeskingUserReporting != string.Empty)
                    {
                        SetHotDeskingMonitor(hotDeskingUserReporting);
                    }

                    // setBtnActionState(true) runs while the key is Guid.Empty, and the agent's
                    // key is stored only afterwards. The finally block reads this field to tell a
                    // completed hot-desking login from one that left it empty.
                    m_bLoggedInHotDeskAgentOrUserPkey = Guid.Empty;
                    setBtnActionState(true);
                    m_bLoggedInHotDeskAgentOrUserPkey = agtPKey;
                    this.savePin(pin);
                }
            }
            catch (CallControlClientException cce)
            {
                HandleLoginFailure(cce, automaticReLogin, agtPKey, reporting, pin, LoginType.ACD_LOGIN);
            }
            catch (Exception ex)
            {
                ProcessLoginException(ex, LoginType.ACD_LOGIN);
            }
            finally
            {
                // A hot-desking login that leaves the key empty resets the monitor to the selected
                // extension. Otherwise, on a manual login with auto-launch enabled, the Ignite
                // executable in the install directory is started once, tracked by IgniteIsRunning.
                if (hotDeskingUserReporting != string.Empty && m_bLoggedInHotDeskAgentOrUserPkey == Guid.Empty)
                {
                    this.SoftPhoneController.ResetMonitor(this.SoftPhoneState.SelectedExtension, false);
                }
                //Prevent igniteapp from being launched multiple times by automatic re-logins
                else if (!automaticReLogin && this.SoftPhoneState.AutoLaunchIgnite && !IgniteIsRunning)
                {
                    // Auto-launch Ignite to allow for commlog code execution
                    string s = new StringBuilder("\"").Append(Path.Combine(jaltaRen.BAL.Settings.Common.InstallDir, @"Applications\Ignite\Ignite.exe")).Append("\"").ToString();
                    // The path is wrapped in double quotes so that spaces in the install directory
                    // stay inside one argument.
                    TokenReplacer.PopShellCommand(s);

                    IgniteIsRunning = true;
                }

                // Runs on every path, restoring the buttons and showing the softphone connector's
                // first two display lines.
                reEnableBtnAction(SoftPhoneState.SoftphoneConnector.PhoneDisplay[0], SoftPhoneState.SoftphoneConnector.PhoneDisplay[1]);
            }
        }


        /// <summary>
        /// Reports a failed ACD or hot-desking login according to the MiTAI return code carried by
        /// the exception.
        /// </summary>
        private void HandleLoginFailure(CallControlClientException cce, bool automaticReLogin, Guid agtPKey, string reporting, string pin, LoginType loginType)
        {
            int returnCode = cce.MitaiReturnCode;

            // The error is posted unless this is a wrong-PIN failure while hideLoginFailMsg is
            // set, which is the case for the blank-PIN attempt.
            if (!hideLoginFailMsg || returnCode != (int)MITAI_RETURN_CODE.EMP_WRONG_PIN)
            {
                PostErrorMessage(loginType == LoginType.ACD_LOGIN ? "Agent" : "HotDeskingUser", loginType == LoginType.ACD_LOGIN ? "AgentLoginToAllGroups" : "HotdeskingUserLogin", ((MITAI_RETURN_CODE)returnCode).ToString());
            }

            switch (returnCode)
            {
                // Not-in-all-groups failures show a dialog only on manual logins. Automatic
                // re-logins get only the posted error.
                case (int)MITAI_RETURN_CODE.EMP_NOT_AGENT_IN_ALL_GROUPS:
                case (int)MITAI_RETURN_CODE.EMP_NOT_HOTDESKINGUSER_IN_ALL_GROUPS:
                    if (!automaticReLogin)
                    {
                        ProcessLoginException(cce, loginType);
                        string msg = loginType == LoginType.ACD_LOGIN ? MyResources.ACDLoginFailedMessage : MyResources.HotDeskingUserLoginFailedMessage;
                        MessageBox.Show(msg, MyResources.TrayIconTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    break;
                // A wrong PIN is handed to processLoginFailedMessage with the same key, reporting
                // code and PIN, instead of going to ProcessLoginException.
                case (int)MITAI_RETURN_CODE.EMP_WRONG_PIN:
                    processLoginFailedMessage(loginType, false, agtPKey, reporting, pin);
                    break;
                // Reaching the login limit shows the no-licences message for both login types.
                case (int)MITAI_RETURN_CODE.EMP_LOGIN_MAX_ALLOWED:
                    ProcessLoginException(cce, loginType);
                    MessageBox.Show(MyResources.ACDLoginNoLicenses, MyResources.TrayIconTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;
                default:
                    ProcessLoginException(cce, loginType);
                    break;
            }
        }

        /// <summary>
        /// Starts a hot-desking user login for the Guid in the clicked item's Tag. For
        /// non-supervisors, a blank PIN is tried first when no PIN is saved.
        /// </summary>
        private void mnuSubHotDeskingUserLogin_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem oMenuItem = (ToolStripMenuItem)sender;
            Guid iPKey = (Guid)oMenuItem.Tag;
            PromptForLoginPin(LoginType.HOTDESKING_USER_LOGIN, false, iPKey, true);
        }

        /// <summary>
        /// Logs in with string.Empty rather than null as the PIN. It sets hideLoginFailMsg so that
        /// a wrong-PIN failure is not posted as an error.
        /// </summary>
        private void AttemptToLoginDeviceWithBlankPIN(LoginType loginType, Guid devicePkey)
        {
            this.hideLoginFailMsg = true;
            Logger.Log(Level.Info, "[Softphone/PSM] - Attempting to login with a blank PIN.");

            switch(loginType)
            {
                case LoginType.ACD_LOGIN:
                    LoginACDAgent(devicePkey, false, string.Empty);
                    break;
                case LoginType.HOTDESKING_USER_LOGIN:
                    LoginHotDeskingUser(devicePkey, false, string.Empty);
                    break;
            }
        }
        #endregion
    }
}
