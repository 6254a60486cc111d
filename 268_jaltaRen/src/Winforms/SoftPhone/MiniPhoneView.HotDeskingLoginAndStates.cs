/*
 * Handles hot-desking and ACD agent login and logout, the login, logout, MKB, DND and
 * reseize-timer menus, and dialing and redialing from the phone toolbar for the mini phone view. A
 * hot-desking login looks up the extension row, sets the login status on the monitored device, and
 * then records the extension pkey, a logged-in flag and the PIN. CallControlClientException
 * failures go to HandleLoginFailure; any other exception is only logged. setLoginState works out
 * who is logged in, reloads or clears the login menus, and swaps agent monitors in the
 * MonitorManager. LogOutAgent undoes a login along one of two paths. Most menu setters re-invoke
 * themselves on the UI thread first, and all of this code shares fields such as m_agentPKey and
 * isHotDeskingUserLoggedIn.
 */
#region using

using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.XPath;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Client.CallControl;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;
using jaltaRen.UC.ClientCtrl;
using jaltaRen.CallControl.Toolkit.Proserv;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Extensions.PluginFramework;
using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Controls;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.PINLogin;


#endregion

namespace jaltaRen.WinForms.SoftPhone
{
    public partial class MiniPhoneView : WindowsFormControlView
    {
        #region LoginHotDeskingUser

        /// <summary>
        /// Nothing is logged in when no extension row matches the pkey; only the finally block
        /// runs. The internal or external login call is chosen by the hot-desking type the phone
        /// was started with, not by anything on the row.
        /// </summary>
        private void LoginHotDeskingUser(Guid extensionPKey, bool automaticReLogin, string pin)
        {
            // Starts empty so HandleLoginFailure still gets a string if the lookup throws before
            // the row's reporting DN is read.
            string reporting = string.Empty;
            try
            {
                ApplicationData.tblConfig_ExtensionRow extRow = SoftPhoneState.GetCccDataAdapter().Data.tblConfig_Extension.FindByPkey(extensionPKey);
                if (extRow != null)
                {
                    // The logging-in status text and the pressed flags are set only when the row
                    // has a failover key. m_bLogoutPressed is always kept as the inverse of
                    // m_bLogginPressed.
                    if(!extRow.IsFKFailOverNull())
                    {
                        m_bLogginPressed = true;
                        m_bLogoutPressed = !m_bLogginPressed;
                        phoneLinesView1.SetDisplay(MyResources.StatusLogginIn, string.Empty);
                    }
                    reporting = extRow.Reporting;
                    deviceName = extRow.Name;
                    // Action buttons are disabled while the device call runs and re-enabled on
                    // success. reEnableBtnAction in the finally block also runs after a failure.
                    setBtnActionState(false);
                    // For an external login, HotDeskUserType is set to External. LogOutAgent reads
                    // that value later to choose the external logout call and to tear down the
                    // view.
                    if (this.SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit == ExternalHotDeskingType.None)
                    {
                        SoftPhoneState.DeviceState.MonitoredDevice.SetHotDskUsrLoginStatus(extRow.Reporting, pin, true);
                        Logger.Log(Level.VERBOSE, "MiniPhoneView::LoginHotDeskingUser - Logged in Hotdesking user: " + extRow.Reporting);
                    }
                    else
                    {
                        SoftPhoneState.DeviceState.MonitoredDevice.SetExternalHotDskUsrLoginStatus(extRow.Reporting, pin, true);
                        SoftPhoneState.DeviceState.MonitoredDevice.HotDeskUserType = jaltaRen.CallControl.Events.HotDeskUserType.External;
                        Logger.Log(Level.VERBOSE, "MiniPhoneView::LoginHotDeskingUser - Logged in External Hotdesking user: " + extRow.Reporting);
                    }
                    setBtnActionState(true);
                    // These fields are set only after the login call returns without throwing, so
                    // a failed login leaves the previous values in place.
                    m_bLoggedInHotDeskAgentOrUserPkey = extensionPKey;
                    isHotDeskingUserLoggedIn = true;
                    savePin(pin);
                }
            }
            catch (CallControlClientException ccEx)
            {
                // A call-control failure keeps the reporting DN, PIN and pkey so the failure
                // handler can retry; other exceptions are only logged.
                HandleLoginFailure(ccEx, automaticReLogin, extensionPKey, reporting, pin, LoginType.HOTDESKING_USER_LOGIN);
            }
            catch (Exception ex)
            {
                ProcessLoginException(ex, LoginType.HOTDESKING_USER_LOGIN);
            }
            finally
            {
                // This runs after success, after failure and when no row was found. It reads
                // PhoneDisplay entries 0 and 1.
                reEnableBtnAction(SoftPhoneState.SoftphoneConnector.PhoneDisplay[0], 
                    SoftPhoneState.SoftphoneConnector.PhoneDisplay[1]);
            }
        }

