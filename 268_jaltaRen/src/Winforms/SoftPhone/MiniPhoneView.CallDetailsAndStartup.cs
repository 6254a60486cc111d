/*
 * Builds the label-to-value collection shown for a call from an XML call-info string, and drives
 * mini phone startup: picking an extension, starting softphone emulation, opening call control,
 * hot-desking login and binding audio devices. BuildCallDetails reads fixed /Root nodes through
 * getNodeValue, then walks the call variables flagged for screen pop and turns GUID values into
 * names through getCallVariableLookupValue. startWithNewExtension shows the selection dialog,
 * connects the softphone when one is chosen, and stores the extension in SoftPhoneState before
 * openCallControlConnection initializes the phone and reinitializes the view. gotoConfiguration
 * reaches the same end state through the configuration form. attemptConnectAudioDevices resolves
 * the stored device names, using findAudioDevice for the default communication device, and falls
 * back to the first listed device.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Xml.XPath;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;
using NAudio.CoreAudioApi;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.CallControl.Toolkit.Proserv;
using jaltaRen.Common;
using jaltaRen.Common.WaveLib;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Timezone;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.WinForm_Applications.ClientShell;
using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.Application.Data.Configuration;
using ApplicationData = jaltaRen.Application.Data.Configuration.ApplicationData;
using DialogResult = System.Windows.Forms.DialogResult;
using File = System.IO.File;
using Path = System.IO.Path;
using Timer = System.Threading.Timer;

namespace jaltaRen.WinForms.SoftPhone
{
    public partial class MiniPhoneView : WindowsFormControlView
    {
        #region Methods

        /// <summary>
        /// Keys use m_caseInsensitiveComparer, so a lookup such as nvc[MyResources.LabelDNIS]
        /// ignores case. Any exception, including malformed XML, is logged at Debug and whatever
        /// entries were added before it are returned. An empty collection comes back if parsing
        /// fails at once.
        /// </summary>
        private NameValueCollection BuildCallDetails(string strCallInfo, string strGlobalCallID)
        {
            // Build the Call Info Collection
            var nvc = new NameValueCollection(m_caseInsensitiveComparer);
            try
            {
                // A null or malformed strCallInfo throws here, so the catch below returns an empty
                // collection.
                var docXml = new XPathDocument(new StringReader(strCallInfo));
                var nav = docXml.CreateNavigator();

                //Name
                var strName = getNodeValue("/Root/PFCALLERNAME", nav);
                // getNodeValue gives String.Empty for a missing node, and that is replaced by a
                // single space so the name entry always has a non-empty value. The phone number
                // below follows the same rule.
                addCallDetailEntry(nvc, MyResources.LabelName, strName == String.Empty ? " " : strName);

                //Phone Number
                var strPhone = getNodeValue("/Root/PFANI", nav);
                addCallDetailEntry(nvc, MyResources.LabelPhoneNumber, strPhone == String.Empty ? " " : strPhone);

                string strExtension = getNodeValue("/Root/SendingExtension", nav);

                // When the sending extension equals the ring group key value, the actual line is
                // looked up from frmPopup by the global call ID and used in place of the key.
                if (strExtension == m_RingGroupExtensionKeyValue)
                {
                    strExtension = frmPopup.GetLineByGlobalCallID(strGlobalCallID);
                }

                addCallDetailEntry(nvc, MyResources.LabelAgent, getNodeValue("/Root/SendingAgent", nav));
                addCallDetailEntry(nvc, MyResources.LabelExtension, strExtension);
                addCallDetailEntry(nvc, MyResources.LabelDNIS, getNodeValue("/Root/PFDNIS", nav));
                addCallDetailEntry(nvc, MyResources.LabelDNISName, getNodeValue("/Root/PFDNISNAME", nav));
                addCallDetailEntry(nvc, MyResources.LabelCollectedDigits, getNodeValue("/Root/PFVERIFIEDCOLLECTEDDIGITS", nav));
                addCallDetailEntry(nvc, MyResources.LabelCollectedInfo, getNodeValue("/Root/PFCOLLECTEDINFO", nav));

                //Get Queue Name
                var strQueueGuid = getNodeValue("/Root/Queue", nav);
                // The queue entry is added only when the parsed GUID is not Guid.Empty and the
                // queue helper finds a matching row. Otherwise no queue line appears.
                Guid guidQueue = ParseGuid(strQueueGuid);

                if (guidQueue != Guid.Empty)
                {
                    var queueHelper = SoftPhoneState.GetQueueHelper();
                    if (queueHelper != null && queueHelper.Data != null)
                    {
                        ApplicationData.tblConfig_QueueRow q = queueHelper.Data.tblConfig_Queue.FindByPkey(guidQueue);
                        if (q != null)
                        {
                            addCallDetailEntry(nvc, MyResources.LabelQueue, q.Name);
                        }
                    }
                    else
                    {
                        Logger.Log(Level.Debug, "MiniPhoneView::buildCallDetails - queue config data helper is null");
                    }
                }

                bool hasPrefCB = false;

                // Only variables with SendToScreenPop set are used, ordered by DisplayName, so
                // their entries are appended in alphabetical display-name order. Each value is
                // read from the node /Root/<DisplayName>.
                var sendToScreenPopVariableCollection = CallVariableCollection.GetAll().Cast<CallVariable>().Where(n => n.SendToScreenPop).OrderBy(m => m.DisplayName).ToList();

                foreach (CallVariable callVariable in sendToScreenPopVariableCollection)
                {
                    var value = getNodeValue(string.Format("/Root/{0}", callVariable.DisplayName), nav);


                    // to keep backward compatibility with how phonesetmanager passes dnis to router
                    // the value passed back from phonesetmanager can either be the dnis number 
                    // or the dnis guid. the code here should handle both
                    if (callVariable.Name == "<<DNIS>>")
                    {
                        DNISDataHelper dnisTable = SoftPhoneState.GetDNISHelper();
                        if (dnisTable != null && dnisTable.Data != null)
                        {
                            // The DNIS value may be a number or a GUID. It is mapped to a node and
                            // then to a name, and the two DNIS entries are written only when a
                            // name is found. That filled DNIS label then makes the check further
                            // down skip the generic entry for this variable.
                            var dnisNodeGuid = dnisTable.GetNodeForDNIS(value);
                            var dnisPhoneNumber = dnisTable.GetDNISName(dnisNodeGuid, value);

                            if (dnisPhoneNumber != null)
                            {
                                addCallDetailEntry(nvc, MyResources.LabelDNIS, value);
                                addCallDetailEntry(nvc, MyResources.LabelDNISName, dnisPhoneNumber);
                            }
                        }
                    }

                    if (callVariable.Name == "<<CallbackType>>")
                    {
                        // The raw callback type value is replaced by its localized enum text
                        // before it is displayed.
                        var enumViewer = new EnumWPFViewer<CallbackType>();
                        var callBackTypeStr = enumViewer.GetLocalizedString(value);
                        value = callBackTypeStr;
                    }

                    if (callVariable.Name == "<<CallbackPreferredDateTime>>"
                        || callVariable.Name == "<<CallbackTimeReceived>>")
                    {
                        // The flag is set as soon as either variable is present, even if its value
                        // fails to parse, and it suppresses the fallback block after the loop.
                        hasPrefCB = true;

                        DateTime callbackPreferredTime;
                        // The value is treated as UTC, converted to local time, and formatted with
                        // the variable's own date and time formats. If parsing fails, the raw text
                        // is shown unchanged.
                        if (DateTime.TryParse(value, out callbackPreferredTime))
                        {
                            var newCallBackPreferredTime = LocalDateTime.ConvertToTimeFromUTC(callbackPreferredTime);

                            value = TelephonyHelper.ExtractDateTimeValue(newCallBackPreferredTime, callVariable.DateFormatType, callVariable.TimeFormatType);
                        }
                    }

                    // Prevent duplication of the DNIS if filled in by both PhoneSetManager and Router.
                    if (callVariable.Name == "<<DNIS>>" && !string.IsNullOrEmpty(nvc[MyResources.LabelDNIS]))
                    {
                        continue;
                    }

                    // The ScreenPopOnRinging variable never becomes a visible entry. Other entries
                    // use ScreenPopDisplayName when it is set and DisplayName otherwise.
                    if (callVariable.Name != "<<ScreenPopOnRinging>>")
                    {
                        string displayValue = getCallVariableLookupValue(value, callVariable.VariableType);
                        addCallDetailEntry(nvc, callVariable.ScreenPopDisplayName ?? callVariable.DisplayName, displayValue);
                    }
                }

                if (!hasPrefCB) // Preferred Callback Time has not been filled
                {
                    // The fallback is used only when no callback-time variable was found in the
                    // loop. A value that fails TryParse leaves DateTime.MinValue, which is still
                    // converted and shown.
                    var callbackTimeReceived = getNodeValue("/Root/PFCALLBACKTIMERECEIVED", nav);
                    if (!string.IsNullOrEmpty(callbackTimeReceived))
                    {
                        DateTime cbPfNav;
                        DateTime.TryParse(callbackTimeReceived, out cbPfNav);
                        addCallDetailEntry(nvc, MyResources.LabelCallbackTimeReceived, LocalDateTime.ConvertToTimeFromUTC(cbPfNav).ToString());
                    }

                    var clientPreferredCallbackTime = getNodeValue("/Root/PFCALLBACKCLIENTPREFERREDTIME", nav);
                    // Exactly one hyphen is expected, so "10:00-12:00" gives two parts and one
                    // range entry. An empty value gives one part and is skipped, and so does any
                    // value whose times contain extra hyphens.
                    var preferredTimes = clientPreferredCallbackTime.Split('-');
                    if (preferredTimes.Length == 2)
                    {
                        DateTime fromTime;
                        DateTime.TryParse(preferredTimes[0], out fromTime);
                        DateTime untilTime;
                        DateTime.TryParse(preferredTimes[1], out untilTime);
                        addCallDetailEntry(nvc, MyResources.LabelClientPreferredCallbackTime,
                            LocalDateTime.ConvertToTimeFromUTC(fromTime) + " - " + LocalDateTime.ConvertToTimeFromUTC(untilTime));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Debug, "MiniPhoneView::buildCallDetails {0}", ex);
            }

            return nvc;
        }

        /// <summary>
        /// Only values that parse to a non-empty GUID are looked up. For example, a Queue GUID
        /// becomes that queue's Name, while Agent, Skill, User and any unlisted type keep the GUID
        /// text. Non-GUID values are returned as given.
        /// </summary>
        private static string getCallVariableLookupValue(string value, VariableType type)
        {
            var displayValue = value;

            if (ParseGuid(value) != Guid.Empty) // If its a guid it resolves to a lookup value
            {
                switch (type)
                {
                    case VariableType.Agent:
                    case VariableType.Skill:
                    case VariableType.User:
                        break;

                    case VariableType.Extension:
                        displayValue = Extension.GetByID(new Guid(value)).Name;
                        break;

                    case VariableType.HuntGroup:
                        displayValue = HuntGroup.GetByID(new Guid(value)).Name;
                        break;

                    case VariableType.PromptEntity:
                        displayValue = Prompt.GetByID(new Guid(value)).Name;
                        break;

                    case VariableType.Queue:
                        displayValue = VoiceQueue.GetByID(new Guid(value)).Name;
                        break;

                    case VariableType.Subroutine:
                        displayValue = Subroutine.GetByID(new Guid(value)).Name;
                        break;
                }
            }
            return displayValue;
        }

        /// <summary>
        /// Returns the string value of the first node the XPath selects, or String.Empty when
        /// nothing matches, so callers can compare without null checks.
        /// </summary>
        private static string getNodeValue(string xPath, XPathNavigator nav)
        {
            var strValue = String.Empty;
            var node = nav.SelectSingleNode(xPath);
            if (node != null)
            {
                strValue = node.Value;
            }

            return strValue;
        }

        /// <summary>
        /// Does nothing when no teardown delegate has been assigned.
        /// </summary>
        private void tearDownMiniPhoneView()
        {
            if (TearDownDelegate != null)
                TearDownDelegate();
        }

        /// <summary>
        /// A DeviceID of Guid.Empty means the dialog did not return OK, and startup stops. For a
        /// softphone, emulation must connect before the extension is applied, and a failed
        /// connection also stops startup.
        /// </summary>
        private void startWithNewExtension()
        {
            var selectedDeviceInfo = showExtensionSelection();

            if (selectedDeviceInfo.DeviceID != Guid.Empty)
            {
                bool softphoneConnected = true;
                if (selectedDeviceInfo.IsSoftPhone)
                {
                    var extensionInfo = getExtensionInfo(selectedDeviceInfo.DeviceID);
                    softphoneConnected = tryStartSoftphoneEmulation(extensionInfo.ICPIP, extensionInfo.DN);
                }

                if (softphoneConnected)
                    startWithNewExtension(selectedDeviceInfo);
            }
        }

        /// <summary>
        /// The hot-desking type is stored first because openCallControlConnection reads it after
        /// initialization to decide whether to prompt for a login PIN. The device ID is stored only
        /// for a hot-desking type other than None.
        /// </summary>
        private void startWithNewExtension(SelectableDeviceInfo deviceInfo)
        {
            SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit = deviceInfo.ExternalHotDeskingType;

			if (deviceInfo.ExternalHotDeskingType != ExternalHotDeskingType.None)
			{
				SoftPhoneState.ExternalHotDeskingDeviceID = deviceInfo.DeviceID;
			}

			bool fResetSettings = false;

            // Default extension settings are reset when the extension changes, and always under a
            // public profile.
            if (SoftPhoneController.IsPublicProfile() || deviceInfo.DeviceID != SoftPhoneState.SelectedExtension)
            {
                SoftPhoneState.SelectedExtension = deviceInfo.DeviceID;
                fResetSettings = true;
            }

			openCallControlConnection(fResetSettings);
        }
		
        /// <summary>
        /// Unlike the SelectableDeviceInfo overload, this one leaves the hot-desking state as it
        /// was. Any earlier ExternalHotDeskingTypeOnPhoneInit still applies after initialization.
        /// </summary>
        private void startWithNewExtension(Guid extensionID)
        {
            bool fResetSettings = false;

            if (SoftPhoneController.IsPublicProfile() || extensionID != SoftPhoneState.SelectedExtension)
            {
                SoftPhoneState.SelectedExtension = extensionID;
                fResetSettings = true;
            }

			openCallControlConnection(fResetSettings);
		}
		
		/// <summary>
		/// The remembered-extension choice is offered only outside a public profile. On Cancel the
		/// view is torn down, and the returned info keeps the values set by its constructor.
		/// </summary>
		private SelectableDeviceInfo showExtensionSelection()
		{
			var selectedDeviceInfo = new SelectableDeviceInfo();
            var dlg = new frmExtSelect(SoftPhoneController);
            if (!SoftPhoneController.IsPublicProfile())
            {
                dlg.RememberExtension = SoftPhoneState.RememberExtension;
            }
            dlg.IsSoftphone = SoftPhoneState.IsSoftphone;

            DialogResult drtn = dlg.ShowDialog();

            if (drtn == DialogResult.OK)
            {
                selectedDeviceInfo.DeviceID = dlg.SelectedExtension;
                selectedDeviceInfo.IsSoftPhone = dlg.IsSoftphone;
				selectedDeviceInfo.ExternalHotDeskingType = dlg.ExternalHotDeskingType;

				// RememberExtension is saved back only outside a public profile and when
				// PhoneSetManager may be used.
				if (!SoftPhoneController.IsPublicProfile() && SoftPhoneState.CanUsePhoneSetManager())
                    SoftPhoneState.RememberExtension = dlg.RememberExtension;
            }
            else if (drtn == DialogResult.Cancel)
            {
                tearDownMiniPhoneView();
            }

            // This runs whatever the dialog result, so the softphone choice is kept even after
            // Cancel when softphones are allowed.
            if (SoftPhoneState.CanUseSoftphone())
            {
                SoftPhoneState.IsSoftphone = dlg.IsSoftphone;
            }

            dlg.Dispose();

			return selectedDeviceInfo;
		}

		/// <summary>
		/// SoftPhoneState.SelectedExtension must already hold the target extension, because
		/// initialization reads it from there.
		/// </summary>
		private void openCallControlConnection(bool resetSettings)
		{
            if (SoftPhoneController.InitializePhone(SoftPhoneState.SelectedExtension, false))
			{
				// Settings are reset only after a successful initialization, so a failed attempt
				// leaves the previous settings untouched.
				if (resetSettings)
					SoftPhoneState.SetDefaultExtensionSettings(SoftPhoneState.ConfigData);
                
                // Now that the SoftPhone has initialized, take these steps to maintain initial External Hot Desking settings.
				if (SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit == ExternalHotDeskingType.User || SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit == ExternalHotDeskingType.Agent) 
                {
					// If the Phone Initialization Type is User, prompt for the HD user login PIN.
					loginExternalHotDeskingDevice();
				}
				
				// The view is reinitialized last, after any hot-desking login prompt has finished.
				invokeReinitView(true);
			}
			else
			{
				// The failure message is shown only when the control is hosted in a form, whose
				// title becomes the caption.
				if (ParentForm != null)
					MessageBox.Show(MyResources.AddMonitorFailedMessage, ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// Connects to the address from ConnectedMbgAddress when it is not null, otherwise to the
		/// ICP IP passed in. Returns true only when the progress dialog returns OK.
		/// </summary>
		private bool tryStartSoftphoneEmulation(string strICP, string strDN)
		{
			var strIPHost = SoftPhoneController.ConnectedMbgAddress() ?? strICP;
			var dlg = new frmConnectProgress(SoftPhoneState.SoftphoneConnector, SoftPhoneState.GetEnterpriseData().SCRipAddresses, strIPHost, String.Empty, strDN, SoftPhoneState.SoftphoneRegistrationCode, SoftPhoneState.SoftphoneReplacementCode, SoftPhoneState.SoftphoneUseQoS, SoftPhoneState.NiCAddressUsed);
			var result = dlg.ShowDialog();

			if (result == DialogResult.OK)
			{
				SoftPhoneController.SoftPhoneState.NiCAddressUsed = dlg.NiCAddressUsed;
				dlg.Dispose();
				
				// Resilient information is set only when the softphone node is not using SCR.
				if (!SoftPhoneState.isUsingSCR(SoftPhoneState.SoftPhoneNode))
				{
					SoftPhoneState.SoftphoneConnector.SetResilientInfo();
				}

				// A failure to extract pre-announce wave files shows an error but still counts as
				// connected, so startup continues.
				if (!SoftPhoneState.PreAnnounceCollection.ExtractPreAnnounceWaves())
					System.Windows.Forms.MessageBox.Show(MyResources.ErrorExtractingWaveFiles, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return true;
			}

			dlg.Dispose();
			return false;
		}
		
		/// <summary>
		/// Throws ApplicationException when the extension row is missing or its node has no
		/// connection information. startWithNewExtension does not catch it.
		/// </summary>
		private ExtensionInfo getExtensionInfo(Guid extensionID)
		{
			ExtensionInfo extensionInfo = new ExtensionInfo();

			var configData = SoftPhoneState.GetCccDataAdapter().Data;

			var extension = configData.tblConfig_Extension.FindByPkey(extensionID);
			if (extension == null)
			{
				throw new ApplicationException("Selected extension is not found!");
			}

			var nodeID = extension.FKNode;
			var enterpriseData = SoftPhoneState.GetEnterpriseData();
			if (!enterpriseData.ConnectionInfoLookup.ContainsKey(nodeID))
			{
				throw new ApplicationException("Connection information for selected extension is not found!");
			}

			// The ICP address is the Key of the node's connection entry, and the DN comes from the
			// extension's Reporting field.
			extensionInfo.ICPIP = enterpriseData.ConnectionInfoLookup[nodeID].Key;
			extensionInfo.DN = extension.Reporting;

			return extensionInfo;
		}

        /// <summary>
        /// Shows the configuration form modally. On OK it follows the same post-initialization
        /// steps as openCallControlConnection. On any other result it marks the cancel on the main
        /// form, refreshes the context-menu handlers and closes an active softphone.
        /// </summary>
        private void gotoConfiguration()
        {
            // This function is an alternative to startWithNewExtension()
            SoftPhoneConfig frmPhoneConfig = new SoftPhoneConfig(SoftPhoneController, OnCancelDisconnectPhone: true);
            SolnoVanForm frm = (SolnoVanForm)jaltaRen.WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;
            frm.userClickedCancelOnSoftPhoneConfigFrm = false;
            // The form starts TopMost so it opens above other windows, and configWin_Load clears
            // this once the form has loaded.
            frmPhoneConfig.TopMost = true;
            frmPhoneConfig.Load += configWin_Load;
            
            if (frmPhoneConfig.ShowDialog() == DialogResult.OK)
            {
                // Now that the SoftPhone has initialized, take these steps to maintain initial External Hot Desking settings.
                if (SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit == ExternalHotDeskingType.User || SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit == ExternalHotDeskingType.Agent)
                {
                    // If the Phone Initialization Type is User, prompt for the HD user login PIN.
                    loginExternalHotDeskingDevice();
                }

                invokeReinitView(true);
            }
            else
            {
                frm.userClickedCancelOnSoftPhoneConfigFrm = true;
                // Each handler is unregistered before it is registered, so repeating this path
                // does not add a second registration as long as the provider removes delegates by
                // equality. Delegates built from the same method and target compare equal.
                ContextFunctionalityProvider.GetInstance().UnregisterForShowMonitorContextMenuEvent(new ShowMonitorContextMenuEventHandler(enableSoftphoneMenu));
                ContextFunctionalityProvider.GetInstance().RegisterForShowMonitorContextMenuEvent(new ShowMonitorContextMenuEventHandler(enableSoftphoneMenu));
                ContextFunctionalityProvider.GetInstance().UnregisterForShowChatContactListContextMenuEvent(new ShowChatContactListContextMenuEventHandler(chatContactListSoftPhoneMenuItem));
                ContextFunctionalityProvider.GetInstance().RegisterForShowChatContactListContextMenuEvent(new ShowChatContactListContextMenuEventHandler(chatContactListSoftPhoneMenuItem));
                if (SoftPhoneController != null && SoftPhoneController.SoftPhoneState != null && SoftPhoneController.SoftPhoneState.IsSoftphone)
                {
                    SoftPhoneController.ClosePhone();
                }
            }

            // The handler is removed again in case Load never fired. Removing a handler that is
            // not attached does nothing for a standard event such as Form.Load.
            frmPhoneConfig.Load -= configWin_Load;
            frmPhoneConfig.Dispose();
        }

        // To Address BZ-343715/BZ-344533
        void configWin_Load(object sender, EventArgs e)
        {
            // Re-runs itself on the UI thread when raised from another thread, because TopMost
            // must be changed on the thread that owns the window.
            if (InvokeRequired)
            {
                Invoke(new Action(() => configWin_Load(sender, e)));
                return;
            }

            var app = (Form)sender;
            // The handler detaches itself and clears TopMost, so the configuration form no longer
            // stays above other windows after it has opened.
            app.Load -= configWin_Load;
            app.TopMost = false;

            var appContext = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;
            if (appContext.TopMost)
                appContext.TopMost = true;
        }

		/// <summary>
		/// Acts only for the User and Agent hot-desking types, and each prompts for a PIN against
		/// the stored external hot-desking device ID.
		/// </summary>
		private void loginExternalHotDeskingDevice()
		{
			if (SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit == ExternalHotDeskingType.User)
			{
				PromptForLoginPin(LoginType.HOTDESKING_USER_LOGIN, false, SoftPhoneState.ExternalHotDeskingDeviceID, true);
				Logger.Log(Level.Info, "External Hotdesking User login.");
			}
			else if (SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit == ExternalHotDeskingType.Agent)
			{
				// The device controller field is assigned from the current device state before the
				// ACD login prompt is shown.
				m_deviceController = SoftPhoneState.DeviceState.Controller;
				PromptForLoginPin(LoginType.ACD_LOGIN, false, SoftPhoneState.ExternalHotDeskingDeviceID, true);
				Logger.Log(Level.Info, "External Hotdesking ACD agent login.");
			}
		}

        /// <summary>
        /// Nothing happens without a softphone connector. Devices are swapped only while it is
        /// connected, by disconnecting, resolving both devices and reconnecting. A
        /// SoftPhoneException is logged and reported to the user, and other exceptions propagate.
        /// </summary>
        private void attemptConnectAudioDevices()
        {
            try
            {
                if (SoftPhoneController.SoftPhoneState.SoftphoneConnector != null)
                {
                    // The endpoint notification client is created and registered once, the first
                    // time either device is set to the default communication device. It lets
                    // changes to the default endpoint be noticed later.
                    if ((SoftPhoneController.SoftPhoneState.InputAudioDevice == MyResources.DefaultCommunicationDevice)
                        || (SoftPhoneController.SoftPhoneState.OutputAudioDevice == MyResources.DefaultCommunicationDevice))
                    {
                        Logger.Log(Level.Warning, "New Audio Device Types selected");
                        if (audioDeviceNotificationClient == null)
                        {
                            Logger.Log(Level.Warning, "Creating Notification Client");
                            audioDeviceNotificationClient = new AudioDeviceNotificationClient(this);
                            Logger.Log(Level.Warning, "Registering Endpoint Notification");
                            audioEnumerator.RegisterEndpointNotificationCallback(audioDeviceNotificationClient);
                        }
                    }

                    if (SoftPhoneController.SoftPhoneState.SoftphoneConnector.IsConnected)
                    {
                        SoftPhoneController.SoftPhoneState.SoftphoneConnector.DisconnectAudioDevices();
                        WaveDeviceInfo audioIn = SoftPhoneConnector.GetInputWaveDevice(findAudioDevice(true, SoftPhoneController.SoftPhoneState.InputAudioDevice));
                        Logger.Log(Level.Warning, "InputAudioDevice is {0}", audioIn);
                        WaveDeviceInfo audioOut;
                        // When the stored input device is not found, a warning is shown only if a
                        // name was configured and some input devices exist. The first listed input
                        // device is then used and saved, and audioIn stays Empty when the list is
                        // empty.
                        if (audioIn == WaveDeviceInfo.Empty)
                        {
                            if (!string.IsNullOrEmpty(SoftPhoneController.SoftPhoneState.InputAudioDevice) && SoftPhoneController.SoftPhoneState.SoftphoneConnector.InputWaveDevices.Count() > 0)
                            {
                                MessageBox.Show(string.Format(MyResources.MessageInputDeviceNotFound, SoftPhoneController.SoftPhoneState.InputAudioDevice),
                                    MyResources.TrayIconTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            foreach (WaveDeviceInfo waveDeviceInfo in SoftPhoneController.SoftPhoneState.SoftphoneConnector.InputWaveDevices)
                            {
                                audioIn = waveDeviceInfo;
                                SoftPhoneController.SoftPhoneState.InputAudioDevice = waveDeviceInfo.DeviceName;
                                break;
                            }
                        }

                        audioOut = SoftPhoneConnector.GetOutputWaveDevice(findAudioDevice(false, SoftPhoneController.SoftPhoneState.OutputAudioDevice));
                        Logger.Log(Level.Warning, "OutputAudioDevice is {0}", audioOut);
                        // Output works like input, except the device list comes from
                        // WaveOut.OutputWaveDevices rather than the connector's list.
                        if (audioOut == WaveDeviceInfo.Empty)
                        {
                            if (!string.IsNullOrEmpty(SoftPhoneController.SoftPhoneState.OutputAudioDevice) && WaveOut.OutputWaveDevices.Count() > 0)
                            {
                                MessageBox.Show(string.Format(MyResources.MessageOutputDeviceNotFound, SoftPhoneController.SoftPhoneState.OutputAudioDevice),
                                    MyResources.TrayIconTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            foreach (WaveDeviceInfo waveDeviceInfo in WaveOut.OutputWaveDevices)
                            {
                                audioOut = waveDeviceInfo;
                                SoftPhoneController.SoftPhoneState.OutputAudioDevice = waveDeviceInfo.DeviceName;
                                break;
                            }
                        }

                        SoftPhoneController.SoftPhoneState.SoftphoneConnector.ConnectAudioDevices(audioIn, audioOut);
                    }
                }
            }
            catch (SoftPhoneException ex)
            {
                Logger.Log(Level.Debug, "MiniPhoneView::attemptConnectAudioDevices, connecting audio devices {0} {1}", ex.Message, ex.StackTrace);
                MessageBox.Show(MyResources.MessageAudioDeviceError, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Only the default communication device name is resolved. It maps to the Windows default
        /// endpoint for the Communications role, Capture for input and Render for output, and the
        /// endpoint's friendly name goes through StringUtil.TrimToLength with 31. Any other name is
        /// returned as given, and String.Empty is returned when no default endpoint exists.
        /// </summary>
        public static string findAudioDevice(bool InputAudio, string audioDevice)
        {
            if (audioDevice == MyResources.DefaultCommunicationDevice)
            {
                if (audioEnumerator.HasDefaultAudioEndpoint(InputAudio ? DataFlow.Capture : DataFlow.Render, Role.Communications))
                {
                    var myFavoriteSpeaker = audioEnumerator.GetDefaultAudioEndpoint(InputAudio ? DataFlow.Capture : DataFlow.Render, Role.Communications);

                    return StringUtil.TrimToLength(myFavoriteSpeaker.FriendlyName, 31);
                }
                return string.Empty;
            }
            else
            {
               return audioDevice;
			}
		}

		#endregion
    }
}
