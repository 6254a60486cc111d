using jaltaRen.Framework.Common.Collections;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.RTClient;
using jaltaRen.Realtime;
using System.Collections.Generic;
using System.Linq;
using Linq = System.Linq.Enumerable;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// This command is used for logging off multiple agents
    /// </summary>
    public class GridAgentLogOffDeviceControlCommand : GridAgentDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridAgentLogOffDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="agents">The agents.</param>
        public GridAgentLogOffDeviceControlCommand(List<Agent> agents)
            : base(agents)
        {
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            // Nothing happens for a null or empty list, and nothing happens if the user declines
            // the monitor-wide confirmation.
            if (!mAgents.IsNullOrEmpty() && DeviceUtil.ConfirmMonitorWideAction())
            {
                var deviceControl = RealTimeFactory.GetDeviceControlClient();

                // Agents that already have a request pending are skipped, so one logout per agent
                // at most is sent and a request in flight is not overlapped.
                foreach (var a in mAgents.Where((agent) => !deviceControl.IsRequestPendingForDevice(agent.Pkey)))
                    deviceControl.AgentLogout(a.Pkey, a.Extension);
            }
        }
    }
}