        /// <summary>
        /// Writes the exception message and stack trace to the error log.
        /// </summary>
        private static void ProcessLoginException(Exception ex, LoginType loginType)
        {
            string messageType = loginType == LoginType.ACD_LOGIN ? "ACD Agent" : "Hot Desking";
            Logger.Log(Level.ERROR, "MiniPhoneView::ProcessLoginException {0} {1}", ex.Message, ex.StackTrace);
        }

        /// <summary>
        /// m_bLoginPin is updated on every call. The PIN is persisted only while saveLoginPin is
        /// set, and the flag is then cleared, so a later login is not persisted unless the flag is
        /// set again.
        /// </summary>
        private void savePin(string pin)
        {
            m_bLoginPin = pin;
            if (saveLoginPin)
            {
                loginPinState.LoginPin = pin;
                loginPinState.savePin();
                saveLoginPin = false;
            }
        }

        /// <summary>
        /// Logs the login type and DN, resets the stored PIN to UNSAVED_PIN, and shows the
        /// invalid-PIN box unless that is suppressed. It then prompts again with the same login
        /// type and device pkey, so a wrong PIN leads straight into another attempt.
        /// </summary>
        private void processLoginFailedMessage(LoginType loginType, bool automaticLogin, Guid devicePkey, string reporting, string pin)
        {
            Logger.Log(Level.VERBOSE, "Login type [{0}]", loginType == LoginType.ACD_LOGIN ? "ACD Login" : "Hotdesking User Login");
            Logger.Log(Level.VERBOSE, "Automatic Login [{0}]", automaticLogin);
            Logger.Log(Level.VERBOSE, "Login Failed: Reporting DN [{0}]", reporting);

            loginPinState.LoginPin = LoginPinState.UNSAVED_PIN;
            if (!hideLoginFailMsg)
            {
                MessageBox.Show(MyResources.InvalidPINMessage, MyResources.TrayIconTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            //try to login again with PIN.
            PromptForLoginPin(loginType, automaticLogin, devicePkey, false);
        }

        /// <summary>
        /// The row takes the deviceName set during the last hot-desking login and the current time
        /// as a string. AcceptChanges commits the new row in the error monitor table.
        /// </summary>
        private void PostErrorMessage(string DeviceType, string Command, string ErrorCode)
        {
            ApplicationData.ErrorMonitorDataTable errTable = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().ErrorMonitor;
            errTable.AddErrorMonitorRow(deviceName, DeviceType, Command, ErrorCode, DateTime.Now.ToString());
            errTable.AcceptChanges();
        }

        /// <summary>
        /// Returns false when the node is missing or has no MiTAI attribute rows. Only the first
        /// attribute row's HasACDHotDesking flag is read.
        /// </summary>
        private bool isAgentHotDesking(Guid nodePKey)
        {
            bool isHotDeskingOn = false;
            ApplicationData appData = this.SoftPhoneState.GetEnterpriseData().Data;
            ApplicationData.tblEnterpriseConfig_NodeRow nodeRow = appData.tblEnterpriseConfig_Node.FindByPkey(nodePKey);
            if (nodeRow != null)
            {
                ApplicationData.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[] rows = nodeRow.GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows();
                if (rows != null && rows.Length > 0)
                {
                    isHotDeskingOn = rows[0].HasACDHotDesking;
                }
            }
            return isHotDeskingOn;
        }

        #endregion

        #region setStates

        /// <summary>
        /// Recomputes the login state from the ACD flag and agent string, updates the menus and
        /// agent monitors to match, and refreshes the join/leave menu and agent icon.
        /// </summary>
        private void setLoginState(bool acdAgtLoggedIn, string strACDAgent)
        {
            bool blHotdskUserLoggedIn;

            // The caller is read from stack frame 1 for logging only. The try keeps a failure
            // there from stopping the state update.
            try
            {
                StackTrace stackTrace = new StackTrace();
                string invoker = stackTrace.GetFrame(1).GetMethod().Name;

                Logger.Log(Level.DEBUG, "MiniPhoneView::setLoginState - SetLoginState invoked by method: {0} with parameter acdLoggedIn [{1}], strACDAgent [{2}]", invoker, acdAgtLoggedIn, strACDAgent);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "MiniPhoneView::setACDLoginState - failed to get invoker method. {0} {1}", ex.Message, ex.StackTrace);
            }

            // A hot-desk user counts as logged in when the device has a registration DN and no ACD
            // agent string, or when the monitored device reports an external hot-desk user. For
            // example, RegistrationDN "5001" with strACDAgent "" gives true; a non-empty agent on
            // a non-external device gives false. With no DeviceState the result is false.
            blHotdskUserLoggedIn = false;
            if (this.SoftPhoneState.DeviceState != null)
            {
                if((this.SoftPhoneState.DeviceState.RegistrationDN != "" && strACDAgent == "")
                    ||
                    (this.SoftPhoneState.DeviceState.MonitoredDevice.IsExtHotDeskUser))
                    blHotdskUserLoggedIn = true;
            }
            
			// Without an ACD agent, the ACD login menu is reloaded only if the identity has agent
			// IDs. The hot-desking menu is reloaded only when no hot-desk user is logged in;
			// otherwise both menus are cleared so no second login is offered.
			if (acdAgtLoggedIn == false)
			{
				UserIdentity identity = WinForm_Applications.ClientShell.Configuration.App.GetIdentity();
				if (identity.AgentIDs != null && identity.AgentIDs.Length > 0)
				{
					reloadACDLoginMenu();
				}

				if (blHotdskUserLoggedIn == false)
				{
					reloadHotDeskingUserLoginMenu();
				}
				else
				{
					clearACDLoginMenu();
					clearHotDeskingUserLoginMenu();
				}
				// A tracked agent's stateless and agent monitors are removed only while the
				// realtime client exists and is logged in. m_agentPKey is cleared in every case,
				// so a removal that was skipped or failed is not retried here.
				if (m_agentPKey != Guid.Empty)
				{
                    try
                    {
                              if (RealTimeFactory.GetRealtimeClient() != null)
                              {
                                  if (RealTimeFactory.GetRealtimeClient().IsLoggedIn())
                                  {
                                      string agentDN = GetAgentReportingDN();
                                      Logger.Log(Level.VERBOSE, "MiniPhoneView::setLoginState - Removing the agent monitor on agent DN: {0}", agentDN);

                                      WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveStatelessMonitor(eDATA_TYPE.NONE, m_agentPKey);
                                      WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveAgentMonitor(m_agentPKey);
                                      CccObjectModel.AgentLoggedIn = null;
                                      Logger.Log(Level.VERBOSE, "MiniPhoneView::setLoginState - Successfully removed the agent monitor on agent DN: {0}", agentDN);
                                      m_bAgentMonitorAdded = false;
                                  }
                                  else
                                  {
                                     Logger.Log(Level.ERROR, "MiniPhoneView::setACDLoginState - Attempting to remove agent monitor while RTClient is disconnected");
                                  }
                              }                        
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, "MiniPhoneView::setACDLoginState - failed removing agent monitor! {0} {1}", ex.Message, ex.StackTrace);
                    }
					m_agentPKey = Guid.Empty;

				}

			}
			else
			{
				// While an ACD agent is logged in, neither login menu is offered.
				clearACDLoginMenu();
				clearHotDeskingUserLoginMenu();
			}

			// This runs after the login menus were reloaded or cleared. It clears the login
			// drop-downs itself whenever login is disabled.
			setLoginStateAdjustMenus(acdAgtLoggedIn, blHotdskUserLoggedIn);

			if (acdAgtLoggedIn || blHotdskUserLoggedIn)
			{
                reEnableBtnAction(SoftPhoneState.SoftphoneConnector.PhoneDisplay[0],
                    SoftPhoneState.SoftphoneConnector.PhoneDisplay[1]);
			}


			if (acdAgtLoggedIn)
			{
				AgentDataHelper agentDataAdapter = this.SoftPhoneState.GetAgentDataAdapter();
				// The agent pkey is looked up on the agent's own node when IsExtAgtOnDifferentPBX
				// is true, otherwise on the softphone's node. An empty result leaves the monitors
				// and m_agentPKey untouched, but the MKB menu is still reloaded.
				Guid agentNodePKey = agentDataAdapter.GetNodeForAgent(strACDAgent);
				
				Guid agentPKey = agentDataAdapter.GetAgentPKey(this.SoftPhoneState.IsExtAgtOnDifferentPBX() ? agentNodePKey : this.SoftPhoneState.SoftPhoneNode, strACDAgent);

				if (agentPKey != Guid.Empty)
				{

                    string agentDN = string.Empty;
                    // When an agent was already tracked, its monitors are removed before the new
                    // ones are added. The DN fetched during that removal is reused below.
                    if (m_agentPKey != Guid.Empty)
                    {
                        try
                        {
                              if (RealTimeFactory.GetRealtimeClient() != null)
                              {
                                  if (RealTimeFactory.GetRealtimeClient().IsLoggedIn())
                                  {
                                      agentDN = GetAgentReportingDN();
                                      Logger.Log(Level.VERBOSE, "MiniPhoneView::setLoginState - Removing the old agent monitor on agent DN: {0}", agentDN);

                                      WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveStatelessMonitor(eDATA_TYPE.NONE, m_agentPKey);
                                      WinForm_Applications.ClientShell.Configuration.App.MonitorManager.RemoveAgentMonitor(m_agentPKey);
                                      Logger.Log(Level.VERBOSE, "MiniPhoneView::setLoginState - Successfully removed the old agent monitor on agent DN: {0}", agentDN);
                                      m_bAgentMonitorAdded = false;
                                  }
                                  else
                                  {
                                      Logger.Log(Level.ERROR, "MiniPhoneView::setACDLoginState - Attempting to remove old agent monitor while RTClient is disconnected");
                                  }
                              }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.ERROR, "MiniPhoneView::setACDLoginState - failed removing old agent monitor! {0} {1}", ex.Message, ex.StackTrace);
                        }
                        m_agentPKey = Guid.Empty;
					}
                    
					// The new pkey is stored before AgentLoggedIn is built and before the monitors
					// are added with m_agentPKey.
					m_agentPKey = agentPKey;

                    // The DN is fetched only if the old-monitor removal did not already fetch it.
                    if (string.IsNullOrEmpty(agentDN))
                    {
                        agentDN = GetAgentReportingDN();
                    }

                    // AgentLoggedIn is assigned even if the realtime client is disconnected. In
                    // the logout branch above, it is cleared only inside the connected path.
                    CccObjectModel.AgentLoggedIn = new CccObjectModel.AgentInfo()
                                                       {
                                                           DN = agentDN,
                                                           NodeId = this.SoftPhoneState.GetAgentDataAdapter().GetNodeIdForAgent(agentDN),
                                                           Pkey = agentPKey
                                                       };
                    // m_bAgentMonitorAdded becomes true only when both monitors were added while
                    // the realtime client was logged in.
                    try
                    {							
                              if (RealTimeFactory.GetRealtimeClient() != null)
                              {
                                  if (RealTimeFactory.GetRealtimeClient().IsLoggedIn())
                                  {
                                      Logger.Log(Level.VERBOSE, "MiniPhoneView::setLoginState - Adding the agent monitor on agent DN: {0}", strACDAgent);

                                      WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddStatelessMonitor(eDATA_TYPE.NONE, m_agentPKey);
                                      WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddAgentMonitor(m_agentPKey);
                                      Logger.Log(Level.VERBOSE, "MiniPhoneView::setLoginState - Successfully added the agent monitor on agent DN: {0}", strACDAgent);
                                      m_bAgentMonitorAdded = true;
                                  }
                                  else
                                  {
                                      Logger.Log(Level.ERROR, "MiniPhoneView::setACDLoginState - Attempting to add agent monitor while RTClient is disconnected");
                                  }
                              }                        
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.ERROR, "MiniPhoneView::setACDLoginState - failed adding agent monitor! {0} {1}", ex.Message, ex.StackTrace);
                    }
				}

