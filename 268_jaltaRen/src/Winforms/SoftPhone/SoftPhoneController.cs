/*
 * Starts, switches and stops the soft phone's device monitor, keeping its progress in the shared
 * SoftPhoneState. StartPhone and ResetMonitor call InitializePhone. InitializePhone resolves the
 * device GUID against the agent or extension config rows, picks a media server node, and calls the
 * two TryToConnect overloads. These connect the call control client and store a new DeviceState
 * built from AddPhoneMonitor. After a successful start, SetDnLineAppearances records the monitored
 * device's line keys in the DN lines config table. RemoveCurrentPhoneMonitor undoes a monitor, and
 * ClosePhone tears down the connector, the client and the importer, reached through CloseView from
 * CompleteTask or SuspendTask.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using Microsoft.ApplicationBlocks.UIProcess;

using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

using jaltaRen.WinForm_Applications.ClientShell;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;

using ADM = jaltaRen.Application.Data.Configuration.ApplicationData;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// Artifact of Application Block Navigation.
    /// A Controller can have multiple Views.
    /// </summary>
    public class SoftPhoneController : ControllerBase
    {
        /// <summary>
        /// Initializes a new instance of the SoftPhoneController class.
        /// </summary>
        /// <param name="aNavigator">An instance of a class that implements the INavigator interface.</param>
        public SoftPhoneController(Navigator aNavigator)
            : base(aNavigator)
        {
        }

        /// <summary>
        /// Casts Current Controllers state to a SoftPhoneState instance.
        /// </summary>
        public SoftPhoneState SoftPhoneState
        {
            // The as cast yields null when State is not a SoftPhoneState; ClosePhone checks for
            // that, while the other members here use the result directly.
            get { return State as SoftPhoneState; }
        }

        /// <summary>
        /// Returns Current User Employee ID
        /// </summary>
        public Guid LoggedInEmployeeID
        {
            get
            {
                var identity = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.GetIdentity();
                if (identity != null)
                {
                    return identity.EmployeeID;
                }
                // With no identity the property logs and returns Guid.Empty, so callers must treat
                // Guid.Empty as no logged-in user.
                Logger.Log(Level.Info, "SoftPhoneController::LoggedInEmployeeID - UserIdentity is null!!");

                return Guid.Empty;
            }
        }

        public bool StartPhone(Guid aDeviceId, bool aIsResilientAgent)
        {
            bool success = InitializePhone(aDeviceId, aIsResilientAgent);
            if (success)
            {
                // Runs only on success because it reads DeviceState.MonitoredDevice, which exists
                // only after a connect or when an existing DeviceState was kept.
                SetDnLineAppearances(aDeviceId, aIsResilientAgent);
            }
            else
            {
                MessageBox.Show(MyResources.AddMonitorFailedMessage, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return success;
        }

        public void ResetMonitor(Guid aDeviceId, bool aIsAgentDn)
        {
            // Removing first also sets DeviceState to null, so InitializePhone cannot take its
            // early return and reconnects even when aDeviceId is the device already monitored.
            RemoveCurrentPhoneMonitor();
            // Listeners hear ExtensionChanged after the old monitor is gone and before the new one
            // exists.
            SoftPhoneState.FireStateChanged("ExtensionChanged");

            if (InitializePhone(aDeviceId, aIsAgentDn))
            {
                SetDnLineAppearances(aDeviceId, aIsAgentDn);
                SoftPhoneState.SetDefaultExtensionSettings(SoftPhoneState.ConfigData);
                SoftPhoneState.FireStateChanged("RestartingPhone");
            }
            else
            {
                // Unlike StartPhone, a failed reset is only logged; no message box is shown and
                // the extension settings are left as they were.
                Logger.Log(Level.Info, "SoftphoneController::ResetMonitor - InitializePhone failed");
            }
        }

        public bool InitializePhone(Guid aDeviceId, bool aIsResilientAgent)
        {
            bool ret = false;
            // The stored device to compare against depends on the flag: with aIsResilientAgent
            // true it is ResilientAgent, otherwise SelectedExtension.
            Guid currentDeviceId = aIsResilientAgent ? SoftPhoneState.ResilientAgent : SoftPhoneState.SelectedExtension;
            // When the same device is requested and a DeviceState is present, nothing is
            // reconnected and success is reported.
            if (currentDeviceId == aDeviceId && SoftPhoneState.DeviceState != null)
            {
                return true;
            }
            else if (aIsResilientAgent)
            {
                // The resilient path looks in the agent table first and falls back to the
                // extension table when no agent row has this key.
                ADM.tblConfig_AgentRow agentRow = SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Agent.FindByPkey(aDeviceId);               
                if (agentRow != null)
                {                                         
                    try
                    {                        
                        // ResilientAgent is set before connecting, and the catch below clears it
                        // together with DeviceState when the connect throws.
                        SoftPhoneState.ResilientAgent = aDeviceId;

                        // The agent key goes in as the agent argument with an empty extension, and
                        // the monitor is placed on ResilientAgentNode.
                        ret = TryToConnect(agentRow.Pkey.ToString(), string.Empty, agentRow.Reporting, SoftPhoneState.ResilientAgentNode);
                        // CurrentExtension is updated whenever TryToConnect returns, including
                        // when it returned false for missing connection info.
                        CccObjectModel.CurrentExtension = agentRow.Reporting;
                    }
                    catch (Exception ex)
                    {
                        SoftPhoneState.DeviceState = null;
                        SoftPhoneState.ResilientAgent = Guid.Empty;
                        Logger.Log(Level.Info, "SoftPhoneController::StartPhone {0} {1}", ex.Message, ex.StackTrace);
                    }
                }
                else
                {
                    ADM.tblConfig_ExtensionRow extensionRow = SoftPhoneState.GetCccDataAdapter().Data.tblConfig_Extension.FindByPkey(aDeviceId);
                    if (extensionRow != null)
                    {
                        try
                        {
                            SoftPhoneState.ResilientAgent = aDeviceId;
                            // The extension fallback passes the extension key with an empty agent
                            // and uses SoftPhoneNode instead of ResilientAgentNode.
                            ret = TryToConnect(string.Empty, extensionRow.Pkey.ToString(), extensionRow.Reporting, SoftPhoneState.SoftPhoneNode);
                            CccObjectModel.CurrentExtension = extensionRow.Reporting;
                        }
                        catch (Exception ex)
                        {
                            SoftPhoneState.DeviceState = null;
                            Logger.Log(Level.Info, "SoftPhoneController::StartPhone {0} {1}", ex.Message, ex.StackTrace);
                        }
                    }
                    else
                    {
                        // Neither table had the key, so both lookups are logged and ret stays
                        // false.
                        Logger.Log(Level.Info, "SoftPhoneController::StartPhone - Agent row not found for extension ID " + aDeviceId.ToString());
                        Logger.Log(Level.Info, "SoftPhoneController::StartPhone - Extension row not found for extension ID " + aDeviceId.ToString());
                    }
                }
                
            }
            else
            {
                Guid DeviceId = Guid.Empty;
                string Reporting = string.Empty;                

                // With hot desking of type None or User the device is an extension; for any other
                // type it is looked up as an agent.
                if (SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit == ExternalHotDeskingType.None || SoftPhoneState.ExternalHotDeskingTypeOnPhoneInit == ExternalHotDeskingType.User)
                {
                    ADM.tblConfig_ExtensionRow extensionRow = SoftPhoneState.GetCccDataAdapter().Data.tblConfig_Extension.FindByPkey(aDeviceId);
                    if (extensionRow != null)
                    {
                        DeviceId = extensionRow.Pkey;
                        Reporting = extensionRow.Reporting;
                    }
                }
                else
                {
                    ADM.tblConfig_AgentRow agentRow = SoftPhoneState.GetCccDataAdapter().Data.tblConfig_Agent.FindByPkey(aDeviceId);
                    if (agentRow != null)
                    {
                        DeviceId = agentRow.Pkey;
                        Reporting = agentRow.Reporting;
                    }
                }

                // DeviceId stays Guid.Empty only when the lookup found no row.
                if (DeviceId != Guid.Empty)
                {
                    try
                    {
                        SoftPhoneState.SelectedExtension = aDeviceId;
                        // The non-resilient path always sends the key as the extension argument
                        // and uses SoftPhoneNode, even when the row came from the agent table.
                        ret = TryToConnect(string.Empty, DeviceId.ToString(), Reporting, SoftPhoneState.SoftPhoneNode);                        
                        CccObjectModel.CurrentExtension = Reporting;
                    }
                    catch (Exception ex)
                    {
                        SoftPhoneState.DeviceState = null;
                        Logger.Log(Level.Info, "SoftPhoneController::StartPhone {0} {1}", ex.Message, ex.StackTrace);
                    }
                }
                else
                {
                    Logger.Log(Level.Info, "SoftPhoneController::StartPhone - Device row not found for device ID " + aDeviceId.ToString());
                }
            }
            return ret;
        }

        /// <summary>
        /// Finds the reporting number and node for the current monitor, removes that monitor from
        /// the call control client and clears DeviceState. When ResilientAgent is set, the agent
        /// row, or else the extension row, under that key is used together with ResilientAgentNode.
        /// Otherwise an agent row under ExternalHotDeskingDeviceID supplies its own FKNode, and
        /// failing that the SelectedExtension row is paired with SoftPhoneNode.
        /// </summary>
        public void RemoveCurrentPhoneMonitor()
        {
            Guid nodeId;
            string reporting = null;
            if (SoftPhoneState.ResilientAgent != Guid.Empty)
            {
                ADM.tblConfig_AgentRow agentRow = SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Agent.FindByPkey(SoftPhoneState.ResilientAgent);
                if (agentRow != null)
                {
                    reporting = agentRow.Reporting;
                }
                else
                {
                    ADM.tblConfig_ExtensionRow extensionRow = SoftPhoneState.GetCccDataAdapter().Data.tblConfig_Extension.FindByPkey(SoftPhoneState.ResilientAgent);
                    if(extensionRow!=null)
                    {
                        reporting = extensionRow.Reporting;
                    }
                }

                nodeId = SoftPhoneState.ResilientAgentNode;
                // Clearing ResilientAgent sends the next removal down the non-resilient branch
                // until InitializePhone sets it again.
                SoftPhoneState.ResilientAgent = Guid.Empty;
            }
            else
            {
                ADM.tblConfig_AgentRow agentRow = SoftPhoneState.GetAgentDataAdapter().Data.tblConfig_Agent.FindByPkey(SoftPhoneState.ExternalHotDeskingDeviceID);
                if (agentRow != null)
                {
                    reporting = agentRow.Reporting;
                    nodeId = agentRow.FKNode;
                }
                else
                {
                    ADM.tblConfig_ExtensionRow extensionRow = SoftPhoneState.GetCccDataAdapter().Data.tblConfig_Extension.FindByPkey(SoftPhoneState.SelectedExtension);
                    reporting = extensionRow.Reporting;
                    nodeId = SoftPhoneState.SoftPhoneNode;
                }                
            }

            // The node row turns the node GUID into the NodeID that the call control client
            // expects.
            ADM.tblEnterpriseConfig_NodeRow nodeRow = SoftPhoneState.GetEnterpriseData().Data.tblEnterpriseConfig_Node.FindByPkey(nodeId);
            SoftPhoneState.CallControlClient.RemovePhoneMonitor(nodeRow.NodeID, reporting, false);
            // A null DeviceState is what lets the next InitializePhone reconnect.
            SoftPhoneState.DeviceState = null;
        }

        /// <summary>
        /// Disconnects from the MediaServer and dispose of any resources.
        /// </summary>
        public void ClosePhone()
        {
            // The order matters: the connector UI is hidden and disconnected, the ACD agent is
            // logged out while the client is still connected, then the client is closed, disposed,
            // and recent numbers are saved.
            if (SoftPhoneState != null)
            {
                if (SoftPhoneState.SoftphoneConnector != null)
                {
                    SoftPhoneState.SoftphoneConnector.HidePhoneUI();
                    SoftPhoneState.SoftphoneConnector.Disconnect();
                }

                if (SoftPhoneState.CallControlClient != null)
                {
                    if (SoftPhoneState.CallControlClient.IsConnected)
                    {
                        // ACD logout runs only when auto-logout is on and a monitored device
                        // reports an ACD agent other than the empty string.
                        if (SoftPhoneState.AutoLogoutACDAgent && SoftPhoneState.DeviceState != null &&
                           SoftPhoneState.DeviceState.MonitoredDevice != null && SoftPhoneState.DeviceState.ACDAgent != string.Empty)
                        {
                            try
                            {
                                // The node comes from IsExtAgtOnDifferentPBX: when true the
                                // resilient agent's node, otherwise the soft phone node. GetNodeID
                                // converts it to the numeric id.
                                int aNodeID = SoftPhoneState.GetNodeID((SoftPhoneState.IsExtAgtOnDifferentPBX()) ? SoftPhoneState.ResilientAgentNode : SoftPhoneState.SoftPhoneNode);
                                SoftPhoneState.DeviceState.MonitoredDevice.SetACDLoginStatus(aNodeID, string.Empty, false, null, string.Empty);
                            }
                            catch (Exception ex)
                            {
                                // A failed logout is logged and shutdown continues.
                                Logger.Log(Level.Info, "{0} {1}", ex.Message, ex.StackTrace);
                            }
                        }
                        SoftPhoneState.CallControlClient.Close();
                    }
                    // Dispose runs whether or not the client was connected; Close only when it
                    // was.
                    SoftPhoneState.CallControlClient.Dispose();
                }

                if (SoftPhoneState.Importer != null)
                {
                    ((IDisposable)SoftPhoneState.Importer).Dispose();
                }

                // Recent numbers are written even when no client or connector existed.
                SoftPhoneState.WriteRecentNumbers();
            }
        }

        public bool IsPublicProfile()
        {
            return SoftPhoneState.IsPublicProfile();
        }

        /// <summary>
        /// Closes the views associated with this controller.
        /// </summary>
        public override void CompleteTask()
        {
            //Disconnect the application from the call controls client.
            CloseView();
            // Views and the phone are shut down before the base task completes.
            base.CompleteTask();
        }

        /// <summary>
        /// Returns the address of the media gateway that the client is communicating with
        /// Returns NULL in case address is not set.
        /// </summary>
        /// <returns>Media gateway address or NULL</returns>
        public static string ConnectedMbgAddress()
        {
            // Both a null and an empty setting come back as null.
            var clientSettingsMbgAddress = jaltaRen.BAL.Settings.Client.MbgAddress;
            return String.IsNullOrEmpty(clientSettingsMbgAddress)
                ? null
                : clientSettingsMbgAddress;
        }

        /// <summary>
        /// Suspends this instance, used by the NA process to change task.
        /// </summary>
        protected override void SuspendTask()
        {
            //Close the Client Shell when the application is suspended.
            CloseView();

            // Suspending tears down the same views and phone as CompleteTask before the base
            // suspend.
            base.SuspendTask();
        }

        private void CloseView()
        {
            // Only MiniPhoneView controls of this task are closed, yet ClosePhone runs even when
            // the task has no controls.
            var controls = WindowsFormViewManager.GetCurrentControls(State.TaskId);
            if (!controls.IsNullOrEmpty())
            {
                var views = controls.Values.OfType<MiniPhoneView>();

                views.ForEach(aView => aView.CloseView());

            }

            ClosePhone();

        }

        private void ConnectCallControlClient(string aAddress, int aPort)
        {
            // An already connected client is reused, so repeated connects on the same client do
            // not reconnect.
            if (!SoftPhoneState.CallControlClient.IsConnected)
            {
                SoftPhoneState.CallControlClient.Connect(aAddress, aPort);
            }
        }

        private bool TryToConnect(string aAgentGuid, string aExtensionGuid, string aReporting, Guid aMediaServerId)
        {
            // When the media server has connection info and plugin settings exist, the unified
            // login data is rewritten only if its extension or agent differs. For example, the
            // agent path sets Extension to the empty string and AgentID to the agent key. A failed
            // plugin update is logged and does not stop the connect.
            if (SoftPhoneState.GetEnterpriseData().ConnectionInfoLookup.ContainsKey(aMediaServerId))
            {
                if (jaltaRen.Extensions.PluginFramework.ProservPluginLoader.Instance.ProservPluginSettings != null)
                {
                    if (jaltaRen.Extensions.PluginFramework.ProservPluginLoader.Instance.ProservPluginSettings.ProservUnifiedLoginData.Extension != aExtensionGuid
                        || jaltaRen.Extensions.PluginFramework.ProservPluginLoader.Instance.ProservPluginSettings.ProservUnifiedLoginData.AgentID != aAgentGuid)
                    {
                        try
                        {
                            jaltaRen.Extensions.PluginFramework.ProservPluginLoader.Instance.ProservPluginSettings.ProservUnifiedLoginData.Extension = aExtensionGuid;
                            jaltaRen.Extensions.PluginFramework.ProservPluginLoader.Instance.ProservPluginSettings.ProservUnifiedLoginData.AgentID = aAgentGuid;
                            jaltaRen.Extensions.PluginFramework.ProservPluginLoader.Instance.Update(jaltaRen.Extensions.PluginFramework.ProservPluginLoader.Instance.ProservPluginSettings);
                        }
                        catch (Exception e)
                        {
                            Logger.Log(Level.Info, "SoftPhoneController::tryToConnect  - Error updateing plugin [" + e?.ToString() + "]");
                        }
                    }
                }
            }
            // The monitor connect is attempted whether or not the plugin data changed.
            return TryToConnect(aReporting, aMediaServerId);
        }
        private bool TryToConnect(string aReporting, Guid aMediaServerId)
        {
            EnterpriseDataHelper edh = SoftPhoneState.GetEnterpriseData();
            // Without a connection info entry for this media server, the method logs and returns
            // false, leaving DeviceState as it was.
            if (edh.ConnectionInfoLookup.ContainsKey(aMediaServerId))
            {
                ADM.tblEnterpriseConfig_NodeRow nodeRow = edh.Data.tblEnterpriseConfig_Node.FindByPkey(aMediaServerId);
                // The lookup entry holds the address as Key and the port as Value.
                KeyValuePair<string, int> connInfo = edh.ConnectionInfoLookup[aMediaServerId];
                ConnectCallControlClient(connInfo.Key, connInfo.Value);
                // Any exception from Connect or AddPhoneMonitor propagates to InitializePhone's
                // catch, which then clears DeviceState.
                SoftPhoneState.DeviceState = new DeviceState(SoftPhoneState.CallControlClient.AddPhoneMonitor(nodeRow.NodeID, aReporting));
                return true;

            }
            Logger.Log(Level.Info, "SoftPhoneController::tryToConnect - Missing connection information for extension " + aReporting);
            return false;
        }

        private void SetDnLineAppearances(Guid aDeviceId, bool aIsAgentDn)
        {
            // Collects the key of each monitored line and stores them joined by "|"; for example,
            // keys 201 and 202 become "201|202".
            string[] lines = new string[SoftPhoneState.DeviceState.MonitoredDevice.Lines.Length];

            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = SoftPhoneState.DeviceState.MonitoredDevice.Lines[i].Key;
            }
            // Rows are found by the IsHotDesking flag, so one existing row for the flag is updated
            // in place and a new row is added only when none exists.
            SoftPhoneConfigData.tblDNLinesRow row = SoftPhoneState.ConfigData.tblDNLines.FindByIsHotDesking(aIsAgentDn);
            if (row != null)
            {
                row.DeviceID = aDeviceId;
                row.extList = string.Join("|", lines);
            }
            else
            {
                SoftPhoneState.ConfigData.tblDNLines.AddtblDNLinesRow(aDeviceId, string.Join("|", lines), aIsAgentDn);
            }

            // AcceptChanges commits the edit to the config dataset.
            SoftPhoneState.ConfigData.AcceptChanges();
        }

    }

}
