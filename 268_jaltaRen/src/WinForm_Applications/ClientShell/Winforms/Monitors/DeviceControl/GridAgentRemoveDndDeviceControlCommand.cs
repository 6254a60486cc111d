using jaltaRen.Application.Data.RealTime;
using jaltaRen.Realtime;
using System.Collections.Generic;
using System.Linq;
using Linq = System.Linq.Enumerable;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// This command is used for removing the DND code for multiple agents
    /// </summary>
    public class GridAgentRemoveDndDeviceControlCommand : GridAgentDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridAgentRemoveDndDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="agents">The agents.</param>
        public GridAgentRemoveDndDeviceControlCommand(List<Agent> agents)
            : base(agents)
        {
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            // Only the user's confirmation gates this action; there is no null or empty check on
            // mAgents first.
            if (DeviceUtil.ConfirmMonitorWideAction())
            {
                var deviceControl = RealTimeFactory.GetDeviceControlClient();
                // Agents with a request already pending are skipped.
                foreach (var a in mAgents.Where((agent) => !deviceControl.IsRequestPendingForDevice(agent.Pkey)))
                    deviceControl.AgentRemDND(a.Pkey, a.Extension, null);
            }
        }
    }
}