                reloadMKBMenu();
			}

            // Visibility comes from the application data and the current m_agentPKey, which is
            // empty after a logout. The item is enabled only while an ACD agent is logged in.
            // Invoke runs this on the UI thread and waits for it.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                    () =>
                        {
                            mnuJoinLeaveAgentGroup.Visible = DeviceControl.ShouldShowAgentJoinLeave(
                                WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData(),
                                m_agentPKey
                                );
                            mnuJoinLeaveAgentGroup.Enabled = acdAgtLoggedIn;
                        }
                ));
            }
            else
            {
                mnuJoinLeaveAgentGroup.Visible = DeviceControl.ShouldShowAgentJoinLeave(
                    WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData(),
                    m_agentPKey
                    );
                mnuJoinLeaveAgentGroup.Enabled = acdAgtLoggedIn;
            }
            updateBtnAgentStateIcon();
        }

        /// <summary>
        /// When called from another thread, it re-invokes itself on the UI thread and returns.
        /// Logout is enabled if either kind of user is logged in. Login is enabled only when
        /// neither is logged in and the phone did not start as an external hot-desk phone. The tray
        /// items mirror the main menu.
        /// </summary>
        private void setLoginStateAdjustMenus(bool acdAgtLoggedIn, bool hotdskUserLoggedIn)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => setLoginStateAdjustMenus(acdAgtLoggedIn, hotdskUserLoggedIn)));
                return;
            }

            mnuLogout.Enabled = (acdAgtLoggedIn || hotdskUserLoggedIn);
            mnuLogin.Enabled = (acdAgtLoggedIn == false && hotdskUserLoggedIn == false && this.SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit == ExternalHotDeskingType.None);  //No logins when media is a hotdesk user for the same media.
            traymnuLogout.Enabled = mnuLogout.Enabled;
            traymnuLogin.Enabled = mnuLogin.Enabled;
            // For example, an ACD agent logged in disables login, so both login drop-downs are
            // emptied and no stale entries remain.
            if (mnuLogin.Enabled == false && traymnuLogin.Enabled == false)
            {
                mnuLogin.DropDownItems.Clear();
                traymnuLogin.DropDownItems.Clear();
            }
            mnuSetMKB.Enabled = acdAgtLoggedIn;
            traymnuSetMKB.Enabled = mnuSetMKB.Enabled;
            // Without an ACD agent, the MKB drop-downs are emptied and classification-code
            // enforcement is switched off.
            if (acdAgtLoggedIn == false)
            {
                mnuSetMKB.DropDownItems.Clear();
                traymnuSetMKB.DropDownItems.Clear();
                attemptToEnforceClassificationCode(false);
            }
            if (acdAgtLoggedIn || hotdskUserLoggedIn)
            {
                reEnableBtnAction(SoftPhoneState.SoftphoneConnector.PhoneDisplay[0], 
                    SoftPhoneState.SoftphoneConnector.PhoneDisplay[1]);
            }
        }

        /// <summary>
        /// Sets the remove-DND items, refreshes the agent icon, and syncs the IM state. A sync
        /// failure is only logged, so the menu change stands.
        /// </summary>
        private void setDNDStatus(bool enable)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => setDNDStatus(enable)));
                return;
            }

            mnuRemoveDND.Enabled = traymnuRemoveDND.Enabled = enable;
            updateBtnAgentStateIcon();
            try
            {
                syncIMState();
            }
            catch(Exception ex)
            {
                Logger.Log(Level.ERROR, "MiniPhoneView::setDNDStatus {0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// A request to enable is ignored when the monitored device has no ACD agent. A request to
        /// disable is always applied.
        /// </summary>
        private void setMKBStatus(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => setMKBStatus(enabled)));
                return;
            }

            if(enabled && string.IsNullOrEmpty(this.SoftPhoneState.DeviceState.MonitoredDevice.ACDAgent))
            {
                return;
            }

            mnuRemoveMKB.Enabled = enabled;
            traymnuRemoveMKB.Enabled = mnuRemoveMKB.Enabled;

            // If we set our MKB for preview state, we will need to update the agent button icon
            //  to notify our agent that they are out/should be ready for a call.
            updateBtnAgentStateIcon();
            try
            {
                syncIMState();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "MiniPhoneView::setMKBStatus {0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Follows the same pattern as setMKBStatus, for the cancel-reseize-timer items.
        /// </summary>
        private void setReseizeTimerStatus(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => setReseizeTimerStatus(enabled)));
                return;
            }

            mnuCancelReseizeTimer.Enabled = enabled;
            traymnuCancelReseizeTimer.Enabled = mnuCancelReseizeTimer.Enabled;

            updateBtnAgentStateIcon();
            try
            {
                syncIMState();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "MiniPhoneView::setMKBStatus {0} {1}", ex.Message, ex.StackTrace);
            }
        }


        #endregion

        #region event handlers
        /// <summary>
        /// Buttons are disabled before logout. LogOutAgent turns them back on, through
        /// setBtnActionState(true) on success or reEnableBtnAction on error.
        /// </summary>
        private void mnuLogout_Click(object sender, EventArgs e)
        {
            setBtnActionState(false);
            LogOutAgent(false);
        }
        /// <summary>
        /// Chooses between an employee logout and a hot-desk user logout. MiAudioServiceStopped
        /// true keeps the logged-in pkey and hot-desking flag so that state survives the logout.
        /// </summary>
        private void LogOutAgent(bool MiAudioServiceStopped)
        {
            if (SoftPhoneState != null && SoftPhoneState.DeviceState != null && SoftPhoneState.DeviceState.MonitoredDevice != null)
            {
                        bool blHotdskUserLogin = false;

                        bool isExtHotDeskUser = (this.SoftPhoneState.DeviceState.MonitoredDevice.HotDeskUserType == jaltaRen.CallControl.Events.HotDeskUserType.External);

                        // The hot-desk check runs only when there is no ACD agent and either a
                        // resilient agent is set or the user is external. The first line's key is
                        // resolved to an extension pkey on the softphone's node; a match selects
                        // the hot-desk logout path.
                        if (this.SoftPhoneState.DeviceState.ACDAgent == string.Empty && (this.SoftPhoneState.ResilientAgent != Guid.Empty || isExtHotDeskUser))
                        {
							if (this.SoftPhoneState.DeviceState.MonitoredDevice.Lines.Length > 0)
							{
								string strExtKey = this.SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key;
								if (strExtKey != string.Empty)
								{
									Guid extPKey = this.SoftPhoneState.GetCccDataAdapter().GetExtensionPKey(this.SoftPhoneState.SoftPhoneNode, strExtKey);
									if (extPKey != Guid.Empty)
									{
										blHotdskUserLogin = true;
										Logger.Log(Level.DEBUG, "The device is a hot desking user.");
									} 
									else
									{
										Logger.Log(Level.DEBUG, "The agent is on a different media than the extension.");
									}
								}
							} 
							else
							{
								Logger.Log(Level.ERROR, "SoftPhoneState.DeviceState.MonitoredDevice.Lines.Length is 0");
							}
                        }

						// For example, ACD agent "1234" always takes the employee logout path.
						// With no ACD agent and no matching extension on the node, the employee
						// logout path is also taken.
						if (this.SoftPhoneState.DeviceState.ACDAgent != string.Empty || !blHotdskUserLogin)
						{
							try
							{
								// The logging-out status text and pressed flags change only for a
								// resilient agent.
								if (this.SoftPhoneState.ResilientAgent != Guid.Empty)
								{
									m_bLogginPressed = false;
									m_bLogoutPressed = !m_bLogginPressed;
									phoneLinesView1.SetDisplay(MyResources.StatusLogginOut, string.Empty);
								}
								RealTimeFactory.GetDeviceControlClient().EmployeeLogout(SoftPhoneController.LoggedInEmployeeID);
								// m_bIgnoreMonitorReset is set only on the employee logout path,
								// not on the hot-desk path.
								m_bIgnoreMonitorReset = true;
								setBtnActionState(true);
								if (this.SoftPhoneController != null && this.SoftPhoneState.ResilientAgent != Guid.Empty)
								{
									// For a resilient agent, the UserIDChanged handler is detached
									// before the monitor is reset. Removing a new delegate works
									// because delegates compare equal by target and method.
									this.SoftPhoneState.DeviceState.UserIDChanged -= new EventHandler<jaltaRen.Client.CallControl.UserIDEventArgs>(DeviceState_UserIDChanged);
									this.SoftPhoneController.ResetMonitor(this.SoftPhoneState.SelectedExtension, false);
								}

								//false when agent click the X button, true when media's mi audio service is stopped by user
								if (MiAudioServiceStopped == false)
								{
									m_bLoggedInHotDeskAgentOrUserPkey = Guid.Empty;
									isHotDeskingUserLoggedIn = false;
								}
							}
							catch (Exception ex1)
							{
								// On failure the buttons are re-enabled and the login fields keep
								// their values.
								reEnableBtnAction(this.SoftPhoneState.SoftphoneConnector.PhoneDisplay[0],
									this.SoftPhoneState.SoftphoneConnector.PhoneDisplay[1]);
								Logger.Log(Level.ERROR, "MiniPhoneView::mnuLogout_Click {0} {1}", ex1.Message, ex1.StackTrace);
							}
						}
						else
						{
							try
							{
								if (this.SoftPhoneState.ResilientAgent != Guid.Empty)
								{
									m_bLogginPressed = false;
									m_bLogoutPressed = !m_bLogginPressed;
									phoneLinesView1.SetDisplay(MyResources.StatusLogginOut, string.Empty);
								}
								// An internal hot-desk user is logged out with empty DN and PIN.
								// An external user is logged out with a null PIN, and the user
								// type is reset to NillType.
								if (!isExtHotDeskUser)
								{
									this.SoftPhoneState.DeviceState.MonitoredDevice.SetHotDskUsrLoginStatus(string.Empty, "", false);
								}
								else
								{
									this.SoftPhoneState.DeviceState.MonitoredDevice.SetExternalHotDskUsrLoginStatus(string.Empty, null, false);
									this.SoftPhoneState.DeviceState.MonitoredDevice.HotDeskUserType = jaltaRen.CallControl.Events.HotDeskUserType.NillType;
								}
								setBtnActionState(true);
								if (this.SoftPhoneController != null && this.SoftPhoneState.ResilientAgent != Guid.Empty)
								{
									this.SoftPhoneController.ResetMonitor(this.SoftPhoneState.SelectedExtension, false);
								}

								//false when agent click the X button, true when media's mi audio service is stopped by user
								if (MiAudioServiceStopped == false)
								{
									m_bLoggedInHotDeskAgentOrUserPkey = Guid.Empty;
									isHotDeskingUserLoggedIn = false;
								}
							}
							catch (Exception ex2)
							{
								reEnableBtnAction(this.SoftPhoneState.SoftphoneConnector.PhoneDisplay[0],
									this.SoftPhoneState.SoftphoneConnector.PhoneDisplay[1]);
								Logger.Log(Level.ERROR, "MiniPhoneView::mnuLogout_Click {0} {1}", ex2.Message, ex2.StackTrace);
							}
						}

						// The view is torn down for an external user whether or not the logout
						// call threw.
						if (isExtHotDeskUser)
						{
							//tear down becasue external hotdesk user will keep logout after login, and we cannot restart audio/softphone
							tearDownMiniPhoneView();
						}
            }
			else
			{
				Logger.Log(Level.ERROR, "MiniPhoneView::LogOutAgent - Either SoftphoneState, SoftPhoneState.SoftphoneConnector or SoftPhoneState.DeviceState.MonitoredDevice is null");
			}
        }

        /// <summary>
        /// Acts only when the first line has a key and an agent is tracked. A device with no lines
        /// throws on Lines[0], and that is caught and logged.
        /// </summary>
        private void mnuRemoveMKB_Click(object sender, EventArgs e)
        {
            try
            {
                string strExtKey = this.SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key;
                if (strExtKey != string.Empty && m_agentPKey != Guid.Empty)
                {
                        RealTimeFactory.GetDeviceControlClient().EmployeeRemMKB(SoftPhoneController.LoggedInEmployeeID);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "MiniPhoneView::mnuRemoveMKB_Click {0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Uses the same guard as removing MKB, and cancels the reseize timer for the logged-in
        /// employee.
        /// </summary>
        private void mnuCancelReseizeTimer_Click(object sender, EventArgs e)
        {
            try
            {
                string strExtKey = this.SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key;
                if (strExtKey != string.Empty && m_agentPKey != Guid.Empty)
                {
                    RealTimeFactory.GetDeviceControlClient().EmployeeCancelReseizeTimer(SoftPhoneController.LoggedInEmployeeID);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "MiniPhoneView::mnuCancelReseizeTimer_Click {0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Enabling returns early when no ACD agent is set. With a line key and a tracked agent, it
        /// toggles based on the current IsDND value rather than on enable; otherwise
        /// SetDNDStatus(enable) is called on the device. In both cases the menus are then updated
        /// from enable.
        /// </summary>
        private void changeDNDStatus(bool enable)
        {
            try
            {
                // If agent is not logged in, we won't support DND as for right now.
                if (enable && string.IsNullOrEmpty(this.SoftPhoneState.DeviceState.MonitoredDevice.ACDAgent))
                {
                    return;
                }

                string strExtKey = this.SoftPhoneState.DeviceState.MonitoredDevice.Lines[0].Key;
                if (strExtKey != string.Empty && m_agentPKey != Guid.Empty)
                {
                   if (this.SoftPhoneState.DeviceState.IsDND)
                   {
                            RealTimeFactory.GetDeviceControlClient().EmployeeRemDND(SoftPhoneController.LoggedInEmployeeID);
                   }
                   else
                   {
                            RealTimeFactory.GetDeviceControlClient().EmployeeSetDND(SoftPhoneController.LoggedInEmployeeID);
                   }

                }
                else
                {
                    this.SoftPhoneState.DeviceState.MonitoredDevice.SetDNDStatus(enable);
                }
                setDNDStatus(enable);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.ERROR, "MiniPhoneView::changeDNDStatus {0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// A click on the set-DND item is ignored while it has drop-down items. The item count is
        /// read on the UI thread.
        /// </summary>
        private void mnuSetDND_Click(object sender, EventArgs e)
        {
            bool ignoreClick = false;

            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(
                    () => ignoreClick = mnuSetDND.DropDownItems.Count > 0 ? true : false
                    ));
            }
            else
            {
                ignoreClick = mnuSetDND.DropDownItems.Count > 0 ? true : false;
            }

            if (ignoreClick == false)
            {
                changeDNDStatus(true);
            }
        }

        private void mnuRemoveDND_Click(object sender, EventArgs e)
        {
                changeDNDStatus(false);
        }


        /// <summary>
        /// The state is marked dirty only when the visibility actually changes. The toolbar is
        /// resized after each change.
        /// </summary>
        private void mnuViewPhoneToolbar_Click(object sender, EventArgs e)
        {
            if (SoftPhoneState.PhoneToolbarVisible != mnuViewPhoneToolbar.Checked)
            {
                SoftPhoneState.MakeStateDirty();
            }
            this.SoftPhoneState.PhoneToolbarVisible = mnuViewPhoneToolbar.Checked;
            phoneLinesView1.Visible = mnuViewPhoneToolbar.Checked;
            resizeToolbar();
        }

        /// <summary>
        /// Same as the phone toolbar handler, for the functions strip.
        /// </summary>
        private void mnuViewFunctionsToolbar_Click(object sender, EventArgs e)
        {
            if (SoftPhoneState.FunctionsToolbarVisible != mnuViewFunctionsToolbar.Checked)
            {
                SoftPhoneState.MakeStateDirty();
            }
            this.SoftPhoneState.FunctionsToolbarVisible = mnuViewFunctionsToolbar.Checked;
            phoneFunctionsStrip.Visible = mnuViewFunctionsToolbar.Checked;
            resizeToolbar();
        }

        /// <summary>
        /// If no line is available, an error box is shown and the typed number stays. On success
        /// the number becomes the redial number in both state and view, and the input is cleared.
        /// </summary>
        private void phoneLinesView1_RequestingDial(object sender, EventArgs e)
        {
            if (m_deviceController != null)
            {
                if (m_deviceController.PerformNewCall(phoneLinesView1.DialableNumber) == false)
                {
                    System.Windows.Forms.MessageBox.Show(
                    MyResources.ErrorNoLineForNewCall, string.Empty,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Hand);
                }
                else
                {
                    //only update cache if a new call was placed
                    SoftPhoneController.SoftPhoneState.RedialNumber = phoneLinesView1.DialableNumber;
                    phoneLinesView1.SetReDialNumber(phoneLinesView1.DialableNumber);
                    phoneLinesView1.DialableNumber = string.Empty;
                }
            }
        }

        /// <summary>
        /// With a connected softphone, the dial tone is suppressed first and redial is pressed on
        /// the phone. Otherwise the stored RedialNumber is dialed through the device controller,
        /// with the same no-line error box.
        /// </summary>
        private void phoneLinesView1_RequestingRedial(object sender, EventArgs e)
        {
            if (SoftPhoneState.SoftphoneConnector != null && SoftPhoneState.SoftphoneConnector.IsConnected)
            {
                try
                {
					//EOP-3267
                    disableDialTone = true;
					//redial attempt, we will do the readiness check in preview call event
                    SoftPhoneState.SoftphoneConnector.PressRedial();
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.ERROR, "MiniPhoneView::phoneLinesView1_RequestingRedial {0} {1}", ex.Message, ex.StackTrace);
                }
            }
            else
            {
                //fallback to use device controller if softphone is not connected
                if (m_deviceController != null)
                {
                    if (m_deviceController.PerformNewCall(SoftPhoneController.SoftPhoneState.RedialNumber) == false)
                    {
                        System.Windows.Forms.MessageBox.Show(
                            MyResources.ErrorNoLineForNewCall, string.Empty,
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
            }
        }
        #endregion
    }
}
