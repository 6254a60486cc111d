using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.AsyncCommandsWithResult;
using jaltaRen.Realtime;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForms.Monitors;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Predicate = System.Predicate<jaltaRen.Realtime.Agent>;
using Linq = System.Linq.Enumerable;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// THis command is used for selecting queues that multiple agents can join or leave.
    /// </summary>
    public class GridAgentJoinLeaveForQueueControlCommand : GridAgentDeviceControlCommand
    {
        /// <summary>
        /// QueueID 
        /// </summary>
        private readonly Guid m_queueID;

        /// <summary>
        /// Data about queues and agent
        /// </summary>
        private readonly ApplicationData m_deviceData;

        /// <summary>
        /// Whether the join leave action is editable
        /// </summary>
        private readonly bool m_isReadOnly;

        /// <summary>
        /// the synch receiver
        /// </summary>
        private readonly ISynchReceiver m_monitor;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridAgentJoinLeaveForQueueControlCommand"/> class.
        /// </summary>
        /// <param name="agents">The agents.</param>
        /// <param name="queueID">The queue ID.</param>
        /// <param name="deviceData">The device data.</param>
        /// <param name="isReadOnly">if set to <c>true</c> [is read only].</param>
        /// <param name="monitor">The monitor.</param>
        public GridAgentJoinLeaveForQueueControlCommand(List<Agent> agents, Guid queueID, ApplicationData deviceData, bool isReadOnly, ISynchReceiver monitor) : base(agents)
        {
            m_queueID = queueID;
            m_deviceData = deviceData;
            m_isReadOnly = isReadOnly;
            m_monitor = monitor;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            using (var dial = new AgentJoinLeaveGroupDialog(m_isReadOnly))
            {
                var mainForm = WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;
                // The main window owns the dialog, so the dialog stays in front of it and is
                // minimized along with it.
                dial.Owner = mainForm;
                dial.TopMost = true;
                dial.Load += Form_Load;

                // The dialog is shown with the agents already present in the queue and those
                // logged out of it for this queue; what comes back in JoiningDevices and
                // LeavingDevices is agent keys.
                if (DialogResult.OK == dial.ShowForQueue(m_queueID, 
                    m_deviceData.PresentInQueue(m_queueID), 
                    m_deviceData.LoggedOutForQueue(m_queueID)))
                {
                    var deviceControl = RealTimeFactory.GetDeviceControlClient();

                    // All joins are sent before any leaves. Each agent is sent its own
                    // asynchronous request.
                    foreach (var agent in dial.JoiningDevices)
                    {
                        ChangePresenceForAgent(deviceControl, agent, true);
                    }

                    foreach (var agent in dial.LeavingDevices)
                    {
                        ChangePresenceForAgent(deviceControl, agent, false);
                    }
                }
                dial.Load -= Form_Load;
            }
        }

        /// <summary>
        /// Changes the presence for agent.
        /// </summary>
        /// <param name="deviceControl">The device control.</param>
        /// <param name="agentID">The agent ID.</param>
        /// <param name="present">if set to <c>true</c> [present].</param>
        private void ChangePresenceForAgent(DeviceCtrlHandler deviceControl, Guid agentID, bool present)
        {
            // An agent with a request already pending is skipped without any notice to the user.
            if (!deviceControl.IsRequestPendingForDevice(agentID))
            {
                var agentGroupMemberRows = m_deviceData.tblConfig_Agent.FindByPkey(agentID).GettblConfig_AgentGroupMembersRows();

                // Keeps only the agent's groups that have exactly one row in
                // tblConfig_QueueAgentGroupMembers for this queue and group, and turns each into
                // its dialable number. For example, an agent in groups A and B where only A is
                // tied to the queue gives just A's dialable.
                var gDialableList = Linq.ToList(Linq.Select(
                    Linq.Where(
                        Linq.Select(agentGroupMemberRows, agentGroupMemberRow => new { agentGroupMemberRow = agentGroupMemberRow, lQueueMembers = m_deviceData.tblConfig_QueueAgentGroupMembers.Select(String.Format("FKQueue = '{0}' AND FKAgentGroup = '{1}'",
                            m_queueID, agentGroupMemberRow.FKAgentGroup)) }),
                        a => a.lQueueMembers != null && a.lQueueMembers.Length == 1),
                    a => a.agentGroupMemberRow.tblConfig_AgentGroupRow.Dialable));

                // Find returns null when agentID is not among mAgents, and Pkey would then throw;
                // the dialog is expected to return only agents from that list.
                var selectedAgent = mAgents.Find(new Predicate((agent) => agent.Pkey == agentID));

                if (present)
                {
                    // The invokerDN parameter is computed here and passed in, but ExecuteJoin
                    // looks it up again itself.
                    ExecuteJoin(selectedAgent.Pkey, selectedAgent.Extension, gDialableList.ToArray(), m_deviceData.GetInvokerDn(selectedAgent.Pkey));
                }
                else
                {
                    ExecuteLeave(selectedAgent.Pkey, selectedAgent.Extension, gDialableList.ToArray(), m_deviceData.GetInvokerDn(selectedAgent.Pkey));
                }
            }
        }

        /// <summary>
        /// Executes the join.
        /// </summary>
        /// <param name="agentPKey">The agent PKey.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="joiningGroups">The joining groups.</param>
        /// <param name="invokerDN">The invoker DN.</param>
        protected virtual void ExecuteJoin(Guid agentPKey, string extension, string[] joiningGroups, string invokerDN)
        {
            var methodObject = new AgentJoinLeaveGroupMethodObject
            {
                ExecutingFunction = RealTimeFactory.GetDeviceControlClient().DeviceJoinGroups,
                AgentId = agentPKey,
                Extension = extension,
                Groups = joiningGroups,
                InvokerDN = m_deviceData.GetInvokerDn(agentPKey),
                Receiver = m_monitor
            };
            ExecuteJoinLeave(methodObject);
        }

        /// <summary>
        /// Executes the leave.
        /// </summary>
        /// <param name="agentPKey">The agent PKey.</param>
        /// <param name="extension">The extension.</param>
        /// <param name="leavingGroups">The leaving groups.</param>
        /// <param name="invokerDN">The invoker DN.</param>
        protected virtual void ExecuteLeave(Guid agentPKey, string extension, string[] leavingGroups, string invokerDN)
        {
            var methodObject = new AgentJoinLeaveGroupMethodObject
            {
                ExecutingFunction = RealTimeFactory.GetDeviceControlClient().DeviceLeaveGroups,
                AgentId = agentPKey,
                Extension = extension,
                Groups = leavingGroups,
                InvokerDN = m_deviceData.GetInvokerDn(agentPKey),
                Receiver = m_monitor
            };
            ExecuteJoinLeave(methodObject);
        }

        /// <summary>
        /// Executes the join leave.
        /// </summary>
        /// <param name="joinleaveMethodObject">The joinleave method object.</param>
        protected virtual void ExecuteJoinLeave(AgentJoinLeaveGroupMethodObject joinleaveMethodObject)
        {
            // The request is sent asynchronously, and its result goes to m_monitor.
            var asynCall = new AsyncAgentJoinLeaveGroupWithResult(joinleaveMethodObject);
            asynCall.Perform();
        }

        private static void Form_Load(object sender, EventArgs e)
        {
            Form form = (Form)sender;
            form.Load -= Form_Load;
            form.TopMost = false;
            var mainForm = WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm;
            if (mainForm.TopMost)
                mainForm.TopMost = true;
        }

    }
}
