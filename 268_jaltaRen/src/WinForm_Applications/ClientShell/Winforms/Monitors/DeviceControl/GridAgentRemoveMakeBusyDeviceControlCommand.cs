using jaltaRen.Application.Data.RealTime;
using jaltaRen.Realtime;
using System.Collections.Generic;
using System.Linq;
using Linq = System.Linq.Enumerable;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// This command is used for removing make busy for multiple agents
    /// </summary>
    public class GridAgentRemoveMakeBusyDeviceControlCommand : GridAgentDeviceControlCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridAgentRemoveMakeBusyDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="agents">The agents.</param>
        public GridAgentRemoveMakeBusyDeviceControlCommand(List<Agent> agents)
            : base(agents)
        {
        }

        /// <summary>
        /// Executes the command
        /// </summary>
        public override void Execute()
        {
            // Unlike logoff, there is no null or empty check on mAgents first; only the user's
            // confirmation gates the request.
            if (DeviceUtil.ConfirmMonitorWideAction())
            {
                var deviceControl = RealTimeFactory.GetDeviceControlClient();

                // Agents with a request already pending are skipped, so one request per agent at
                // most is sent.
                foreach (var a in mAgents.Where((agent) => !deviceControl.IsRequestPendingForDevice(agent.Pkey)))
                    deviceControl.AgentRemMKB(a.Pkey, a.Extension, null);
            }
        }
    }
}
