/*
 * Builds and sizes the soft phone's toolbar, supplies its context menus, and turns incoming call
 * details into screen pops. Most public entry points first check InvokeRequired and re-run
 * themselves on the control's UI thread, so callers on event threads can use them directly. The
 * context-menu handlers return menu data or null, and ContextFunctionalityProvider registers them
 * for the monitor and chat contact list menus. Call information arrives as XML; getQueueDialable
 * and getCallDetailsValuePair parse it, and CheckAndPerformScreenpop then applies the flags that
 * loadScreenPopSettings stored. Those flags stay false until loadScreenPopSettings has run. A
 * named mutex, held in a static field, lets only one soft phone acquire ownership.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data;
using jaltaRen.Monitoring.Client;
using jaltaRen.RTClient;
using jaltaRen.RTStream;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Realtime;
using jaltaRen.UC.ClientCtrl;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;


namespace jaltaRen.WinForms.SoftPhone
{
    public partial class MiniPhoneView : WindowsFormControlView
    {
        /// <summary>
        /// Rebuilds the button panel from scratch on the UI thread. There is one line-appearance
        /// button per monitored line, then Hold, and then Superkey only when this is a softphone.
        /// Each createAndAddToolbarbutton call returns an integer, and their sum becomes the panel
        /// width. Any exception is logged and not rethrown.
        /// </summary>
        public void loadToolbarButtons()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(loadToolbarButtons));
                return;
            }
            try
            {
                this.phoneLinesView1.ButtonPanel.SuspendLayout();
                clearToolbarButtons();

                var requiredWidth = 0;

                if (SoftPhoneState != null
                    && SoftPhoneState.DeviceState != null
                    && SoftPhoneState.DeviceState.MonitoredDevice != null
                    && SoftPhoneState.DeviceState.MonitoredDevice.Lines.Length > 0)
                {
                    // The definition parameter for each line is "value|key", so it carries both
                    // parts of the line's key/value pair.
                    requiredWidth += SoftPhoneState.DeviceState.MonitoredDevice.Lines.Sum(
                        strLine => createAndAddToolbarbutton("jaltaRen.WinForms.SoftPhone.LineAppearencePhoneButtonDefinition, ContactCenterClient", string.Format("{0}|{1}", strLine.Value, strLine.Key)));
                }

                requiredWidth += createAndAddToolbarbutton("jaltaRen.WinForms.SoftPhone.HoldButtonDefinition, ContactCenterClient", string.Empty);

                if (SoftPhoneState.IsSoftphone)
                {
                    requiredWidth += createAndAddToolbarbutton("jaltaRen.WinForms.SoftPhone.SuperkeyButtonDefinition, ContactCenterClient", string.Empty);
                }

                // Layout is resumed only after the width is set, so the added buttons are arranged
                // once against the final width.
                phoneLinesView1.ButtonPanel.Width = requiredWidth;
                phoneLinesView1.ButtonPanel.ResumeLayout();
                phoneLinesView1.ButtonPanel.Invalidate();

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Wraps an Action in a MethodInvoker so lambdas can be marshalled with Control.Invoke
        /// without an explicit delegate type.
        /// </summary>
        void Invoke(Action action)
        {
            Invoke(new MethodInvoker(() => action()));
        }


        /// <summary>
        /// Clicks the first item on the functions strip whose lower-cased text equals text. The
        /// argument is not lower-cased here, so it matches only when the caller passes lowercase
        /// text. Nothing happens when no item matches.
        /// </summary>
        public void PerformButtonClick(string text)
        {
            if (InvokeRequired)
            {
                Invoke(() => PerformButtonClick(text));
                return;
            }
            for (var i = 0; i < phoneFunctionsStrip.Items.Count; i++)
                if (phoneFunctionsStrip.Items[i].Text.ToLower() == text)
                {
                    if (InvokeRequired)
                    {
                        Invoke(new MethodInvoker(() => { phoneFunctionsStrip.Items[i].PerformClick(); }));
                        return;
                    }
                    phoneFunctionsStrip.Items[i].PerformClick();
                    return;
                }
        }

        /// <summary>
        /// Derives the host height from toolbar visibility. A visible phone toolbar adds 52 when
        /// PhoneToolbarSize is 0 and 24 otherwise, and a visible functions strip adds its own
        /// height. For example, size 0 with a 25-pixel strip gives 77. Nothing is resized unless
        /// the parent is a CommandBar.
        /// </summary>
        public void resizeToolbar()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(resizeToolbar));
                return;
            }

            var height = SoftPhoneState.PhoneToolbarVisible ? SoftPhoneState.PhoneToolbarSize == 0 ? 52 : 24 : 0;
            height += SoftPhoneState.FunctionsToolbarVisible ? phoneFunctionsStrip.Height : 0;

            var owner = Parent as CommandBar;

            if (owner != null)
            {
                // The bar keeps its current width and gets the computed height as its minimum. Its
                // parent is then set to the same height.
                owner.MinimumSize = new Size(owner.Bounds.Width, height);
                owner.Parent.Height = height;

                if (owner.Parent is CommandBarForm)
                    owner.Parent.Size = new Size(1000, 110);
            }
        }

        /// <summary>
        /// Shows the configuration dialog modally and on top, after closing the volume control. The
        /// Load handler is attached before ShowDialog and detached before the form is disposed,
        /// whatever the result.
        /// </summary>
        public void ShowConfigMenu()
        {
            // Close the volume control
            frmVolumeControl.CloseVolumeControl();

            var softphoneConfigForm = new SoftPhoneConfig(SoftPhoneController, false)
            {
                TopMost = true
            };

            softphoneConfigForm.Load += configWin_Load;

            if (softphoneConfigForm.ShowDialog() == DialogResult.OK)
            {
                // External hot-desking login happens before the reload, so a User or Agent
                // hot-desk device is logged in before the view re-reads its data.
                if (SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit == ExternalHotDeskingType.User || SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit == ExternalHotDeskingType.Agent)
                {
                    loginExternalHotDeskingDevice();
                }

                //re-do device monitor controller if needed
                if (m_deviceController != null)
                {
                    // When a device controller exists, data is reloaded from the profile;
                    // otherwise the whole view is reinitialised.
                    reloadDataFromProfile(true);
                }
                else
                {
                    invokeReinitView(true);
                }
            }
            else
            {
                //enableSoftphoneMenu may have been unsubscribed, for safety sake reregister, these registers are not add event handler, it should not allow dulicated handler been registered
                ContextFunctionalityProvider.GetInstance().UnregisterForShowMonitorContextMenuEvent(this.enableSoftphoneMenu);
                // Unregistering first means the re-register leaves exactly one subscription,
                // whether or not the handler was still registered.
                ContextFunctionalityProvider.GetInstance().RegisterForShowMonitorContextMenuEvent(this.enableSoftphoneMenu);
                ContextFunctionalityProvider.GetInstance().UnregisterForShowChatContactListContextMenuEvent(this.chatContactListSoftPhoneMenuItem);
                ContextFunctionalityProvider.GetInstance().RegisterForShowChatContactListContextMenuEvent(this.chatContactListSoftPhoneMenuItem);
            }

            softphoneConfigForm.Load -= configWin_Load;
            softphoneConfigForm.Dispose();
        }

        /// <summary>
        /// Builds the Call entry for the chat contact list menu. It returns null unless the event
        /// args are chat args with at least one extension and the device controller can make a new
        /// call. With several extensions, Call gets a submenu with one dial item per non-blank
        /// extension. With exactly one extension, Call dials it directly.
        /// </summary>
        protected ShowContextMenuEventReturnData? chatContactListSoftPhoneMenuItem(object sender, EventArgs e)
        {
            ShowContextMenuEventReturnData? retVal = null;
            if (InvokeRequired)
            {
                // On a worker thread, the result is assigned inside the marshalled delegate, and
                // Invoke blocks until the delegate has run, so retVal is set before it is
                // returned.
                Invoke(new MethodInvoker(() => { retVal = chatContactListSoftPhoneMenuItem(sender, e); }));
            }
            else
            {
                var chatEventArgs = e as jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat.ChatContactListContextMenuEventArgs;
                var menu = new ContextMenuStrip();
                if (chatEventArgs != null && chatEventArgs.Extensions.Count > 0 && m_deviceController.CanMakeNewCall)
                {
                    if (chatEventArgs.Extensions.Count > 1)
                    {
                        var cmiDialNumber = new ToolStripMenuItem(MyResources.PhoneActionCall);
                        var extensionsContextMenu = new ContextMenuStrip()
                        {
                            OwnerItem = cmiDialNumber
                        };
                        foreach (var anExtension in chatEventArgs.Extensions.Where(extension => extension.Trim() != string.Empty))
                        {
                            // Each item's click dials the extension captured for that iteration.
                            extensionsContextMenu.Items.Add(new ToolStripMenuItem(anExtension, null, (o, args) => m_deviceController.PerformBranNewCall(anExtension)));
                        }
                        cmiDialNumber.DropDown = extensionsContextMenu;
                        menu.Items.Add(cmiDialNumber);
                    }
                    else
                    {
                        menu.Items.Add(MyResources.PhoneActionCall, null, (obj, eArg) => m_deviceController.PerformBranNewCall(chatEventArgs.Extensions[0]));
                    }

                    retVal = new ShowContextMenuEventReturnData(menu, MenuTypeOrder.eSoftPhoneCommands);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Offers "send to me" only while at least one line is idle. GetExtensionInState returning
        /// an empty string means there is no idle line, and then the method returns null.
        /// </summary>
        protected ShowCallItemContextReturnData enableSoftphoneCallItemMenu(object sender)
        {
            ShowCallItemContextReturnData retVal = null;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { retVal = enableSoftphoneCallItemMenu(sender); }));
            }
            else
            {
                //if any lines are idle, add menu item to allow sending to me
                if (m_deviceController.GetExtensionInState(StateOfLine.Idle) != string.Empty)
                {
                    retVal = new ShowCallItemContextReturnData(MenuTypeOrder.eSoftPhoneCommands);
                    retVal.AddMenuItem(MyResources.MenuSendToMe,  receiveCall);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Builds the view menu for the monitor context menu. The configure item is included only
        /// when the request comes from this view itself, while the view item is always included.
        /// </summary>
        protected ShowContextMenuEventReturnData? enableSoftphoneMenu(object sender)
        {
            var menu = new ContextMenuStrip();
            if (InvokeRequired)
            {
                // The Func overload of Invoke returns the result computed on the UI thread, which
                // is cast back to the nullable return type.
                return (ShowContextMenuEventReturnData?)Invoke(new Func<ShowContextMenuEventReturnData?>(() => enableSoftphoneMenu(sender)));
            }
            else
            {
                if (sender == this)
                {
                    menu.Items.Add(configureToolStripMenuItem);
                }
                menu.Items.Add(viewToolStripMenuItem);
            }
            var retVal = new ShowContextMenuEventReturnData(menu, MenuTypeOrder.eSoftPhoneViewMenu);
            return retVal;
        }

        /// <summary>
        /// Returns the tray menu only when no line is idle. With no line states at all, All is
        /// true, so the menu is still returned. The menu holds the actions item plus the first item
        /// of each functions-toolbar entry.
        /// </summary>
        protected ShowContextMenuEventReturnData? SystemTraySoftPhoneMenuItem(object sender, SystemTrayEventArgs e)
        {
            ShowContextMenuEventReturnData? retVal = null;
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => { retVal = SystemTraySoftPhoneMenuItem(sender, e); }));
            }
            else
            {
                if (SoftPhoneState.DeviceState.LineStates.Values.All(aState => aState.State != StateOfLine.Idle))
                {
                    var menu = new ContextMenuStrip();
                    menu.Items.Add(traymnuActions);
                    foreach (var key in m_functionsToolbar.Keys)
                    {
                        menu.Items.Add(m_functionsToolbar[key][0]);
                    }

                    retVal = new ShowContextMenuEventReturnData(menu, MenuTypeOrder.eSoftPhoneViewMenu);
                }
            }
            return retVal;
        }
        /// <summary>
        /// Creates the named mutex asking for initial ownership. m_MutexAcquired reports whether
        /// this call created the mutex. When it did not, the handle is disposed and the static
        /// field is cleared, so a false result leaves no handle. The result is also kept in
        /// m_MutexAcquired.
        /// </summary>
        private bool AcquireSoftphoneMutex()
        {
            try
            {
                m_SoftphoneMutex = new System.Threading.Mutex(true, mSoftphoneMutexName, out m_MutexAcquired);
            }
            catch (AbandonedMutexException ame)
            {
                // After an AbandonedMutexException, the handle is disposed and construction is
                // retried once. An exception from the retry is not caught here.
                Logger.Log(Level.Error, "{0} {1}", ame.Message, ame.StackTrace);
                // Release mutex and reacquire so that this instance has control of it.
                DisposeOfSoftphoneMutex();
                m_SoftphoneMutex = new System.Threading.Mutex(true, mSoftphoneMutexName, out m_MutexAcquired);
            }

            if (!m_MutexAcquired)
            {
                Logger.Log(Level.Debug, "Failed to acquire SoftphoneMutex.");

                DisposeOfSoftphoneMutex();
            }
            else
            {
                Logger.Log(Level.Debug, "Successfully acquired SoftphoneMutex.");
            }

            return m_MutexAcquired;
        }

        /// <summary>
        /// Static because the mutex handle lives in a static field shared by every instance of the
        /// view in the process. It is a no-op when there is no handle.
        /// </summary>
        private static void DisposeOfSoftphoneMutex()
        {
            if (m_SoftphoneMutex != null)
            {
                m_SoftphoneMutex.Dispose();
                m_SoftphoneMutex = null;
            }
        }

        /// <summary>
        /// Caches the enterprise screen-pop settings that CheckAndPerformScreenpop reads. Screen
        /// pops are only possible when shell screen pop is allowed and the configured command is
        /// not empty. Whether the pop is a web page comes from the command's key.
        /// </summary>
        private void loadScreenPopSettings()
        {
            var enterprisedataHelper = SoftPhoneState.GetEnterpriseData();
            m_bCanShowExtendedCallInfo = enterprisedataHelper.CanShowExtendedCallInfo;
            var screenPopInfo = enterprisedataHelper.ShellScreenPopCommand;
            m_bCanPerformNewScreenPop = enterprisedataHelper.CanShellScreenPop;
            m_bCanPerformScreenPop = enterprisedataHelper.CanShellScreenPop && screenPopInfo.Value != string.Empty;
            m_bIsScreenPopWebPage = screenPopInfo.Key == (int)eSCREEN_POP_TYPES.WebPage;
            m_strScreenPopCommand = screenPopInfo.Value;

            // For web-page pops, the current UI culture is converted to its language enum. That
            // integer is appended to the command as an OUTPUTLANGCODE query parameter.
            if (enterprisedataHelper.ScreenPopTypeSelected == (int)eSCREEN_POP_TYPES.WebPage)
            {
                string cID = System.Globalization.CultureInfo.CurrentUICulture.Name;
                int LanguageEnum = (int)jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(cID);
                m_strScreenPopCommand += String.Format("&OUTPUTLANGCODE={0}", LanguageEnum);
            }

            m_bCanLoadScreenPopConnector = enterprisedataHelper.CanLoadProServConnector;
        }

        /// <summary>
        /// Acts only when the enabled state actually changes. The agent actions button and the tray
        /// actions item are switched together, and the action timer starts only on a transition to
        /// disabled, so repeated disable calls do not restart it.
        /// </summary>
        private void setBtnActionState(bool enable)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => setBtnActionState(enable)));
                return;
            }

            if (btnAgentActions.Enabled != enable)
            {
                btnAgentActions.Enabled = enable;
                traymnuActions.Enabled = enable;

                if (!enable)
                {
                    startBtnActionTimer();
                }
            }
        }
        /// <summary>
        /// Only the last annotation in the array is appended to the popup; an empty array is
        /// ignored.
        /// </summary>
        private static void MiniPhoneView_AnnotationsReceived(object sender, CallAnnotationsEventArgs e)
        {
            if (e.Annotations.Length > 0)
            {
                frmPopup.AppendCallAnnotation(e.MiTAICallID, e.Annotations.Last());
            }
        }

        /// <summary>
        /// When the realtime client logs in again, this re-adds the agent performance and agent
        /// monitors for the known agent key. m_bAgentMonitorAdded is set only after both monitors
        /// were added without an exception. A client that is not logged in is logged as an error
        /// and no monitor is added.
        /// </summary>
        void Client_LoginRC(SrvrLoginAckEventArgs e)
        {
            try
            {
                if ((m_agentPKey != Guid.Empty) && (RealTimeFactory.GetRealtimeClient() != null))
                {
                    if (RealTimeFactory.GetRealtimeClient().IsLoggedIn())
                    {
                        try
                        {
                            string agentDn = GetAgentReportingDN();
                            Logger.Log(Level.Debug, "MiniPhoneView::Client_LoginRC - RTClient re-logged in, adding the agent monitor on agent DN: {0}", agentDn);
                            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddStatelessMonitor(eDATA_TYPE.AGENT_PERFORMANCE, m_agentPKey);
                            WinForm_Applications.ClientShell.Configuration.App.MonitorManager.AddAgentMonitor(m_agentPKey);
                            Logger.Log(Level.Debug, "MiniPhoneView::Client_LoginRC - RTClient re-logged in, successfully added the agent monitor on agent DN: {0}", agentDn);
                            m_bAgentMonitorAdded = true;
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(Level.Error, "MiniPhoneView::Client_LoginRC - RTClient re-logged in, failed adding agent monitor! {0} {1}", ex.Message, ex.StackTrace);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Error, "MiniPhoneView::Client_LoginRC - Attempting to add agent monitor while RTClient is disconnected");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "MiniPhoneView::Client_LoginRC {0} {1}", ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Handles incoming call details in a fixed order. It first resolves the queue's dialable.
        /// It then updates the extended call popup and may forward the details. Next it corrects
        /// any pending pre-announce evaluation, and it finishes with the screen-pop check.
        /// </summary>
        void MiniPhoneView_OnClientDetailsReceived(object sender, ClientCallDetailsEventArgs e)
        {
            Logger.Log(Level.Debug, "MiniPhoneView_OnClientDetailsReceived - Performing screen pop for callID {0} -> {1}", e.MiTAICallID, e.CallInfo);
            var queueDialable = this.getQueueDialable(e.CallInfo);
            if (m_bCanShowExtendedCallInfo)
            {
                var callDetails = this.BuildCallDetails(e.CallInfo, e.MiTAICallID);
                var extendedCallDetails = frmPopup.AppendCallInformation(e.MiTAICallID, callDetails);
                //allow the extended call detail to be sent out in call annotation.
                //the call annotation window will not be started when the call annotation is uninstalled.
                bool currentPrimeCall = (e.MiTAICallID == m_strCurrentPrimeLineCallID);                
                if (currentPrimeCall && IsCallAnnotationsRunning)
                {
                    // Extended details from the popup are preferred, and the plain details are
                    // used when the popup returns null.
                    RealTimeFactory.GetRealtimeClient().SendCallDetails(e.MiTAICallID, SoftPhoneState.SoftPhoneNode, extendedCallDetails ?? callDetails);
                }
            }

            // Handle pre-announce accordingly
            var preAnnouncedLine = SoftPhoneState.DeviceState.LineStates.Values.FirstOrDefault(state => state.m_preAnnounceCallReceived != null && state.m_preAnnounceCallReceived.GlobalCallId.GlobalCallId == e.MiTAICallID);
            // A line whose pre-announce event carries this call's global ID gets the queue's
            // dialable as its original destination DN, but only if the two differ. The evaluator
            // is then re-run asynchronously with the originally received time.
            if (preAnnouncedLine != null && queueDialable != string.Empty && preAnnouncedLine.m_preAnnounceCallReceived.OriginalDestinationDevice.Dn != queueDialable)
            {
                Logger.Log(Level.Notice, "MiniPhoneView::MiniPhoneView_OnClientDetailsReceived - Pre-announce m_evaluator.BeginInvoke.");
                preAnnouncedLine.m_preAnnounceCallReceived.OriginalDestinationDevice.Dn = queueDialable;
                m_evaluator.BeginInvoke(preAnnouncedLine.m_preAnnounceCallReceived, preAnnouncedLine.m_preAnnounceTimeReceived, true, m_evaluatorResult, preAnnouncedLine);
            }

            this.CheckAndPerformScreenpop(queueDialable, e);
        }

        /// <summary>
        /// Runs the screen pop through a series of gates, in order. The flags and the disabled
        /// setting come first. Next, the call details must not be empty. Non-queue calls proceed
        /// only if enterprise data allows pops on non-ACD calls. Duplicates of the previous pop are
        /// skipped. Finally, either the new screen-pop variable or every required field must be
        /// present. Exceptions are logged.
        /// </summary>
        private void CheckAndPerformScreenpop(string strQueueDN, ClientCallDetailsEventArgs e)
        {
            try
            {
                if (!m_bCanPerformNewScreenPop || !m_bCanPerformScreenPop || SoftPhoneState.IsScreenPopDisabled)
                {
                    Logger.Log(Level.Error, "MiniPhoneView::CheckAndPerformScreenpop() - either m_bCanPerformNewScreenPop [{0}] or m_bCanPerformScreenPop [{1}] is false Or SoftPhoneState.IsScreenPopDisabled [{2}] is true",
                               m_bCanPerformNewScreenPop, m_bCanPerformScreenPop, SoftPhoneState.IsScreenPopDisabled);
                    return;
                }


                var callDetails = getCallDetailsValuePair(e.CallInfo);
                if (callDetails == null || !callDetails.Any())
                {
                    return;
                }

                if (string.IsNullOrEmpty(strQueueDN))//For contacts other than queue calls , just check enterprise if the screenpop is enabled for all other calls , if not then, return out quickly without checking further
                {
                    var helper = this.SoftPhoneState.GetEnterpriseData();
                    if (helper != null && !helper.CanScreenPopOnNonACDCalls)
                    {
                        return;
                    }
                }

                if (m_previousScreenPopCallID != string.Empty)
                {
                    // A call counts as already popped when its ID equals the last popped ID. It
                    // also counts when the global call ID list entry contains that ID as text.
                    if (m_previousScreenPopCallID == e.MiTAICallID ||
                        (callDetails.ContainsKey(c_GlobalCallIDsList) && callDetails[c_GlobalCallIDsList].Contains(m_previousScreenPopCallID)))
                    {
                        return;
                    }
                }

                m_previousScreenPopCallID = e.MiTAICallID;

                // The presence of the new screen-pop variable replaces the configured command
                // entirely, and the required-field check is skipped.
                var isNewScreenPopWithVariable = callDetails.ContainsKey(MiniPhoneView.c_NEW_SCREENPOP_VARIABLE);

                if (!isNewScreenPopWithVariable)
                {
                    //we should only wait for the required fields when we do not have ScreenPopOnRinging
                    var missingFields = m_requiredFieldsForScreenpop.Where(rfd => !callDetails.ContainsKey(rfd));
                    foreach (var variable in missingFields)
                    {
                        Logger.Log(Level.Info, "CheckAnPerformScreenpop - Required parameter {0} not yet received. Will not invoke screenpop", variable);
                        return;
                    }
                }
                //either all required fields have been recieved or ScreenPopOnRinging has been received 
                Logger.Log(Level.Debug, "CheckAnPerformScreenpop - Invoking screenpop. All {0} required parameters received", m_requiredFieldsForScreenpop.Length);
                string screenPopOnRingingCommand = isNewScreenPopWithVariable ? callDetails[c_NEW_SCREENPOP_VARIABLE] : null;

                // A variable value that starts with "http" or "www" in any letter case is opened
                // as a web page; otherwise it is run as a shell command.
                bool isNewScreenPopWithVariableAndWebPage = isNewScreenPopWithVariable && (screenPopOnRingingCommand.ToLower().StartsWith("http") || screenPopOnRingingCommand.ToLower().StartsWith("www"));

                // Without the variable, tokens in the cached command are filled from the call
                // details. The web-page flag is passed along, so the filling can differ for web
                // pages.
                string strScreenPopCommandFilled = isNewScreenPopWithVariable ? screenPopOnRingingCommand : TokenReplacer.fillInTokenVariables(m_strScreenPopCommand, callDetails, m_bIsScreenPopWebPage);

                if ((isNewScreenPopWithVariable && isNewScreenPopWithVariableAndWebPage) || (!isNewScreenPopWithVariable && m_bIsScreenPopWebPage))
                {
                    TokenReplacer.PopWebPage(strScreenPopCommandFilled);
                }
                else
                {
                    TokenReplacer.PopShellCommand(strScreenPopCommandFilled);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error checking/performing screenpop {0}", ex);
            }
        }

        /// <summary>
        /// Turns the direct children of the XML document's root element into a name-to-value map
        /// built with m_caseInsensitiveComparer. Each element's Value is its full text content.
        /// DTDs are prohibited and no resolver is used while parsing.
        /// </summary>
        private Dictionary<string, string> getCallDetailsValuePair(string strCallInfo)
        {
            var callDetails = new Dictionary<string, string>(m_caseInsensitiveComparer);
            var doc = new XPathDocument(XmlReader.Create(new StringReader(strCallInfo), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
            var navigator = doc.CreateNavigator();
            var strQueueDialable = string.Empty;

            navigator.MoveToRoot();
            navigator.MoveToFirstChild();

            if (navigator.NodeType == XPathNodeType.Element && navigator.HasChildren)
            {
                navigator.MoveToFirstChild();
                do
                {
                    if (navigator.Name != "Queue")
                    {
                        // Empty names or values are dropped. When a name repeats, the later
                        // element's value wins.
                        addCallDetailEntry(callDetails, navigator.Name, navigator.Value);
                    }
                    else
                    {
                        // The Queue element holds a queue key rather than a display value, so it
                        // is kept apart and not copied as is.
                        strQueueDialable = navigator.Value;
                    }
                } while (navigator.MoveToNext());
            }

            // A Queue value that parses as a GUID of a known queue is replaced in the map by that
            // queue's Name. Empty or malformed values add no Queue entry.
            var queueID = ParseGuid(strQueueDialable);

            if (queueID != Guid.Empty)
            {
                var queueHelper = SoftPhoneState.GetQueueHelper();
                var queueDef = queueHelper.Data.tblConfig_Queue.FindByPkey(queueID);

                if (queueDef != null)
                {
                    addCallDetailEntry(callDetails, "Queue", queueDef.Name);
                }
            }

            return callDetails;
        }

        /// <summary>
        /// Returns Guid.Empty for a null, empty or malformed string instead of throwing, so callers
        /// only need to test against Guid.Empty.
        /// </summary>
        private static Guid ParseGuid(string aGuidString)
        {
            try
            {
                return !string.IsNullOrEmpty(aGuidString) ? new Guid(aGuidString) : Guid.Empty;
            }
            catch (FormatException)
            {
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Overwrites an existing key, so the last non-empty value for a name is kept. Entries with
        /// a null or empty name or value are ignored.
        /// </summary>
        private static void addCallDetailEntry(IDictionary<string, string> callDetails, string strEntryName, string strEntryValue)
        {
            if (strEntryName != null && strEntryValue != null && strEntryName != string.Empty && strEntryValue != string.Empty)
            {
                if (callDetails.ContainsKey(strEntryName))
                {
                    callDetails[strEntryName] = strEntryValue;
                    return;
                }

                callDetails.Add(strEntryName, strEntryValue);
            }
        }
        /// <summary>
        /// Reads the /Root/Queue value and maps the queue GUID to that queue's Dialable, where
        /// getCallDetailsValuePair stores the queue's Name. The result is an empty string when the
        /// element is missing, the GUID is invalid or no queue matches.
        /// </summary>
        private string getQueueDialable(string strCallInfo)
        {
            var queueDialable = string.Empty;
            var doc = new XPathDocument(XmlReader.Create(new StringReader(strCallInfo), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
            var navigator = doc.CreateNavigator();

            var queueIDString = getNodeValue("/Root/Queue", navigator);

            var queueID = ParseGuid(queueIDString);

            if (queueID != Guid.Empty)
            {
                var queueHelper = SoftPhoneState.GetQueueHelper();
                var queueDef = queueHelper.Data.tblConfig_Queue.FindByPkey(queueID);

                if (queueDef != null)
                {
                    queueDialable = queueDef.Dialable;
                }
            }

            return queueDialable;
        }
    }
}
