/*
 * Configures the ribbon for queue grid monitors and chart monitors, and sends ribbon button clicks
 * to whichever monitor control is active. For a queue group grid, initialisation puts the options
 * tab in a new orange tab group and subscribes to row changes. Each setup pass then reads the
 * selected row's "Pkey", looks it up in the configuration data and asks EnableDeviceControl which
 * bars are allowed. It unregisters the earlier ribbon handlers, registers do-not-disturb handlers
 * for the selection and calls SetContextRibbonBars last. Auditor mode, read from
 * DockingState.SharedProperties, hides both control bars. The chart initialisers copy the legend
 * and point-label toggle states from the active chart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Lookup;
using jaltaRen.WinForms.Monitors;
using jaltaRen.WinForms.Monitors.Charts;
using Syncfusion.Windows.Forms.Tools;
using Xceed.Grid;

namespace jaltaRen.WinForm_Applications.ClientShell
{
	public partial class SolnoVanForm : WindowsFormRibbonView, IDynamicUI
	{
		/// <summary>
		/// Rebuilds the queue context ribbon for the selected grid row. Any exception, including a
		/// failed cast or a missing dictionary key, is logged and the context ribbon is removed.
		/// </summary>
		private void SetupMonitorQueueNow(GridControl grid, Monitor_QueueNow monitor)
		{
			try
			{
				// An empty selection removes the context ribbon and returns, as the queue group
				// version does.
				if (grid.CurrentRow == null)
				{
					RemoveContextRibbon();
					return;
				}
				// A missing "IsInAuditorMode" entry counts as not auditing; any stored value goes
				// through Convert.ToBoolean.
				object isInAuditorMode = DockingState.SharedProperties["IsInAuditorMode"];
				bool auditMode;
				if (isInAuditorMode != null)
				{
					auditMode = Convert.ToBoolean(isInAuditorMode);
				}
				else
				{
					auditMode = false;
				}
				// The as cast yields null for a GroupManagerRow, so the data row that owns that
				// row's grid is used instead.
				DataRow dataRow = grid.CurrentRow as DataRow;
				if (grid.CurrentRow is GroupManagerRow)
				{
					dataRow = ((GridElement)grid.CurrentRow).ParentGrid.ParentDataRow;
				}
				// Any other row that is not a DataRow ends up null here and clears the ribbon.
				if (dataRow == null)
				{
					RemoveContextRibbon();
					return;
				}
				// The cell value is unboxed straight to Guid, so a value of another type throws
				// and reaches the catch below.
				Guid queueid = (Guid)((CellRow)dataRow).Cells["Pkey"].Value;
				ApplicationData.tblConfig_QueueRow queue = Configuration.App.Configuration.GetApplicationData().tblConfig_Queue.FindByPkey(queueid);
				// A key that is not a queue is taken to belong to a child row, so the parent data
				// row's key is tried. A row with no parent data row throws here and is caught.
				if (queue == null)
				{
					queueid = (Guid)((CellRow)((GridElement)dataRow).ParentGrid.ParentDataRow).Cells["Pkey"].Value;
					queue = Configuration.App.Configuration.GetApplicationData().tblConfig_Queue.FindByPkey(queueid);
				}
				// Unlike the earlier exits, this return leaves the current ribbon as it is.
				if (queue == null)
				{
					return;
				}
				// Multimedia queues never show the per-queue control bar, whatever device control
				// allows.
				bool multimedia = queue.tblEnterpriseConfig_NodeRow.IsMultimedia();
				// The returned dictionary is read below with the keys "device" and "monitor" and
				// is also passed on to SetContextRibbonBars.
				Dictionary<string, bool> dict = EnableDeviceControl(monitor, DeviceTypes.Queue, queueid);
				// Old handlers are unregistered before any new ones are registered, so each
				// selection registers its handlers afresh for the current queue id.
				UnregisterRibbonEventHandlers();
				clearEventCategory = "queue";
				if (!multimedia)
				{
					if (dict["device"] && (!auditMode))
					{
						// The bar caption is filled from the queue row's "Reporting" column.
						queueControlToolStripEx.Text = string.Format(Strings.QueueControl, queue["Reporting"]);
						// These two handlers are bound to the single selected queue id, not to a
						// list.
						RegisterRibbonClickHandlerTo(RibbonEventType.Queue, queueControlSetDndToolStripButton, new jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControlClickAdapter(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.CommandInvokerFactory.QueueSetDnd(queueid)).OnClickHandler);
						RegisterRibbonClickHandlerTo(RibbonEventType.Queue, queueControlRemoveDndToolStripButton, new jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControlClickAdapter(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.CommandInvokerFactory.QueueRemoveDnd(queueid)).OnClickHandler);
						queueControlToolStripEx.Visible = true;
					}
					else
					{
						queueControlToolStripEx.Visible = false;
					}
				}
				else
				{
					queueControlToolStripEx.Visible = false;
				}
				if (dict["monitor"] && (!auditMode))
				{
					// The voice-queue list is built once and shared by both monitor-wide handlers,
					// which pass true to the command factory.
					IList<Guid> queues = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl.GetAllVoiceQueuesForMonitor(monitor);
					RegisterRibbonClickHandlerTo(RibbonEventType.Queue, monitorControlSetDndToolStripButton, new jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControlClickAdapter(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.CommandInvokerFactory.QueueSetDnd(true, queues)).OnClickHandler);
					RegisterRibbonClickHandlerTo(RibbonEventType.Queue, monitorControlRemoveDndToolStripButton, new jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControlClickAdapter(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.CommandInvokerFactory.QueueRemoveDnd(true, queues)).OnClickHandler);
					// The handlers are registered even when this evaluates to false, so the bar
					// can be hidden while its buttons still hold handlers.
					monitorControlToolStripEx.Visible = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl.DoesMonitorContainNonMultimediaQueue(monitor);
				}
				else
				{
					monitorControlToolStripEx.Visible = false;
				}
				// The properties button's top margin is 1 when the add/remove button is shown and
				// 15 when it is hidden.
				if (monitor.ShowAddRemoveDevices)
				{
					monitorAddRemoveDevicesToolStripButton.Visible = true;
					monitorPropertiesToolStripButton.Margin = new Padding(0, 1, 0, 2);
				}
				else
				{
					monitorAddRemoveDevicesToolStripButton.Visible = false;
					monitorPropertiesToolStripButton.Margin = new Padding(0, 15, 0, 2);
				}
				// Called after every visibility flag above is set, with the same permission
				// dictionary.
				SetContextRibbonBars("monitor", dict);
			}
			catch (Exception e)
			{
				Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, "Error displaying queue now ribbon menu:  {0}", new object[] { e });
				RemoveContextRibbon();
			}
		}

		/// <summary>
		/// Clears all ribbon tab groups and puts the monitor options tab into a new orange group.
		/// Only a monitor whose first child control is a GridControl gets row tracking and an
		/// initial setup pass.
		/// </summary>
		private void InitializeMonitorQueueGroupNow(Monitor_QueueGroupNow monitor)
		{
			var queueMonitorTabGroup = new ToolStripTabGroup() { Color = Color.Orange, Visible = true };
			ribbonControlAdv1.TabGroups.Clear();
			ribbonControlAdv1.TabGroups.Add(queueMonitorTabGroup);
			ribbonControlAdv1.TabGroups.SetTabGroup(monitorOptionsToolStripTabItem, queueMonitorTabGroup);

			if (monitor.Controls[0] is GridControl)
			{
				GridControl grid = (monitor.Controls[0] as GridControl);
				// Unsubscribing first makes repeated initialisation of the same monitor leave
				// exactly one subscription. Activated shares the handler; its sender is the
				// monitor, whose grid is then used, as in the queue version.
				grid.CurrentRowChanged -= queueGroupNowGrid_CurrentRowChanged;
				grid.CurrentRowChanged += queueGroupNowGrid_CurrentRowChanged;
				monitor.Activated -= queueGroupNowGrid_CurrentRowChanged;
				monitor.Activated += queueGroupNowGrid_CurrentRowChanged;
				SetupMonitorQueueGroupNow(grid, monitor);
			}
		}

		/// <summary>
		/// Takes the grid either from the sender itself or, for Activated, from the monitor's first
		/// child. It rebuilds the ribbon only when that grid's parent is the active control, so row
		/// changes in a monitor that is not in front leave the ribbon alone.
		/// </summary>
		private void queueGroupNowGrid_CurrentRowChanged(object sender, EventArgs e)
		{
			GridControl grid = (sender as GridControl) ?? ((sender is Monitor_QueueGroupNow) ? ((Control)sender).Controls[0] as GridControl : null);
			if (grid != null && grid.Parent is Monitor_QueueGroupNow)
			{
				Monitor_QueueGroupNow monitor = (Monitor_QueueGroupNow)grid.Parent;
				if (GetActiveControl() == monitor)
				{
					SetupMonitorQueueGroupNow(grid, monitor);
				}
			}
		}

		/// <summary>
		/// Queue group version of the setup pass. It has no multimedia check and no parent-row
		/// fallback, and a missing group still lets the monitor bar show.
		/// </summary>
		private void SetupMonitorQueueGroupNow(GridControl grid, Monitor_QueueGroupNow monitor)
		{
			try
			{
				if (grid.CurrentRow == null)
				{
					RemoveContextRibbon();
					return;
				}
				object isInAuditorMode = DockingState.SharedProperties["IsInAuditorMode"];
				bool auditMode;
				if (isInAuditorMode != null)
				{
					auditMode = Convert.ToBoolean(isInAuditorMode);
				}
				else
				{
					auditMode = false;
				}
				// The direct cast throws for a group header or other non-data row; the catch then
				// clears the ribbon.
				DataRow dataRow = (DataRow)grid.CurrentRow;
				Guid queueGroupId = (Guid)((CellRow)dataRow).Cells["Pkey"].Value;
				ApplicationData.tblConfig_QueueGroupRow queueGroup = Configuration.App.Configuration.GetApplicationData().tblConfig_QueueGroup.FindByPkey(queueGroupId);
				// Device control is evaluated even when no matching queue group was found.
				Dictionary<string, bool> dict = EnableDeviceControl(monitor, DeviceTypes.QueueGroup, queueGroupId);
				UnregisterRibbonEventHandlers();
				clearEventCategory = "queue";
				if (queueGroup != null)
				{
					if (dict["device"] && (!auditMode))
					{
						queueControlToolStripEx.Text = string.Format(Strings.QueueGroupControlWithDevice, queueGroup["Reporting"]);
						// The group's member queue ids are passed with false, unlike the
						// monitor-wide handlers below, which pass true.
						var queues = jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl.GetQueueIdsForGroup(queueGroup);
						RegisterRibbonClickHandlerTo(RibbonEventType.Queue, queueControlSetDndToolStripButton, new jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControlClickAdapter(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.CommandInvokerFactory.QueueSetDnd(false, queues)).OnClickHandler);
						RegisterRibbonClickHandlerTo(RibbonEventType.Queue, queueControlRemoveDndToolStripButton, new jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControlClickAdapter(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.CommandInvokerFactory.QueueRemoveDnd(false, queues)).OnClickHandler);
						queueControlToolStripEx.Visible = true;
					}
					else
					{
						queueControlToolStripEx.Visible = false;
					}
				}
				else
				{
					queueControlToolStripEx.Visible = false;
				}
				if (dict["monitor"] && (!auditMode))
				{
					// Each handler calls GetAllVoiceQueuesForMonitor separately, so the list is
					// built twice.
					RegisterRibbonClickHandlerTo(RibbonEventType.Queue, monitorControlSetDndToolStripButton, new jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControlClickAdapter(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.CommandInvokerFactory.QueueSetDnd(true, jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl.GetAllVoiceQueuesForMonitor(monitor))).OnClickHandler);
					RegisterRibbonClickHandlerTo(RibbonEventType.Queue, monitorControlRemoveDndToolStripButton, new jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControlClickAdapter(jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.CommandInvokerFactory.QueueRemoveDnd(true, jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceControl.GetAllVoiceQueuesForMonitor(monitor))).OnClickHandler);
					// Unlike the queue version, this bar shows whenever it is allowed, with no
					// check on the monitor's queue types.
					monitorControlToolStripEx.Visible = true;
				}
				else
				{
					monitorControlToolStripEx.Visible = false;
				}
				if (monitor.ShowAddRemoveDevices)
				{
					monitorAddRemoveDevicesToolStripButton.Visible = true;
					monitorPropertiesToolStripButton.Margin = new Padding(0, 1, 0, 2);
				}
				else
				{
					monitorAddRemoveDevicesToolStripButton.Visible = false;
					monitorPropertiesToolStripButton.Margin = new Padding(0, 15, 0, 2);
				}
				SetContextRibbonBars("monitor", dict);
			}
			catch (Exception e)
			{
				Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, "Error displaying agent ribbon menu:  {0}", new object[] { e });
				RemoveContextRibbon();
			}
		}

		/// <summary>
		/// Queue-by-period monitors get no row tracking and no do-not-disturb handlers. Both
		/// control bars are hidden and SetContextRibbonBars receives null instead of a permission
		/// dictionary. If the first child is not a grid, the bar flags are left unchanged, but the
		/// context bars are still set.
		/// </summary>
		private void InitializeMonitorQueueByPeriod(Monitor_QueueByPeriod monitor)
		{
			var queueMonitorTabGroup = new ToolStripTabGroup() { Color = Color.Orange, Visible = true };
			ribbonControlAdv1.TabGroups.Clear();
			ribbonControlAdv1.TabGroups.Add(queueMonitorTabGroup);
			ribbonControlAdv1.TabGroups.SetTabGroup(monitorOptionsToolStripTabItem, queueMonitorTabGroup);

			if (monitor.Controls[0] is GridControl)
			{
				if (monitor.ShowAddRemoveDevices)
				{
					monitorAddRemoveDevicesToolStripButton.Visible = true;
					monitorPropertiesToolStripButton.Margin = new Padding(0, 1, 0, 2);
				}
				else
				{
					monitorAddRemoveDevicesToolStripButton.Visible = false;
					monitorPropertiesToolStripButton.Margin = new Padding(0, 15, 0, 2);
				}
				clearEventCategory = "queue";
				this.queueControlToolStripEx.Visible = false;
				this.monitorControlToolStripEx.Visible = false;
			}
			SetContextRibbonBars("monitor", null);
		}

		/// <summary>
		/// Dispatches to the active queue monitor by type test; a null active control or any other
		/// type does nothing.
		/// </summary>
		private void SetMonitorAlarms_Click(object sender, EventArgs e)
		{
			Control activeControl = GetActiveControl();
			if (activeControl != null)
			{
				if (activeControl is Monitor_QueueNow)
				{
					Monitor_QueueNow control = activeControl as Monitor_QueueNow;
					control.SetAlarms();
				}
				else if (activeControl is Monitor_QueueGroupNow)
				{
					Monitor_QueueGroupNow control = activeControl as Monitor_QueueGroupNow;
					control.SetAlarms();
				}
				else if (activeControl is Monitor_QueueByPeriod)
				{
					Monitor_QueueByPeriod control = activeControl as Monitor_QueueByPeriod;
					control.SetAlarms();
				}
			}
		}

		/// <summary>
		/// Same dispatch as setting alarms, but it clears every alarm on the active queue monitor.
		/// </summary>
		private void ClearMonitorAlarms_Click(object sender, EventArgs e)
		{
			Control activeControl = GetActiveControl();
			if (activeControl != null)
			{
				if (activeControl is Monitor_QueueNow)
				{
					Monitor_QueueNow control = activeControl as Monitor_QueueNow;
					control.ClearAllAlarms();
				}
				else if (activeControl is Monitor_QueueGroupNow)
				{
					Monitor_QueueGroupNow control = activeControl as Monitor_QueueGroupNow;
					control.ClearAllAlarms();
				}
				else if (activeControl is Monitor_QueueByPeriod)
				{
					Monitor_QueueByPeriod control = activeControl as Monitor_QueueByPeriod;
					control.ClearAllAlarms();
				}
			}
		}

		/// <summary>
		/// Opens the properties of the active queue monitor, if any.
		/// </summary>
		private void SetMonitorProperties_Click(object sender, EventArgs e)
		{
			Control activeControl = GetActiveControl();
			if (activeControl != null)
			{
				if (activeControl is Monitor_QueueNow)
				{
					Monitor_QueueNow control = activeControl as Monitor_QueueNow;
					control.SetProperties();
				}
				else if (activeControl is Monitor_QueueGroupNow)
				{
					Monitor_QueueGroupNow control = activeControl as Monitor_QueueGroupNow;
					control.SetProperties();
				}
				else if (activeControl is Monitor_QueueByPeriod)
				{
					Monitor_QueueByPeriod control = activeControl as Monitor_QueueByPeriod;
					control.SetProperties();
				}
			}
		}

		/// <summary>
		/// Each queue monitor type opens device selection through its own MonitorController.
		/// </summary>
		private void FilterMonitor_Click(object sender, EventArgs e)
		{
			Control activeControl = GetActiveControl();
			if (activeControl != null)
			{
				if (activeControl is Monitor_QueueNow)
				{
					Monitor_QueueNow control = activeControl as Monitor_QueueNow;
					control.MonitorController.ShowDeviceSelection();
				}
				else if (activeControl is Monitor_QueueGroupNow)
				{
					Monitor_QueueGroupNow control = activeControl as Monitor_QueueGroupNow;
					control.MonitorController.ShowDeviceSelection();
				}
				else if (activeControl is Monitor_QueueByPeriod)
				{
					Monitor_QueueByPeriod control = activeControl as Monitor_QueueByPeriod;
					control.MonitorController.ShowDeviceSelection();
				}
			}
		}

		/// <summary>
		/// Count charts hide the chart type bar, while the by-period charts show it. The tab group
		/// is assigned before SetContextRibbonBars("chart").
		/// </summary>
		private void InitializeMonitorCallCount()
		{
			this.chartTypeToolStripEx.Visible = false;
			this.chartOptionsToolStripTabItem.AutoSize = true;
			var chartMonitorTabGroup = new ToolStripTabGroup() { Color = Color.Orange, Visible = true };
			ribbonControlAdv1.TabGroups.Clear();
			ribbonControlAdv1.TabGroups.Add(chartMonitorTabGroup);
			ribbonControlAdv1.TabGroups.SetTabGroup(chartOptionsToolStripTabItem, chartMonitorTabGroup);
			this.SetContextRibbonBars("chart", null);
			var control = GetActiveControl();
			// The legend and point-label toggles copy the active chart's state only when its type
			// matches; otherwise they keep their earlier values.
			if (control is Monitor_CallCount)
			{
				var monitor = control as Monitor_CallCount;
				this.chartLegendEnabledToolStripButton.Checked = monitor.LegendChecked();
				this.chartPointsLabelToolStripButton.Checked = monitor.PointsLabelChecked();
			}
		}

		/// <summary>
		/// Same steps as the call count chart, for the call group count chart.
		/// </summary>
		private void InitializeMonitorCallGroupCount()
		{
			this.chartTypeToolStripEx.Visible = false;
			this.chartOptionsToolStripTabItem.AutoSize = true;
			var chartMonitorTabGroup = new ToolStripTabGroup() { Color = Color.Orange, Visible = true };
			ribbonControlAdv1.TabGroups.Clear();
			ribbonControlAdv1.TabGroups.Add(chartMonitorTabGroup);
			ribbonControlAdv1.TabGroups.SetTabGroup(chartOptionsToolStripTabItem, chartMonitorTabGroup);
			this.SetContextRibbonBars("chart", null);
			var control = GetActiveControl();
			if (control is Monitor_CallGroupCount)
			{
				var monitor = control as Monitor_CallGroupCount;
				this.chartLegendEnabledToolStripButton.Checked = monitor.LegendChecked();
				this.chartPointsLabelToolStripButton.Checked = monitor.PointsLabelChecked();
			}
		}

		/// <summary>
		/// Same as the count charts except that the chart type bar is shown.
		/// </summary>
		private void InitializeMonitorContactsByPeriod()
		{
			this.chartTypeToolStripEx.Visible = true;
			this.chartOptionsToolStripTabItem.AutoSize = true;
			var chartMonitorTabGroup = new ToolStripTabGroup() { Color = Color.Orange, Visible = true };
			ribbonControlAdv1.TabGroups.Clear();
			ribbonControlAdv1.TabGroups.Add(chartMonitorTabGroup);
			ribbonControlAdv1.TabGroups.SetTabGroup(chartOptionsToolStripTabItem, chartMonitorTabGroup);
			this.SetContextRibbonBars("chart", null);
			var control = GetActiveControl();
			if (control is Monitor_ContactsByPeriod)
			{
				var monitor = control as Monitor_ContactsByPeriod;
				this.chartLegendEnabledToolStripButton.Checked = monitor.LegendChecked();
				this.chartPointsLabelToolStripButton.Checked = monitor.PointsLabelChecked();
			}
		}

		/// <summary>
		/// Same as the contacts by period chart, for its group variant.
		/// </summary>
		private void InitializeMonitorContactsGroupByPeriod()
		{
			this.chartTypeToolStripEx.Visible = true;
			this.chartOptionsToolStripTabItem.AutoSize = true;
			var chartMonitorTabGroup = new ToolStripTabGroup() { Color = Color.Orange, Visible = true };
			ribbonControlAdv1.TabGroups.Clear();
			ribbonControlAdv1.TabGroups.Add(chartMonitorTabGroup);
			ribbonControlAdv1.TabGroups.SetTabGroup(chartOptionsToolStripTabItem, chartMonitorTabGroup);
			this.SetContextRibbonBars("chart", null);
			var control = GetActiveControl();
			if (control is Monitor_ContactsGroupByPeriod)
			{
				var monitor = control as Monitor_ContactsGroupByPeriod;
				this.chartLegendEnabledToolStripButton.Checked = monitor.LegendChecked();
				this.chartPointsLabelToolStripButton.Checked = monitor.PointsLabelChecked();
			}
		}

		/// <summary>
		/// Every chart type receives the same "clear" string through AlarmsCommand.
		/// </summary>
		private void ClearChartAlarms_Click(object sender, EventArgs e)
		{
			Control activeControl = GetActiveControl();
			if (activeControl != null)
			{
				if (activeControl is Monitor_CallCount)
				{
					Monitor_CallCount control = activeControl as Monitor_CallCount;
					control.AlarmsCommand("clear");
				}
				else if (activeControl is Monitor_CallGroupCount)
				{
					Monitor_CallGroupCount control = activeControl as Monitor_CallGroupCount;
					control.AlarmsCommand("clear");
				}
				else if (activeControl is Monitor_ContactsByPeriod)
				{
					Monitor_ContactsByPeriod control = activeControl as Monitor_ContactsByPeriod;
					control.AlarmsCommand("clear");
				}
				else if (activeControl is Monitor_ContactsGroupByPeriod)
				{
					Monitor_ContactsGroupByPeriod control = activeControl as Monitor_ContactsGroupByPeriod;
					control.AlarmsCommand("clear");
				}
			}
		}

		/// <summary>
		/// Same dispatch as clearing, with the "set" command string.
		/// </summary>
		private void SetChartAlarms_Click(object sender, EventArgs e)
		{
			Control activeControl = GetActiveControl();
			if (activeControl != null)
			{
				if (activeControl is Monitor_CallCount)
				{
					Monitor_CallCount control = activeControl as Monitor_CallCount;
					control.AlarmsCommand("set");
				}
				else if (activeControl is Monitor_CallGroupCount)
				{
					Monitor_CallGroupCount control = activeControl as Monitor_CallGroupCount;
					control.AlarmsCommand("set");
				}
				else if (activeControl is Monitor_ContactsByPeriod)
				{
					Monitor_ContactsByPeriod control = activeControl as Monitor_ContactsByPeriod;
					control.AlarmsCommand("set");
				}
				else if (activeControl is Monitor_ContactsGroupByPeriod)
				{
					Monitor_ContactsGroupByPeriod control = activeControl as Monitor_ContactsGroupByPeriod;
					control.AlarmsCommand("set");
				}
			}
		}

		/// <summary>
		/// The method name differs by type: call count and contacts group charts use
		/// PropertiesCommand, and the other two use Properties_Command.
		/// </summary>
		private void ChartProperties_Click(object sender, EventArgs e)
		{
			Control activeControl = GetActiveControl();
			if (activeControl != null)
			{
				if (activeControl is Monitor_CallCount)
				{
					Monitor_CallCount control = activeControl as Monitor_CallCount;
					control.PropertiesCommand();
				}
				else if (activeControl is Monitor_CallGroupCount)
				{
					Monitor_CallGroupCount control = activeControl as Monitor_CallGroupCount;
					control.Properties_Command();
				}
				else if (activeControl is Monitor_ContactsByPeriod)
				{
					Monitor_ContactsByPeriod control = activeControl as Monitor_ContactsByPeriod;
					control.Properties_Command();
				}
				else if (activeControl is Monitor_ContactsGroupByPeriod)
				{
					Monitor_ContactsGroupByPeriod control = activeControl as Monitor_ContactsGroupByPeriod;
					control.PropertiesCommand();
				}
			}
		}
	}
}
