/*
 * Drives the visual queue monitor by reading queue and call rows from the VisualQState device data
 * and turning user actions into real-time commands. Requeues go through the application command
 * manager as conversation transfers, and the destination is picked by load when none is given.
 * Deletes and callbacks go straight to the real-time client cast to IVisualQueue. The controller
 * also builds the grid properties dialog, looks up queue names and dialables with fallbacks, and
 * removes its queues from the open-monitors map on close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Application.Data.RealTime.Commands;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.CallControl.Events;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties;
using jaltaRen.WinForms.Monitors;
using jaltaRen.WinForms.Monitors.VisualQ;
using Xceed.Grid.Collections;
namespace jaltaRen.WinForms.Monitors {
	[global::System.ComponentModel.DesignTimeVisible(false)]
	public class VisualQController : DeviceControlMonitorController {
		// Fields
		public const string mTimeAbandonedColumnName = "TimeAbandoned";
		/// <summary>
		/// Holds the same text as TimeSinceLastCallbackColumn below.
		/// </summary>
		public const string mTimeSinceLastCallbackColumnName = "TimeSinceLastCallback";
		public const string mOriginalTimeOfferedColumnName = "OriginalTimeOffered";
		public const string mTimeOfferedColumnColumnName = "TimeOffered";
		public const string mStateColumnName = "State";
		/// <summary>
		/// These derived grid columns have no matching VisualQueue table column, and
		/// ShowPropertiesDialog hides the abandon and callback ones on the queued-calls grid.
		/// </summary>
		public const string TotalQueuedTimeColumn = "TotalQueuedTime";
		public const string TotalTimeColumn = "TotalTime";
		public const string ServiceLevelCountDownColumn = "ServiceLevelCountDown";
		public const string TotalAbandonTimeColumn = "TotalAbandonTime";
		public const string TimeSinceLastCallbackColumn = "TimeSinceLastCallback";

		// Constructors
		public VisualQController(Navigator navigator) :
			base(navigator) {
		}

		// Properties
		public VisualQState VisualQState {
			// Yields null when the base State is not a VisualQState.
			get {
				return this.State as VisualQState;
			}
		}

		// Methods
		public void RequeueCall(List<CallTransfer> transfer) {
			// A null or empty list does nothing; otherwise each transfer is requeued in list order
			// through the single-call overload.
			if (!transfer.IsNullOrEmpty<CallTransfer>())
				transfer.ForEach(new Action<CallTransfer>(RequeueCall));
		}

		public void RequeueCall(CallTransfer callTransfer) {
			Guid employeeID = WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EmployeeID;
			// With no destination set, the call goes to the least-loaded displayed queue of the
			// same node type. GetLightestLoadedDialable returns that queue's Pkey as text, which
			// is why Guid.Parse accepts it.
			if (callTransfer.Destination == null) {
				callTransfer.Destination = Guid.Parse(GetLightestLoadedDialable(callTransfer.NodeType));
				callTransfer.DestinationType = TransferDestinationType.Queue;
			}
			Logger.Log(this, Level.Debug, "RequeueCall | ConversationID - {0} | From - {1}({2}) | Dest - {3}({4})", callTransfer.ConversationId, GetQueueNameForID(callTransfer.FromQueue), callTransfer.FromQueue, callTransfer.DestinationType, callTransfer.Destination);
			AuthenticationUtil.ClientCredentialsContainer clientCredentials = AuthenticationUtil.GetClientCredentials();
			ICommandController commandManager = jaltaRen.WinForm_Applications.ClientShell.Configuration.App.CommandManager;
			Guid fromQueue = callTransfer.FromQueue;
			object destination = callTransfer.Destination;
			TransferDestinationType destinationType = callTransfer.DestinationType;
			string userName = Authentication.Instance.CurrentIdentity.Name;
			// The transfer carries the current employee, the user name and a process login request
			// built from the client credentials.
			var loginInfo = AuthenticationUtil.CreateProcessLoginRequest(clientCredentials.ClientId, clientCredentials.ClientSecret);
			commandManager.TransferConversation(new QueuedConversation {
				ConversationId = callTransfer.ConversationId,
				QueueId = fromQueue,
				MediaServerType = callTransfer.NodeType
			}, employeeID, destinationType, destination, userName, loginInfo);
		}

		/// <summary>
		/// Every call state except Error counts as valid.
		/// </summary>
		public bool IsValidTarget(CallState currentState) {
			return currentState != CallState.Error;
		}

		public void ShowPropertiesDialog(bool isQueuedCallsGrid, ColumnList columns) {
			// Records which grid is being configured, taken from the first column, so columns must
			// hold at least one entry.
			VisualQState.ActiveGridName = columns[0].GridControl.Name;
			ApplicationData.VisualQueueDataTable visualQueue = VisualQState.DeviceData.VisualQueue;
			// These internal and key columns are never offered in the column-order list, whichever
			// grid is shown.
			List<string> excludedColumns =
				new List<string>{
								visualQueue.QueueIdColumn.ColumnName, 
								visualQueue.QueueMediaServerIdColumn.ColumnName, 
								visualQueue.StateColumn.ColumnName, 
								visualQueue.TargetTimeForServiceLevelColumn.ColumnName, 
								visualQueue.ConversationIdColumn.ColumnName, 
								visualQueue.EstimatedWaitTimeColumn.ColumnName, 
								visualQueue.SupplementalDetailsColumn.ColumnName, 
								visualQueue.ClassificationCodeRequiredColumn.ColumnName
			};
			// The queued-calls grid also hides abandon and callback columns, while the
			// abandoned-calls grid hides priority and position instead.
			if (isQueuedCallsGrid) {
				excludedColumns.Add(visualQueue.TimeAbandonedColumn.ColumnName);
				excludedColumns.Add(TotalAbandonTimeColumn);
				excludedColumns.Add(visualQueue.LastCallbackTimeColumn.ColumnName);
				excludedColumns.Add(visualQueue.LastCallbackEmployeeColumn.ColumnName);
				excludedColumns.Add(TimeSinceLastCallbackColumn);
			}
			else {
				excludedColumns.Add(visualQueue.PriorityColumn.ColumnName);
				excludedColumns.Add(visualQueue.PositionColumn.ColumnName);
			}
			var propertyBase = new WinForms.Controls.PropertyBase();
			propertyBase.AddModule(Strings.PropertyGroup_General, new Properties_GridSettings
				{
						XceedGridMonitorState =
							this.
							VisualQState
				});
			propertyBase.AddModule(Strings.PropertyGroup_Layout, new Properties_ColumnOrder
					{
							XceedGridMonitorState =
								this.
								VisualQState,
								ExcludedColumns
									=
								excludedColumns
								.ToArray
								()
					});
			propertyBase.AddModule(Strings.PropertyGroup_Layout, new Properties_StyleManager
						{
								XceedGridMonitorState =
									this.
									VisualQState
						});
			propertyBase.AddModule(Strings.
						PropertyGroup_Layout,
						new Properties_GridSize
							(columns)
							{
								XceedGridMonitorState =
									this.
									VisualQState
							});
			// Only the queued-calls grid gets the visual-queue settings page.
			if (isQueuedCallsGrid) {
				propertyBase.AddModule(Strings.
							PropertyGroup_Layout,
							new Properties_VisualQ
								{
									State =
										this.
										VisualQState
								});
			}
			CccObjectModel.ShowDialog(propertyBase);
		}

		public void CloseMonitor() {
			// Drops this monitor's queue ids from the open-monitors map. Any exception is
			// swallowed, so closing never fails here.
			try {
				var openMonitors = VisualQState.OpenMonitors;
				if (openMonitors != null) {
					VisualQState
						.QueueIds
						.Where(openMonitors.ContainsKey)
						.ForEach(queueId => openMonitors.Remove(queueId));
				}
			}
			catch (Exception) {
			}
		}

		/// <summary>
		/// Returns "Unknown" if the lookup throws for any reason, so the log line in RequeueCall
		/// still gets a name.
		/// </summary>
		public string GetQueueNameForID(Guid queueId) {
			var result = "Unknown";

			try {
				result = VisualQState.DeviceData.tblConfig_Queue.FindByPkey(queueId).Name;
			}
			catch (Exception) {
			}

			return result;
		}

		/// <summary>
		/// Same lookup as GetQueueNameForID but returns the dialable, with a lowercase "unknown"
		/// fallback.
		/// </summary>
		public string GetDialableForId(Guid queueId) {
			var result = "unknown";

			try {
				result = VisualQState.DeviceData.tblConfig_Queue.FindByPkey(queueId).Dialable;
			}
			catch (Exception) {
			}

			return result;
		}

		/// <summary>
		/// Sends one removal per key to the real-time client, in enumeration order.
		/// </summary>
		public void DeleteQueuedCalls(IEnumerable<VisualQState.ConversationKey> callKeys) {
			var visualQueueClient = RealTimeFactory.GetRealtimeClient() as IVisualQueue;

			foreach (var callKey in callKeys) {
				visualQueueClient.RemoveCall(callKey.ConversationId, callKey.Queue);
			}
		}

		/// <summary>
		/// Abandoned calls are identified by queue, time offered and conversation id, unlike queued
		/// calls, which need only conversation and queue.
		/// </summary>
		public void DeleteAbandonedCalls(IEnumerable<VisualQState.ConversationKey> callKeys) {
			var visualQueueClient = RealTimeFactory.GetRealtimeClient() as IVisualQueue;

			foreach (var callKey in callKeys) {
				visualQueueClient.RemoveAbandonedCall(callKey.Queue, callKey.TimeOfferedToQueue, callKey.ConversationId);
			}
		}

		/// <summary>
		/// Asks the real-time client to call back one abandoned call, assigning it to the given
		/// agent.
		/// </summary>
		public void CallBackAbandonedCalls(VisualQState.ConversationKey conversationKey, Guid callBackAgent) {
			var _visualQueueClient = RealTimeFactory.GetRealtimeClient() as IVisualQueue;

			_visualQueueClient.CallbackAbandonedCall(conversationKey.Queue,
				conversationKey.TimeOfferedToQueue,
				conversationKey.ConversationId,
				callBackAgent);
		}

		/// <summary>
		/// Example: displayed queues A and B of the node type, where A has two non-active rows and
		/// B has one non-active and one active row. The counts are A=2 and B=1, so B's key is
		/// returned.
		/// </summary>
		private string GetLightestLoadedDialable(Lookup.NodeTypes nodeType) {
			var dialableLoadMap = new Dictionary<string, int>();
			var displayedDevices = VisualQState.GetDisplayedDevices();
			var queueIds = VisualQState.DeviceData.tblConfig_Queue
										.Where(lQueue => lQueue.tblEnterpriseConfig_NodeRow.FKNodeType == (int)nodeType
															&& displayedDevices.Contains(lQueue.Pkey))
										.Select(lQueue => lQueue.Pkey);

			queueIds.ForEach(queueId => {
				dialableLoadMap[queueId.ToString()] = 0;
			});

			// Rows in the Active state add no load.
			foreach (ApplicationData.VisualQueueRow row in VisualQState.DeviceData.VisualQueue.Rows) {
				if (row.State == (Int32)CallState.Active)
					continue;

				if (dialableLoadMap.ContainsKey(row.QueueId.ToString()))
					dialableLoadMap[row.QueueId.ToString()]++;
			}

			// Ties go to the queue inserted first because OrderBy is stable; an empty map makes
			// First throw.
			return dialableLoadMap.OrderBy(aKeyValuePair => aKeyValuePair.Value).First().Key;
		}
	}
}
