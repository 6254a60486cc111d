/*
 * Decides which context ribbon tabs and device-control menus the shell shows for the selected
 * monitor. EnableDeviceControl builds a flag dictionary keyed "device", "agent", "employee",
 * "extension" and "monitor" for a device type and id. SetContextRibbonBars reads flags with those
 * keys, hides the tabs of other categories and shows or selects the permitted ones, while auditor
 * mode suppresses the device tabs. Do Not Disturb and make-busy drop-downs are filled from
 * configured reason codes, each item running its own command through a DeviceControlClickAdapter.
 * Grid and ribbon handlers are detached by ClearMonitorEventHandlers and
 * UnregisterRibbonEventHandlers, and InitializeAgentBar reattaches them with remove-then-add
 * pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;


using Csla;

using Microsoft.ApplicationBlocks.UIProcess;
using Microsoft.WindowsAPICodePack.Dialogs;

using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.CallControl.Toolkit.Proserv;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MiTAI;
using jaltaRen.UC.ClientCtrl;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.WinForms.Monitors;

using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Tools.Controls;

using Xceed.Grid;
using Xceed.Utils.Collections;


using jaltaRen.WinForms.Wizards;
using jaltaRen.Configuration;
using jaltaRen.Monitoring.Client;
using jaltaRen.CustomControls;
using jaltaRen.WinForms.Wizards.Common;
using Syncfusion.Windows.Forms.Grid.Grouping;
using IXVIRA.Instruments.Marquee;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl;
using System.Diagnostics;
using Column = Xceed.Grid.Column;
using System.Runtime.InteropServices;
using jaltaRen.Extensions.PluginFramework;
using System.ServiceProcess;
using jaltaRen.CallRecording;
using Syncfusion.ShortcutManager;
using jaltaRen.Application.Data.RealTime;

using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;

namespace jaltaRen.WinForm_Applications.ClientShell
{
	public partial class SolnoVanForm
	{
		/// <summary>
		/// Runs in two phases: every tab group that does not belong to choice is hidden, then the
		/// switch shows the groups of choice according to the flags. The "agent", "employee" and
		/// "extension" cases index dictionary directly, so for those choices it must be non-null
		/// and hold every key they read, or the indexer throws. A tab is made the selected tab only
		/// when ShellState.ContextMonitor is set.
		/// </summary>
		private void SetContextRibbonBars(string choice, IDictionary<string, bool> dictionary)
		{
			// A missing shared property means the shell is not in auditor mode.
			object selectedTab = DockingState.SharedProperties["IsInAuditorMode"];
			bool inAuditorMode = selectedTab != null && Convert.ToBoolean(selectedTab);

			// Layout is suspended so the many visibility changes below are applied in one pass at
			// ResumeLayout.
			ribbonControlAdv1.SuspendLayout();

			if (choice != "monitor")
			{
				monitorOptionsToolStripTabItem.Visible = false;
			}

			if (choice != "chart")
			{
				chartOptionsToolStripTabItem.Visible = false;
			}

			if (choice != "employee")
			{
				employeeMonitorToolStripTabItem.Visible = false;
				employeeEmployeeToolStripTabItem.Visible = false;
			}

			// The agent tab is hidden here only when there are no flags, the "agent" flag is
			// false, or auditor mode is on; otherwise it keeps its current visibility. For
			// example, with choice "extension", agent=true and no auditor mode, it is left as is
			// and the extension case then shows it again. The agent monitor tab is always hidden
			// here.
			if (choice != "agent")
			{
				if (dictionary == null)
				{
					agentAgentToolStripTabItem.Visible = false;
				}
				else if (!dictionary.ContainsKey("agent") || !dictionary["agent"] || inAuditorMode)
				{
					agentAgentToolStripTabItem.Visible = false;
				}

				agentMonitorToolStripTabItem.Visible = false;
			}

			if (choice != "extension")
			{
				extensionExtensionToolStripTabItem.Visible = false;
				extensionMonitorToolStripTabItem.Visible = false;
			}

			switch (choice)
			{
				case "chart":
					chartOptionsToolStripTabItem.Visible = true;
					if (ShellController.ShellState.ContextMonitor)
					{
						ribbonControlAdv1.SelectedTab = chartOptionsToolStripTabItem;
					}

					break;
				case "monitor":
					monitorOptionsToolStripTabItem.Visible = true;
					if (ShellController.ShellState.ContextMonitor)
					{
						ribbonControlAdv1.SelectedTab = monitorOptionsToolStripTabItem;
					}

					break;
				case "agent":
					// The agent tab takes selection when allowed. The agent monitor tab is
					// selected only when the agent tab is not allowed, so it never overrides the
					// agent tab.
					if (dictionary["agent"] && !inAuditorMode)
					{
						agentAgentToolStripTabItem.Visible = true;
						if (ShellController.ShellState.ContextMonitor)
						{
							ribbonControlAdv1.SelectedTab = agentAgentToolStripTabItem;
						}
					}
					else
					{
						agentAgentToolStripTabItem.Visible = false;
					}

					if (dictionary["monitor"] && !inAuditorMode)
					{
						agentMonitorToolStripTabItem.Visible = true;
						if (!dictionary["agent"] && ShellController.ShellState.ContextMonitor)
						{
							ribbonControlAdv1.SelectedTab = agentMonitorToolStripTabItem;
						}
					}
					else
					{
						agentMonitorToolStripTabItem.Visible = false;
					}

					break;
				case "employee":
					// Same pattern as the agent case: the employee tab has priority for selection,
					// and the employee monitor tab is selected only when the employee flag is
					// false.
					if (dictionary["employee"] && !inAuditorMode)
					{
						employeeEmployeeToolStripTabItem.Visible = true;
						if (ShellController.ShellState.ContextMonitor)
						{
							ribbonControlAdv1.SelectedTab = employeeEmployeeToolStripTabItem;
						}
					}
					else
					{
						employeeEmployeeToolStripTabItem.Visible = false;
					}

					if (dictionary["monitor"] && !inAuditorMode)
					{
						employeeMonitorToolStripTabItem.Visible = true;
						if (!dictionary["employee"] && ShellController.ShellState.ContextMonitor)
						{
							ribbonControlAdv1.SelectedTab = employeeMonitorToolStripTabItem;
						}
					}
					else
					{
						employeeMonitorToolStripTabItem.Visible = false;
					}

					break;
				case "extension":
					// The extension group is used when the extension flag is set, or when there is
					// no agent flag but monitoring is allowed. Example: extension=false,
					// agent=false, monitor=true hides the extension tab and shows and selects the
					// extension monitor tab. With agent=true, the extension monitor tab is hidden
					// and the agent tabs below take over.
					if ((dictionary["extension"] || (!dictionary["agent"] && dictionary["monitor"] )) && !inAuditorMode)
					{
						if (dictionary["extension"])
						{
							extensionExtensionToolStripTabItem.Visible = true;
							if (ShellController.ShellState.ContextMonitor)
							{
								ribbonControlAdv1.SelectedTab = extensionExtensionToolStripTabItem;
							}
						}
						else
						{
							extensionExtensionToolStripTabItem.Visible = false;
						}

						if (!dictionary["agent"] && dictionary["monitor"])
						{
							extensionMonitorToolStripTabItem.Visible = true;
							if (ShellController.ShellState.ContextMonitor && !dictionary["extension"])
							{
								ribbonControlAdv1.SelectedTab = extensionMonitorToolStripTabItem;
							}
						}
						else
						{
							extensionMonitorToolStripTabItem.Visible = false;
						}
					}
					else
					{
						extensionExtensionToolStripTabItem.Visible = false;
						extensionMonitorToolStripTabItem.Visible = false;
					}

					// Runs after the extension block, so when the agent flag is set its
					// SelectedTab assignment replaces any extension tab chosen above. The agent
					// monitor tab follows the "monitor" flag directly.
					if (dictionary["agent"] && !inAuditorMode)
					{
						agentAgentToolStripTabItem.Visible = true;
						agentMonitorToolStripTabItem.Visible = dictionary["monitor"];
						if (ShellController.ShellState.ContextMonitor)
						{
							ribbonControlAdv1.SelectedTab = agentAgentToolStripTabItem;
						}
					}
					else
					{
						agentMonitorToolStripTabItem.Visible = false;
						agentAgentToolStripTabItem.Visible = false;
					}

					break;
				// Any other choice, including choices whose tabs were all hidden above, restores
				// the previously selected tab if it is still visible, and otherwise falls back to
				// SelectTab.
				default:
					if (lastSelectedTab != null && lastSelectedTab.Visible)
					{
						ribbonControlAdv1.SelectedTab = lastSelectedTab;
					}
					else
					{
						SelectTab();
					}
					break;
			}

			ribbonControlAdv1.ResumeLayout();
		}

		/// <summary>
		/// Clears the ribbon click handlers of the category recorded in clearEventCategory. Any
		/// other value skips that step. The category is then reset to empty, so a second call
		/// clears no ribbon handlers until a category is recorded again. mEventHandlerDictionary is
		/// emptied on every call.
		/// </summary>
		private void UnregisterRibbonEventHandlers()
		{
			switch (clearEventCategory)
			{
				case "queue":
					ClearRibbonClickHandlersFor(RibbonEventType.Queue);
					break;
				case "agent":
					ClearRibbonClickHandlersFor(RibbonEventType.Agent);
					break;
				case "employee":
					ClearRibbonClickHandlersFor(RibbonEventType.Employee);
					break;
				case "extension":
					ClearRibbonClickHandlersFor(RibbonEventType.Extension);
					break;
			}
			clearEventCategory = "";

			mEventHandlerDictionary.Clear();
		}

		/// <summary>
		/// Builds the flag dictionary in two steps. First it adds each key the device type uses,
		/// set to false; VoiceExtension adds both "extension" and "agent", and Position and Queue
		/// add none. Then it flips flags to true when the control checks pass. "monitor" is always
		/// present, so callers can read it for every type. Example: a VoiceExtension row with a
		/// logged-in agent on Monitor_ExtensionStateByPosition returns agent=true, extension=false,
		/// plus "monitor" from the grid check.
		/// </summary>
		private static Dictionary<string, bool> EnableDeviceControl(MonitorBase monitorBase, DeviceTypes aDeviceType, Guid aDeviceId)
		{
			var dictionary = new Dictionary<string, bool>();

			switch (aDeviceType)
			{
				case DeviceTypes.Device:
				case DeviceTypes.Phone:
					dictionary.Add("device", false);
					break;
				case DeviceTypes.Agent:
					dictionary.Add("agent", false);
					break;
				case DeviceTypes.Employee:
					dictionary.Add("employee", false);
					break;
				case DeviceTypes.VoiceExtension:
					dictionary.Add("extension", false);
					dictionary.Add("agent", false);
					break;
				case DeviceTypes.Position:
					break;
				case DeviceTypes.Queue:
					break;
			}

			dictionary.Add("monitor", false);

			if (DeviceControl.ShouldBuildContextMenu(monitorBase))
			{
				// Per-device flags are granted only when control can be built for this device and
				// no device-control request is still pending for it.
				if (DeviceControl.ShouldBuildDeviceControl(aDeviceId, aDeviceType) && !RealTimeFactory.GetDeviceControlClient().IsRequestPendingForDevice(aDeviceId) )
				{
					switch (aDeviceType)
					{
						case DeviceTypes.Device:
						case DeviceTypes.Phone:
							dictionary["device"] = true;
							break;
						case DeviceTypes.Agent:
							dictionary["agent"] = true;
							break;
						case DeviceTypes.Employee:
							dictionary["employee"] = true;
							break;
						case DeviceTypes.VoiceExtension:
							ApplicationData applicationData = monitorBase.MonitorController.MonitorState.DeviceData;
							// An empty id leaves both "agent" and "extension" false.
							if (aDeviceId != Guid.Empty)
							{
								// On the extension-by-position monitor, an extension with a
								// logged-in agent is treated as an agent, so the agent tabs appear
								// instead of the extension tab.
								var extensionStateRow = applicationData.ExtensionState.FindByPkey(aDeviceId);
								if (monitorBase is Monitor_ExtensionStateByPosition && IsAgentLoggedIntoExtension(extensionStateRow))
								{
									dictionary["agent"] = true;
								}
								else
								{
									dictionary["extension"] = true;
								}
							}
							break;
						case DeviceTypes.Position:
							break;
						case DeviceTypes.Queue:
							break;
					}
				}

				// The global PFShowMonitorControl setting defaults to true when unset; when set,
				// it must hold a bool for the cast below.
				var enableMonitorControl = DockingState.GetGlobalProperty("PFShowMonitorControl") ?? true;
				// The "monitor" flag depends on the whole set of displayed devices, not only on
				// the selected one.
				if ((bool)enableMonitorControl && DeviceControl.ShouldBuildGridDeviceControls(monitorBase.MonitorController.MonitorState.GetDisplayedDevices().ToList(), aDeviceType))
				{
					switch (aDeviceType)
					{
						case DeviceTypes.Device:
						case DeviceTypes.Phone:
							dictionary["monitor"] = true;
							break;
						case DeviceTypes.Agent:
							dictionary["monitor"] = true;
							break;
						case DeviceTypes.Employee:
							dictionary["monitor"] = true;
							break;
						case DeviceTypes.VoiceExtension:
							dictionary["monitor"] = true;
							break;
						case DeviceTypes.Position:
							break;
						case DeviceTypes.Queue:
							break;
					}
				}
			}

			return dictionary;
		}

		/// <summary>
		/// An agent counts as logged into the extension when the row's FKAgent column is not null.
		/// </summary>
		static bool IsAgentLoggedIntoExtension(jaltaRen.Application.Data.Configuration.ApplicationData.ExtensionStateRow extensionStateRow)
		{
			return extensionStateRow.IsFKAgentNull() == false;
		}

		/// <summary>
		/// Appends one item per configured DND reason code to the given drop-down, with the text
		/// "Reporting : translated name". Existing items are not cleared, so each call adds a
		/// further copy. Each item gets its own adapter around the command built for its row.
		/// </summary>
		static void CreateDndMenuItems(ToolStripDropDownItem aDropDownButton, Func<ApplicationData.tblConfig_DNDReasonCodeRow, IDeviceControlCommand> aSetDndCommandCreator)
		{
			foreach (ApplicationData.tblConfig_DNDReasonCodeRow aDndCodeRow in WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().DNDReasonCodes())
			{
				ToolStripMenuItem setDndMenuItem = new ToolStripMenuItem(string.Format("{0} : {1}",
				  aDndCodeRow.Reporting,
				  ResourceUtil.GetTranslatedString(mResources, aDndCodeRow.Name)));
				setDndMenuItem.Click += new DeviceControlClickAdapter(aSetDndCommandCreator(aDndCodeRow)).OnClickHandler;
				aDropDownButton.DropDownItems.Add(setDndMenuItem);
			}
		}
		/// <summary>
		/// Picks one of four ribbon DND drop-downs by key and rebuilds its items from scratch, so
		/// repeated calls do not duplicate entries. An unknown key logs an error with the current
		/// stack trace and leaves every drop-down unchanged.
		/// </summary>
		private void CreateDndMenuItems(Func<ApplicationData.tblConfig_DNDReasonCodeRow, IDeviceControlCommand> aSetDndCommandCreator, string monitorType)
		{
			ToolStripDropDownButton toolStrip;
			switch (monitorType)
			{
				case "agentAgent":
					toolStrip = agentAgentSetDoNotDisturbToolStripDropDownButton;
					break;
				case "agentMonitor":
					toolStrip = agentMonitorSetDoNotDisturbToolStripDropDownButton;
					break;
				case "extensionExtension":
					toolStrip = extensionExtensionSetDoNotDisturbToolStripDropDownButton;
					break;
				case "extensionMonitor":
					toolStrip = extensionMonitorSetDoNotDisturbToolStripDropDownButton;
					break;

				default:
					Logger.Log(this, Level.Error, string.Format("monitorType {0} could not be found at {1}", monitorType, new StackTrace()));
					return;
			}
			toolStrip.DropDownItems.Clear();
			foreach (ApplicationData.tblConfig_DNDReasonCodeRow aDndCodeRow in WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().DNDReasonCodes())
			{
				ToolStripMenuItem setDndMenuItem = new ToolStripMenuItem(string.Format("{0} : {1}",
				  aDndCodeRow.Reporting,
				  ResourceUtil.GetTranslatedString(mResources, aDndCodeRow.Name)));
				setDndMenuItem.Click += new DeviceControlClickAdapter(aSetDndCommandCreator(aDndCodeRow)).OnClickHandler;
				toolStrip.DropDownItems.Add(setDndMenuItem);
			}
		}

		/// <summary>
		/// Uses only the non-system make-busy codes. The item text is the translated name alone,
		/// the image is null, and the click goes to the command built for that code.
		/// </summary>
		static void CreateMakeBusyMenuItems(ToolStripDropDownItem aDropDownButton, Func<ApplicationData.tblConfig_MakeBusyReasonCodeRow, IDeviceControlCommand> aSetMakeCommandCreator)
		{
			foreach (ApplicationData.tblConfig_MakeBusyReasonCodeRow aDndCodeRow in WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().NonSysemMakeBusyCodes())
			{
				aDropDownButton.DropDownItems.Add(ResourceUtil.GetTranslatedString(mResources, aDndCodeRow.Name),
					null, new DeviceControlClickAdapter(aSetMakeCommandCreator(aDndCodeRow)).OnClickHandler);
			}
		}
		/// <summary>
		/// Prefers the docking manager's active control, then the active control of the host form's
		/// active MDI child. It returns null when neither exists.
		/// </summary>
		Control GetActiveControl()
		{
			if (ClientShellDockingManager.ActiveControl != null)
			{
				return ClientShellDockingManager.ActiveControl;
			}
			if (ClientShellDockingManager.HostForm.ActiveMdiChild != null && ClientShellDockingManager.HostForm.ActiveMdiChild.ActiveControl != null)
			{
				return ClientShellDockingManager.HostForm.ActiveMdiChild.ActiveControl;
			}
			return null;
		}

		/// <summary>
		/// Matches on the exact runtime type name, so a subclass of a listed monitor falls through
		/// with no change. Each case reads Controls[0], so the window must have at least one child
		/// control.
		/// </summary>
		void ClearMonitorEventHandlers(Control window)
		{
			MonitorBase monitor = null;
			if (window is MonitorBase)
			{
				monitor = window as MonitorBase;
			}
			var c = window;

			switch (window.GetType().ToString())
			{
				case "jaltaRen.WinForms.Monitors.Monitor_AgentStateByPosition":
				case "jaltaRen.WinForms.Monitors.Monitor_AgentStateByTime":
				case "jaltaRen.WinForms.Monitors.Monitor_AgentStateByQueueByTime":
					if (c.Controls[0] is CustomXceedGrid)
					{
						if (monitor != null)
						{
							monitor.Activated -= AgentGrid_Activated;
						}
						CustomXceedGrid container = c.Controls[0] as CustomXceedGrid;
						container.CurrentCellChanged -= agentGrid_CurrentCellChanged;
						// Cell handlers are removed from every data row, not only the current
						// cell. Removing a handler that was never attached has no effect.
						for (int i = 0; i < container.DataRows.Count; i++)
						{
							foreach (DataCell cell in container.DataRows[i].Cells)
							{
								cell.ValueChanged -= agentGrid_CurrentCellValueChanged;
								cell.DragDrop -= agentGrid_DragDrop;
							}
						}
					}
					else if (c.Controls[0] is GridControl)
					{
						GridControl container = c.Controls[0] as GridControl;
						container.CurrentRowChanged -= agentGrid_CurrentRowChanged;

					}
					break;
				case "jaltaRen.WinForms.Monitors.Monitor_EmployeeStateByTime":
				case "jaltaRen.WinForms.Monitors.Monitor_EmployeeStateByPosition":
					if (c.Controls[0] is CustomXceedGrid)
					{
						if (monitor != null)
						{
							monitor.Activated -= EmployeeGrid_Activated;
						}
						CustomXceedGrid container = c.Controls[0] as CustomXceedGrid;
						container.CurrentCellChanged -= employeeGrid_CurrentCellChanged;
						for (int i = 0; i < container.DataRows.Count; i++)
						{
							foreach (DataCell cell in container.DataRows[i].Cells)
							{
								cell.ValueChanged -= employeeGrid_CurrentCellValueChanged;
								cell.DragDrop -= employeeGrid_DragDrop;
							}
						}
					}
					break;
				case "jaltaRen.WinForms.Monitors.Monitor_ExtensionStateByPosition":
					if (c.Controls[0] is CustomXceedGrid)
					{
						if (monitor != null)
						{
							monitor.Activated -= extensionGrid_CurrentCellChanged;
						}
						CustomXceedGrid container = c.Controls[0] as CustomXceedGrid;
						container.CurrentCellChanged -= extensionGrid_CurrentCellChanged;
						for (int i = 0; i < container.DataRows.Count; i++)
						{
							foreach (DataCell cell in container.DataRows[i].Cells)
							{
								cell.ValueChanged -= extensionGrid_CurrentCellValueChanged;
								cell.DragDrop -= extensionGrid_DragDrop;
							}
						}
					}
					break;
				// When the first child is not a GridControl, every direct child GridControl is
				// detached instead.
				case "jaltaRen.WinForms.Monitors.Monitor_QueueNow":
					if (c.Controls[0] is GridControl)
					{
						if (monitor != null)
						{
							monitor.Activated -= extensionGrid_CurrentCellChanged;
						}
						GridControl container = c.Controls[0] as GridControl;
						container.CurrentRowChanged -= queueNowGrid_CurrentRowChanged;
					}
					else
					{
						foreach (var con in c.Controls.OfType<GridControl>())
						{
							con.CurrentRowChanged -= queueNowGrid_CurrentRowChanged;
						}
					}
					break;
				case "jaltaRen.WinForms.Monitors.Monitor_QueueGroupNow":
					if (c.Controls[0] is GridControl)
					{
						if (monitor != null)
						{
							monitor.Activated -= queueGroupNowGrid_CurrentRowChanged;
						}
						GridControl container = c.Controls[0] as GridControl;
						container.CurrentRowChanged -= queueGroupNowGrid_CurrentRowChanged;
					}
					break;
			}
		}

		/// <summary>
		/// First empties and hides the soft phone group of the given device type; other types leave
		/// all three groups untouched. New items are added only when the mini phone view is an
		/// active control task and has a device state.
		/// </summary>
		void BuildSoftPhoneCommands(MonitorBase monitor, DeviceTypes deviceType, Guid deviceId, string extension, sbyte deviceState)
		{
			switch (deviceType)
			{
				case DeviceTypes.Agent:
					agentSoftPhoneToolStripDropDownButton.DropDownItems.Clear();
					agentSoftPhoneToolStripEx.Visible = false;
					break;
				case DeviceTypes.Employee:
					employeeSoftPhoneToolStripDropDownButton.DropDownItems.Clear();
					employeeSoftPhoneToolStripEx.Visible = false;
					break;
				case DeviceTypes.VoiceExtension:
					extensionSoftPhoneToolStripDropDownButton.DropDownItems.Clear();
					extensionSoftPhoneToolStripEx.Visible = false;
					break;
			}

			if (ShellController.ShellState.ActiveControlTasks.ContainsKey(mMiniPhoneView.Name)
				&& mMiniPhoneView.SoftPhoneState != null && mMiniPhoneView.SoftPhoneState.DeviceState != null)
			{
				List<ShowContextMenuEventReturnData?> aMenuData = new List<ShowContextMenuEventReturnData?>();
				ShowContextMenuEventReturnData? aSoftPhoneMenuData = mMiniPhoneView.enableSoftPhoneControl(monitor, deviceType, deviceId, extension, deviceState);
				if (aSoftPhoneMenuData != null)
				{
					aMenuData.Add(aSoftPhoneMenuData);
				}

				// Menu parts are ordered by ContextMenuIndex; with at most one part here, no
				// duplicate keys can occur.
				SortedList<int, System.Windows.Forms.ContextMenuStrip> mSortedDataForControlBuild = new SortedList<int, ContextMenuStrip>();

				foreach (ShowContextMenuEventReturnData aData in aMenuData.Cast<ShowContextMenuEventReturnData>().Where(data => data.ContextMenuPart != null))
				{
					mSortedDataForControlBuild.Add(aData.ContextMenuIndex, aData.ContextMenuPart);
				}
				foreach (System.Windows.Forms.ContextMenuStrip aContextMenu in mSortedDataForControlBuild.Values)
				{
					if (!aContextMenu.Items.IsNullOrEmpty())
					{
						// Adding a ToolStripItem to another strip removes it from its current
						// owner. The context menu therefore shrinks on each pass, which is why
						// Items[0] is read each time and why the loop ends. The click handler is
						// attached before the item moves.
						while (aContextMenu.Items.Count > 0)
						{
							aContextMenu.Items[0].Click += SoftPhoneCommand_Click;
							switch (deviceType)
							{
								case DeviceTypes.Agent:
									agentSoftPhoneToolStripDropDownButton.DropDownItems.Add(aContextMenu.Items[0]);
									agentSoftPhoneToolStripEx.Visible = true;
									break;
								case DeviceTypes.Employee:
									employeeSoftPhoneToolStripDropDownButton.DropDownItems.Add(aContextMenu.Items[0]);
									employeeSoftPhoneToolStripEx.Visible = true;
									break;
								case DeviceTypes.VoiceExtension:
									extensionSoftPhoneToolStripDropDownButton.DropDownItems.Add(aContextMenu.Items[0]);
									extensionSoftPhoneToolStripEx.Visible = true;
									break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Each handler is removed before it is added, so calling this again for the same monitor
		/// leaves one subscription, not two. For an Xceed grid, the handlers are wired only when a
		/// current cell exists, and the cell-level ones go on that cell alone. SetupAgent runs in
		/// either case.
		/// </summary>
		private void InitializeAgentBar(MonitorBase monitor)
		{
			if (monitor.Controls[0] is CustomXceedGrid)
			{
				var monitorEmployees = monitor.Controls[0] as CustomXceedGrid;
				if (monitorEmployees.CurrentCell != null)
				{
					monitorEmployees.CurrentCell.DragDrop -= agentGrid_DragDrop;
					monitorEmployees.CurrentCell.DragDrop += agentGrid_DragDrop;
					monitorEmployees.CurrentCell.ValueChanged -= agentGrid_CurrentCellValueChanged;
					monitorEmployees.CurrentCell.ValueChanged += agentGrid_CurrentCellValueChanged;

					monitor.Activated -= AgentGrid_Activated;
					monitor.Activated += AgentGrid_Activated;

					monitorEmployees.MouseClick -= AgentGrid_MouseClick;
					monitorEmployees.MouseClick += AgentGrid_MouseClick;

					monitorEmployees.CurrentCellChanged -= agentGrid_CurrentCellChanged;
					monitorEmployees.CurrentCellChanged += agentGrid_CurrentCellChanged;
				}

				SetupAgent(monitorEmployees, monitor);
			}
			else if (monitor.Controls[0] is GridControl)
			{
				var monitorEmployees = monitor.Controls[0] as GridControl;

				monitorEmployees.CurrentRowChanged -= agentGrid_CurrentRowChanged;
				monitorEmployees.CurrentRowChanged += agentGrid_CurrentRowChanged;
				SetupAgent(monitorEmployees, monitor);
			}
		}

		/// <summary>
		/// Replays a synthetic single left click at (0,0), so reactivating the monitor runs the
		/// same path as clicking the agent grid.
		/// </summary>
		void AgentGrid_Activated(object sender, EventArgs e)
		{
			AgentGrid_MouseClick(sender, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
		}

		/// <summary>
		/// True only for the agent-by-time and employee-by-time monitors.
		/// </summary>
		static bool IsGridStackingMonitor(MonitorBase aMonitor)
		{
			return aMonitor is Monitor_AgentStateByTime || aMonitor is Monitor_EmployeeStateByTime;
		}

	}
}
