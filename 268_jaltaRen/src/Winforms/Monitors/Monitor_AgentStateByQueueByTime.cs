using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Monitoring.Client;
using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors;
using Queue = jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_QueueRow;
using QueueAgentGroupMember = jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_QueueAgentGroupMembersRow;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    ///		Series monitor based on Queues states.
    /// </summary>
    public class Monitor_AgentStateByQueueByTime : Monitor_AgentStateByTime, IAgentQuery
    {

        /// <summary>
        ///		The agents that are editable by the current user.
        /// </summary>
        private List<Guid> mAgentPresenceControlList;

        /// <summary>
        ///		Designer components.
        /// </summary>
        private System.ComponentModel.IContainer components;


        /// <summary>
        ///		Constructor.
        /// </summary>
        public Monitor_AgentStateByQueueByTime()
        {

            InitializeComponent();

            Name = "Monitor_AgentStateByQueueByTime";

            // Register for config changes so that we can determine if new presence-control settings apply.
            WinForm_Applications.ClientShell.Configuration.App.Configuration.ConfigurationDataChanged += OnConfigChanged;

            // Un-register (from above) when terminated.
            Disposed +=
                delegate
                {
                    // Without removing the handler the static-style configuration object would
                    // keep this disposed monitor alive and keep calling it.
                    WinForm_Applications.ClientShell.Configuration.App.Configuration.ConfigurationDataChanged -= OnConfigChanged;
                };
        }


        /// <summary>
        ///		Is the specified agent present in any agent group of the selected queue?
        /// </summary>
        public override bool IsPresent(System.Guid aAgentId)
        {

            bool anyAgentIsPresent = false;

            // Computed before the queue check, so it runs even when no queue is selected.
            ICollection<Guid> presentInGroups = ApplicationDataUtil.PresentInGroups(DeviceData(), aAgentId);
            Queue selectedQueue = this.GetSelectedQueue();

            // With no selected queue, no agent is reported as present.
            if (selectedQueue != null)
            {

                // Agent-groups are mutually exclusive, so we can stop with the first match.
                anyAgentIsPresent =
                    selectedQueue.GettblConfig_QueueAgentGroupMembersRows().Any(
                        memberRow => { return DataSetUtil.IsAccessible(memberRow) && presentInGroups.Contains(memberRow.FKAgentGroup); });
            }

            return anyAgentIsPresent;
        }

        /// <summary>
        ///		Can this user change presence for any agent?
        /// </summary>
        public bool CanChangePresenceOfAnyAgent()
        {
            // A null list means it has not been built yet (before OnLoad), and this answers true
            // for that case; an empty list after building answers false.
            return mAgentPresenceControlList == null || mAgentPresenceControlList.Count > 0;
        }


        /// <summary>
        ///		Override to set the title.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {

            base.OnLoad(e);
            Text = MonitorState.Title;

            // Built here as well as on config and displayed-device changes, so the list exists
            // once the monitor is loaded.
            BuildAgentPresenceControlList();
            // Runs after the base load so stale queue and queue-group ids are dropped from the raw
            // selection before the monitor relies on it.
            RemoveOldSelections();

        }

        protected override List<ColumnPair> GetColumns(StateByTimePositionProvider aPositionProvider)
        {

            // First the standard columns.
            List<ColumnPair> columns = base.GetColumns(aPositionProvider);
            return columns;

        }


        /// <summary>
        ///		Create a position provider over the agent states.
        /// </summary>
        protected override StateByTimePositionProvider CreatePositionProvider(bool aSuspendPositionChanged)
        {
            // The column order given here is the order the standard columns are built in.
            return new StateByTimePositionProvider(AgentStateMonitorState.DeviceData.AgentState, "PKey",
                                                    "EventState", "EventStartedAt", false, aSuspendPositionChanged, this,
                                                    new[]
                                                    {
                                                        StateByTimePositionProvider.Columns.OnAcd,
                                                        StateByTimePositionProvider.Columns.Idle,
                                                        StateByTimePositionProvider.Columns.OnNonAcd,
                                                        StateByTimePositionProvider.Columns.Unavailable,
                                                        StateByTimePositionProvider.Columns.LoggedInNotPresent,
                                                        StateByTimePositionProvider.Columns.LoggedOff
                                                    },
                                                    AgentStateMonitorState);
        }


        protected override void LoadTitle()
        {
            // A non-empty stored title takes priority over the generated queue-based title.
            if (AgentStateMonitorState.Title != string.Empty)
            {
                base.LoadTitle();
            }
            else
            {
                // Only the first selected device is used and it is looked up as a queue; with no
                // selected queue the base title is used.
                Queue selectedQueue = GetSelectedQueue();
                if (selectedQueue == null)
                {
                    base.LoadTitle();
                    return;
                }
                Text = string.Format(Strings.AgentStateByQueueByTime, selectedQueue.Name);
                // The generated title is stored back into the state, so later loads take the base
                // path instead of rebuilding it.
                AgentStateMonitorState.Title = Text;
            }
        }


        /// <summary>
        ///		Respond to a state changed notification.
        /// </summary>
        /// <param name="aSender">The source object.</param>
        /// <param name="aArgs">Event parameters.</param>
        protected override void StateStateChanged(object aSender, StateChangedEventArgs aArgs)
        {

            base.StateStateChanged(aSender, aArgs);

            // Assume that a change in the selected queues is reflected as a change to the displayed device set.
            if (aArgs.Key == "DisplayedDevices")
            {
                BuildAgentPresenceControlList();
            }
        }


        /// <summary>
        ///		The monitor's state.
        /// </summary>
        private AgentStateMonitorState MonitorState
        {
            get { return (AgentStateMonitorState)MonitorController.MonitorState; }
        }


        /// <summary>
        ///		Remove selections that are no longer valid, if any exist.
        /// </summary>
        private void RemoveOldSelections()
        {

            // List all queues.
            var lAcceptableIds = (from queueRow in MonitorState.DeviceData.tblConfig_Queue.AsEnumerable()
                select queueRow.Pkey).ToList();

            // Include all queue groups.
            lAcceptableIds.AddRange(from queueGroupRow in MonitorState.DeviceData.tblConfig_QueueGroup.AsEnumerable()
                select queueGroupRow.Pkey);

            // Find selected items no longer valid.
            ICollection<Guid> lSelection = MonitorState.GetRawSelectedDevices();
            // The invalid ids are gathered into a separate list first because removing from
            // lSelection while enumerating it would invalidate the enumeration.
            var lItemsToRemove = lSelection.Where(aId => !lAcceptableIds.Contains(aId)).ToList();

            // Remove the invalid items.
            lItemsToRemove.ForEach(aItemToRemove => lSelection.Remove(aItemToRemove));
        }


        /// <summary>
        ///		Build the list of agents that are controllable (administratively) by the current user.
        /// </summary>
        private void BuildAgentPresenceControlList()
        {
            // Rebuilt from the displayed devices each time, so the list only covers agents
            // currently shown; a config change or a DisplayedDevices change replaces it entirely.
            mAgentPresenceControlList = (from controlledAgent in MonitorController.MonitorState.GetDisplayedDevices()
                                         where WinForm_Applications.ClientShell.Configuration.App.GetPrincipal().CheckPresenceControlOfAgent(controlledAgent)
                                         select controlledAgent).ToList();
        }


        /// <summary>
        ///		An update of the configuration data has occurred.
        /// </summary>
        /// <param name="aSender">Source of the event.</param>
        /// <param name="aArgs">Parameters for this event.</param>
        private void OnConfigChanged(object aSender, ReceivedEventArgs aArgs)
        {
            BuildAgentPresenceControlList();
        }

        /// <summary>
        ///     The first selected queue, or null if none is selected.
        /// </summary>
        private Queue GetSelectedQueue()
        {
            Queue queue = null;
            // FirstOrDefault yields Guid.Empty for an empty selection, which is treated as no
            // queue selected.
            Guid first = AgentStateMonitorState.GetSelectedDevices().FirstOrDefault();
            if (first != Guid.Empty)
            {
                // FindByPkey may still return null if the id is a queue group or a removed queue,
                // so callers must allow for null.
                queue = this.DeviceData().tblConfig_Queue.FindByPkey(first);
            }

            return queue;
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are only released on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Always called so the base form releases its own resources whatever the disposing
			// flag.
			base.Dispose( disposing );
		}

        /// <summary>
        ///		Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
