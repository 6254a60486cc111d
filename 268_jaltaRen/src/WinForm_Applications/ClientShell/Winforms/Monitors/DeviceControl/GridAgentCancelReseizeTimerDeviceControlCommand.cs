using jaltaRen.Application.Data.RealTime;
using jaltaRen.Realtime;
using System.Collections.Generic;
using System.Linq;
using Linq = System.Linq.Enumerable;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// The command that cancels the reseize timer for multiple agents.
    /// </summary>
    public class GridAgentCancelReseizeTimerDeviceControlCommand : GridAgentDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridAgentCancelReseizeTimerDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="agents">The agents.</param>
        public GridAgentCancelReseizeTimerDeviceControlCommand(List<Agent> agents)
            : base(agents)
        {
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            // Only the user's confirmation gates this action; mAgents is not checked for null or
            // empty first.
            if (DeviceUtil.ConfirmMonitorWideAction())
            {
                var deviceControl = RealTimeFactory.GetDeviceControlClient();

                // Agents with a request already pending are skipped. Only the agent key is sent;
                // no extension is passed with it.
                foreach (var a in mAgents.Where((agent) => !deviceControl.IsRequestPendingForDevice(agent.Pkey)))
                    deviceControl.AgentCancelReseizeTimer(a.Pkey);
            }
        }
    }
}
