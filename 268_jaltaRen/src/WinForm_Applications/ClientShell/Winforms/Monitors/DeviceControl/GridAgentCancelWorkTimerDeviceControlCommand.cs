/*
 * Ends the work timer for agents chosen on a grid, optionally after a monitor-wide confirmation,
 * and skips agents that already have a request pending. An agent found in the agent-to-queue map
 * follows that queue's rules: it is skipped when the queue row is missing, when a mandatory
 * classification code was not entered, or when neither the queue's wrap-up time nor the agent's
 * class of service work timer is enabled. An agent missing from the map gets the cancel request
 * unconditionally. The missing-code warning is shown at most once per Execute.
 */
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Realtime;
using jaltaRen.RTClient;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using Linq = System.Linq.Enumerable;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// The command for ending work timer for multiple agents
    /// </summary>
    public class GridAgentCancelWorkTimerDeviceControlCommand : GridAgentDeviceControlCommand
    {
        /// <summary>
        /// Maps an agent key to the queue key whose settings decide whether that agent's timer is
        /// cancelled; both constructors replace this default with the caller's dictionary.
        /// </summary>
        private readonly Dictionary<Guid, Guid> agentPathQueueAssociation = new Dictionary<Guid, Guid>();
        /// <summary>
        /// Defaults to true, so the two-argument constructor always asks for confirmation.
        /// </summary>
        private readonly bool mConfirmAction = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridAgentCancelWorkTimerDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="agents">The agents.</param>
        /// <param name="agentPathQueueAssociation">The agent path queue association.</param>
        public GridAgentCancelWorkTimerDeviceControlCommand(List<Agent> agents, Dictionary<Guid, Guid> agentPathQueueAssociation)
            : base(agents)
        {
            this.agentPathQueueAssociation = agentPathQueueAssociation;
        }

        public GridAgentCancelWorkTimerDeviceControlCommand(List<Agent> agents, Dictionary<Guid, Guid> agentPathQueueAssociation, bool confirmAction)
            : base(agents)
        {
            this.agentPathQueueAssociation = agentPathQueueAssociation;
            mConfirmAction = confirmAction;
        }

        /// <summary>
        /// True only when both the agent row and its class of service row exist and
        /// WorkTimerSeconds is positive; for example, 30 gives true, while 0 or a missing row gives
        /// false.
        /// </summary>
        private static Boolean IsAgentCOSWorktimerEnabled(Guid pkey)
        {
            var agent = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Agent.FindByPkey(pkey);


            if (agent != null)
            {
                var cos = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_COS.FindByPkey(agent.FKCOS);
                if (cos != null)
                {
                    return (cos.WorkTimerSeconds > 0 ? true : false);
                }
            }

            return false;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            // Returns when the user declines. When confirmAction is false no confirmation is
            // shown.
            if (mConfirmAction && !DeviceUtil.ConfirmMonitorWideAction())
                return;

            // Keeps the classification code warning to one message, even when several agents lack
            // a code.
            bool classCodePrompt = false;
            var deviceControl = RealTimeFactory.GetDeviceControlClient();

            foreach (var agent in mAgents.Where((a) => !deviceControl.IsRequestPendingForDevice(a.Pkey)))
            {
                if (agentPathQueueAssociation.ContainsKey(agent.Pkey))
                {
                    var queueRow = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Queue.FindByPkey(agentPathQueueAssociation[agent.Pkey]);

                    if ( queueRow != null)
                    {
                        //check if COS is enforcing a classification code when the agent in on a WorkTimer
                        if (IsClassificationCodeEnforced(agent.Pkey) && !WasClassificationCodeEntered(agent.Pkey))
                        {
                            if (!classCodePrompt)
                            {
                                System.Windows.Forms.MessageBox.Show(Strings.ClassisificationCodeRequiredMessage, Strings.CCC_TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                classCodePrompt = true;
                            }
                            // This agent is left on its timer, but the loop goes on to the
                            // remaining agents.
                            continue;
                        }

                        // Example: a queue with wrap-up time disabled and an agent whose class of
                        // service has WorkTimerSeconds of 0 sends no cancel request.
                        if (queueRow.IsWrapUpTimeEnabled || IsAgentCOSWorktimerEnabled(agent.Pkey))
                        {
                            deviceControl.AgentCancelWorkTimer(agent.Pkey, agent.Extension);
                        }
                    }
                    
                }
                else
                {
                    // Agents with no queue association are cancelled without any queue or
                    // classification check.
                    deviceControl.AgentCancelWorkTimer(agent.Pkey, agent.Extension);
                }
                
            }
        }

        /// <summary>
        /// Uses the map indexer, so it must only be called for keys already found in the map, as
        /// Execute does.
        /// </summary>
        private bool IsClassificationCodeEnforced(Guid guid)
        {
            var queueRow = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Queue.FindByPkey(agentPathQueueAssociation[guid]);
            return (queueRow != null && queueRow.IsWrapUpTimeEnabled && queueRow.IsClassificationCodeMandatory);
        }

        /// <summary>
        /// Returns true when the agent has no state row, so a missing row never blocks the cancel.
        /// </summary>
        private static Boolean WasClassificationCodeEntered(Guid guid)
        {
            bool retValue = true;

            var cccRow = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().AgentState.FindByPkey(guid);
            if (cccRow == null)
            {
                return retValue;
            }

            retValue = cccRow.ClassificationCodeEntered;

            // A false state flag is not final; the process-wide CccObjectModel flag can still make
            // the result true.
            if (retValue == false)
            {
                retValue = CccObjectModel.IsClassificationCodeEntered;  // check if code has been 'touched' in this framework
            }

            return retValue;
        }
    }
}
