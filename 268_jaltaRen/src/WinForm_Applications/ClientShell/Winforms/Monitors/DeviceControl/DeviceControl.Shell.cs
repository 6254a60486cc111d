using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Lookup;
using jaltaRen.Realtime;
using jaltaRen.RTStream;
using jaltaRen.WinForms.Monitors;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// The device control helpers that the shell's ribbon and the monitors' menus ask: whether a
    /// monitor or device gets control commands (the user's device control and presence rights),
    /// the devices a monitor-wide command acts on (the displayed ones), the extension a device
    /// is reached at, the external hot desk login texts, the join/leave checks (an agent that
    /// belongs to an agent group, an extension that is present in a monitored queue) and whether
    /// the reseize timer is in use (a queue has it enabled); and a monitor's device menu, the
    /// commands of the ribbon's device tab for the clicked agent, extension or employee.
    /// </summary>
    public static partial class DeviceControl
    {
        static ApplicationData Data
        {
            get { return Configuration.App.Configuration.GetApplicationData(); }
        }

        /// <summary>A monitor gets the device control menus when the user holds the device
        /// control operation.</summary>
        public static bool ShouldBuildContextMenu(MonitorBase aMonitor)
        {
            return aMonitor != null && aMonitor.MonitorController != null
                   && Configuration.App.GetPrincipal().CheckCanControlDeviceRealTimeState(Guid.Empty, DeviceTypes.Device);
        }

        /// <summary>One device gets control commands when the user may control it and its presence.</summary>
        public static bool ShouldBuildDeviceControl(Guid aDeviceId, DeviceTypes aDeviceType)
        {
            var lPrincipal = Configuration.App.GetPrincipal();
            return aDeviceId != Guid.Empty
                   && lPrincipal.CheckCanControlDeviceRealTimeState(aDeviceId, aDeviceType)
                   && lPrincipal.CheckPresenceControl(aDeviceType, aDeviceId);
        }

        /// <summary>Monitor-wide commands need the right to control others and a displayed
        /// device that the user may control.</summary>
        public static bool ShouldBuildGridDeviceControls(List<Guid> aDisplayedDevices, DeviceTypes aDeviceType)
        {
            return Configuration.App.GetPrincipal().CheckCanControlOthers()
                   && aDisplayedDevices.Any(aDeviceId => ShouldBuildDeviceControl(aDeviceId, aDeviceType));
        }

        /// <summary>The agents that a monitor displays: its agents, or the agents of its employees
        /// or extensions.</summary>
        public static List<Agent> GetAllAgentsForMonitor(object aSender, DeviceTypes aDeviceType)
        {
            var lAgents = new List<Agent>();
            foreach (var lDeviceId in ((MonitorBase)aSender).MonitorController.MonitorState.GetDisplayedDevices())
            {
                if (aDeviceType == DeviceTypes.Agent)
                {
                    var lAgentRow = Data.tblConfig_Agent.FindByPkey(lDeviceId);
                    if (lAgentRow != null)
                    {
                        lAgents.Add(Agent.BuildAgent(lAgentRow));
                    }
                    continue;
                }

                var lAssociates = DeviceConfigurationHelper.GetAllAssociatedAgentsForDevice(aDeviceType, lDeviceId);
                if (lAssociates != null)
                {
                    lAgents.AddRange(lAssociates.Where(aAgent => !lAgents.Contains(aAgent)));
                }
            }
            return lAgents;
        }

        /// <summary>The extension state rows of the extensions a monitor displays.</summary>
        public static List<ApplicationData.ExtensionStateRow> GetAllExtensionStatesForMonitor(MonitorBase aMonitor, DeviceTypes aDeviceType)
        {
            var lDeviceData = aMonitor.MonitorController.MonitorState.DeviceData;
            return aMonitor.MonitorController.MonitorState.GetDisplayedDevices()
                           .Select(aDeviceId => lDeviceData.ExtensionState.FindByPkey(aDeviceId))
                           .Where(aRow => aRow != null)
                           .ToList();
        }

        /// <summary>The extension now rows of the extensions a monitor displays.</summary>
        public static List<ApplicationData.ExtensionNowRow> GetAllExtensionNowRowsForMonitor(MonitorBase aMonitor, DeviceTypes aDeviceType)
        {
            var lDeviceData = aMonitor.MonitorController.MonitorState.DeviceData;
            return aMonitor.MonitorController.MonitorState.GetDisplayedDevices()
                           .Select(aDeviceId => lDeviceData.ExtensionNow.FindByPkey(aDeviceId))
                           .Where(aRow => aRow != null)
                           .ToList();
        }

        /// <summary>The reseize timer is in use when a configured queue enables it.</summary>
        public static bool IsReseizeAllowed()
        {
            return Data.tblConfig_Queue.Any(aQueue => !aQueue.IsIsReseizeTimeEnabledNull() && aQueue.IsReseizeTimeEnabled);
        }

        /// <summary>
        /// The extension a device is reached at: an extension's own number; for an agent or an
        /// employee, the extension that one of its agents (voice agents only when asked) is
        /// logged in at in the monitor's data. Empty when none is.
        /// </summary>
        public static string GetExtensionForDevice(MonitorBase aMonitor, DeviceTypes aDeviceType, Guid aDeviceId, bool aVoiceOnly)
        {
            var lDeviceData = aMonitor.MonitorController.MonitorState.DeviceData;
            if (aDeviceType == DeviceTypes.VoiceExtension)
            {
                var lExtensionRow = lDeviceData.tblConfig_Extension.FindByPkey(aDeviceId);
                return lExtensionRow == null ? string.Empty : lExtensionRow.Reporting;
            }

            var lAgents = DeviceConfigurationHelper.GetAllAssociatedAgentsForDevice(aDeviceType, aDeviceId, aVoiceOnly);
            if (lAgents == null)
            {
                return string.Empty;
            }
            return lAgents.Select(aAgent => lDeviceData.AgentState.FindByPkey(aAgent.Pkey))
                          .Where(aState => aState != null && !string.IsNullOrEmpty(aState.Extension))
                          .Select(aState => aState.Extension)
                          .FirstOrDefault() ?? string.Empty;
        }

        /// <summary>The extension that the employee is associated with (its first extension
        /// membership), empty when it has none.</summary>
        public static string GetExtensionOfAssociatedDevice(MonitorBase aMonitor, ApplicationData.tblConfig_EmployeeRow aEmployeeRow)
        {
            return aEmployeeRow.GettblConfig_EmployeeExtensionMembersRows()
                               .Select(aMember => aMember.tblConfig_ExtensionRow)
                               .Where(aExtension => aExtension != null)
                               .Select(aExtension => aExtension.Reporting)
                               .FirstOrDefault() ?? string.Empty;
        }

        /// <summary>The number an external hot desk agent is dialled at: its prefix and number.</summary>
        public static string GetAgentExternalDialableString(ApplicationData.tblConfig_AgentRow aAgentRow)
        {
            return (aAgentRow.IsHotDeskUserExternalDialingPrefixNull() ? string.Empty : aAgentRow.HotDeskUserExternalDialingPrefix)
                   + (aAgentRow.IsHotDeskUserExternalNumberNull() ? string.Empty : aAgentRow.HotDeskUserExternalNumber);
        }

        /// <summary>The external login item of an agent: as its login item, with its external number.</summary>
        public static string FormatExternalAgentLoginString(Agent aAgent, ApplicationData aDeviceData)
        {
            var lAgentRow = aDeviceData.tblConfig_Agent.FindByPkey(aAgent.Pkey);
            return string.Format("{0} : {1} {2}", aAgent.Reporting, aAgent.LastFirstName,
                                 lAgentRow == null ? string.Empty : GetAgentExternalDialableString(lAgentRow)).TrimEnd();
        }

        /// <summary>The external login item of an extension: its number and name, with its external number.</summary>
        public static string FormatExternalExtensionLoginString(ApplicationData.tblConfig_ExtensionRow aExtensionRow, ApplicationData aDeviceData)
        {
            var lDialable = (aExtensionRow.IsHotDeskUserExternalDialingPrefixNull() ? string.Empty : aExtensionRow.HotDeskUserExternalDialingPrefix)
                            + (aExtensionRow.IsHotDeskUserExternalNumberNull() ? string.Empty : aExtensionRow.HotDeskUserExternalNumber);
            return string.Format("{0} : {1} {2}", aExtensionRow.Reporting, aExtensionRow.Name, lDialable).TrimEnd();
        }

        /// <summary>An agent can join or leave groups when it has a state and belongs to an agent group.</summary>
        public static bool ShouldShowAgentJoinLeave(ApplicationData aDeviceData, Guid aAgentId)
        {
            var lAgentRow = aDeviceData.tblConfig_Agent.FindByPkey(aAgentId);
            return lAgentRow != null && aDeviceData.AgentState.FindByPkey(aAgentId) != null
                   && lAgentRow.GettblConfig_AgentGroupMembersRows().Any();
        }

        /// <summary>An extension can join or leave queues when it has a now row (the queues it is
        /// present in are read from it).</summary>
        public static bool ShouldShowExtensionJoinLeave(ApplicationData aDeviceData, Guid aExtensionId)
        {
            return aDeviceData.ExtensionNow.FindByPkey(aExtensionId) != null;
        }

        /// <summary>The multimedia (contact center) media: email, chat, SMS and open media.</summary>
        public static bool IsMcc(NodeTypes aNodeType)
        {
            return IsEmailMediaFamily(aNodeType) || IsChatMediaFamily(aNodeType) || IsSmsMediaFamily(aNodeType)
                   || aNodeType == NodeTypes.OpenMedia;
        }

        /// <summary>
        /// Fills a monitor's device menu with the commands the ribbon's tab offers for the device:
        /// an agent's log off, make busy, do not disturb, work timer, reseize timer (voice, when
        /// in use) and join/leave; an extension's do not disturb and join/leave; an employee's
        /// commands for all its agents, or its voice agents when only voice is licensed.
        /// </summary>
        public static void InitializeContextMenu(MonitorBase aMonitor, ContextMenuStrip aMenu, DeviceTypes aDeviceType, Guid aDeviceId,
                                                 Dictionary<Guid, Guid> aAgentPathQueueAssociation, string aExtension, bool aIsNotLicensedForAnyMedia)
        {
            var lDeviceData = aMonitor.MonitorController.MonitorState.DeviceData;
            switch (aDeviceType)
            {
                case DeviceTypes.Agent:
                    var lAgentRow = lDeviceData.tblConfig_Agent.FindByPkey(aDeviceId);
                    if (lAgentRow == null)
                        return;
                    var lNodeType = (NodeTypes)lAgentRow.tblEnterpriseConfig_NodeRow.FKNodeType;
                    var lAgentNotes = (int)lNodeType == 19;
                    AddItem(aMenu, Strings.LogOff_Text, new AgentLogOffDeviceControlCommand(aDeviceId, aExtension));
                    AddCodeItems(aMenu, Strings.SetMakeBusy_Text, Data.NonSysemMakeBusyCodes().Select(aCode => Tuple.Create(aCode.Reporting, aCode.Name,
                        (IDeviceControlCommand)new AgentSetMakeBusyDeviceControlCommand(aDeviceId, aExtension, aCode.Pkey))));
                    AddItem(aMenu, Strings.RemoveMakeBusy_Text, new AgentRemoveMakeBusyDeviceControlCommand(aDeviceId, aExtension));
                    AddCodeItems(aMenu, Strings.SetDND_Text, Data.DNDReasonCodes().Select(aCode => Tuple.Create(aCode.Reporting, aCode.Name,
                        (IDeviceControlCommand)new AgentSetDndDeviceControlCommand(aDeviceId, aExtension, aCode.Pkey, lAgentNotes))));
                    AddItem(aMenu, Strings.RemoveDND_Text, new AgentRemoveDndDeviceControlCommand(aDeviceId, aExtension));
                    AddItem(aMenu, Strings.CancelWorkTimer_Text, new AgentCancelWorkTimerDeviceControlCommand(aDeviceId, aExtension, aAgentPathQueueAssociation));
                    if (IsVoice(lNodeType) && IsReseizeAllowed())
                        AddItem(aMenu, Strings.CancelReseizeTimer_Text, new AgentCancelReseizeTimerDeviceControlCommand(aDeviceId, aExtension));
                    if (ShouldShowAgentJoinLeave(lDeviceData, aDeviceId))
                        AddItem(aMenu, Strings.JoinLeave, new DeviceJoinLeaveGroupCommand(aDeviceId, aExtension, lDeviceData, false, aMonitor));
                    break;
                case DeviceTypes.VoiceExtension:
                    var lExtensionRow = lDeviceData.tblConfig_Extension.FindByPkey(aDeviceId);
                    if (lExtensionRow == null)
                        return;
                    var lExtensionNotes = lExtensionRow.tblEnterpriseConfig_NodeRow.FKNodeType == 19;
                    AddCodeItems(aMenu, Strings.SetDND_Text, Data.DNDReasonCodes().Select(aCode => Tuple.Create(aCode.Reporting, aCode.Name,
                        (IDeviceControlCommand)new ExtensionSetDNDDeviceControlCommand(aDeviceId, aCode.Pkey, lExtensionNotes))));
                    AddItem(aMenu, Strings.RemoveDND_Text, new AgentRemoveDndDeviceControlCommand(aDeviceId, aExtension));
                    if (ShouldShowExtensionJoinLeave(lDeviceData, aDeviceId))
                        AddItem(aMenu, Strings.JoinLeave, new ExtensionJoinLeaveCommand(aDeviceId, aExtension, lDeviceData, false, false, aMonitor));
                    break;
                case DeviceTypes.Employee:
                    if (aIsNotLicensedForAnyMedia)
                    {
                        AddItem(aMenu, Strings.LogOff_Text, new EmployeeLogOffDeviceControlCommand(aDeviceId, MediaFamilyTypes.Voice));
                        AddCodeItems(aMenu, Strings.SetMakeBusy_Text, Data.NonSysemMakeBusyCodes().Select(aCode => Tuple.Create(aCode.Reporting, aCode.Name,
                            (IDeviceControlCommand)new EmployeeSetMakeBusyDeviceControlCommand(aDeviceId, MediaFamilyTypes.Voice, aCode.Pkey))));
                        AddItem(aMenu, Strings.RemoveMakeBusy_Text, new EmployeeRemoveMakeBusyDeviceControlCommand(aDeviceId, MediaFamilyTypes.Voice));
                        AddCodeItems(aMenu, Strings.SetDND_Text, Data.DNDReasonCodes().Select(aCode => Tuple.Create(aCode.Reporting, aCode.Name,
                            (IDeviceControlCommand)new EmployeeSetDndDeviceControlCommand(aDeviceId, MediaFamilyTypes.Voice, aCode.Pkey, false))));
                        AddItem(aMenu, Strings.RemoveDND_Text, new EmployeeRemoveDndDeviceControlCommand(aDeviceId, MediaFamilyTypes.Voice));
                    }
                    else
                    {
                        AddItem(aMenu, Strings.LogOff_Text, new EmployeeLogOffAllAgentsDeviceControlCommand(aDeviceId));
                        AddCodeItems(aMenu, Strings.SetMakeBusy_Text, Data.NonSysemMakeBusyCodes().Select(aCode => Tuple.Create(aCode.Reporting, aCode.Name,
                            (IDeviceControlCommand)new EmployeeSetMakeBusyAllAgentsDeviceControlCommand(aDeviceId, aCode.Pkey))));
                        AddItem(aMenu, Strings.RemoveMakeBusy_Text, new EmployeeRemoveMakeBusyAllAgentsDeviceControlCommand(aDeviceId));
                        AddCodeItems(aMenu, Strings.SetDND_Text, Data.DNDReasonCodes().Select(aCode => Tuple.Create(aCode.Reporting, aCode.Name,
                            (IDeviceControlCommand)new EmployeeSetDndAllAgentsDeviceControlCommand(aDeviceId, aCode.Pkey, false))));
                        AddItem(aMenu, Strings.RemoveDND_Text, new EmployeeRemoveAllDndDeviceControlCommand(aDeviceId));
                    }
                    break;
            }
        }

        static void AddItem(ContextMenuStrip aMenu, string aText, IDeviceControlCommand aCommand)
        {
            aMenu.Items.Add(aText, null, new DeviceControlClickAdapter(aCommand).OnClickHandler);
        }

        /// <summary>A drop-down of reason codes ("reporting : name"), each running its command.</summary>
        static void AddCodeItems(ContextMenuStrip aMenu, string aText, IEnumerable<Tuple<string, string, IDeviceControlCommand>> aCodes)
        {
            var lItem = new ToolStripMenuItem(aText);
            foreach (var lCode in aCodes)
            {
                lItem.DropDownItems.Add(string.Format("{0} : {1}", lCode.Item1, lCode.Item2), null, new DeviceControlClickAdapter(lCode.Item3).OnClickHandler);
            }
            if (lItem.DropDownItems.Count > 0)
                aMenu.Items.Add(lItem);
        }
    }
}
