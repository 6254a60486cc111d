using jaltaRen.Application.Data.RealTime;
using jaltaRen.Realtime;
using System.Collections.Generic;
using System.Linq;
using Linq = System.Linq.Enumerable;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// The command for setting the DND for multiple agents
    /// </summary>
    public class GridAgentSetDndDeviceControlCommand : GridAgentDeviceControlCommand
    {
        /// <summary>
        /// Field for DND Code
        /// </summary>
        private readonly byte mDndCode;

        /// <summary>
        /// DND Notes
        /// </summary>
        private readonly string mDndNotes;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridAgentSetDndDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="agents">The agents.</param>
        /// <param name="dndCode">The DND code.</param>
        public GridAgentSetDndDeviceControlCommand(List<Agent> agents, byte dndCode)
            : base(agents)
        {
            // The code is sent as decimal text, so a byte of 12 is sent as "12".
            mDndCode = dndCode;
            // Notes are always empty for a grid-wide do-not-disturb request.
            mDndNotes = string.Empty;
        }

        /// <summary>
        /// Executes the command
        /// </summary>
        public override void Execute()
        {
            if (DeviceUtil.ConfirmMonitorWideAction())
            {
                var deviceControl = RealTimeFactory.GetDeviceControlClient();

                // Agents with a request already pending are skipped.
                foreach (var a in mAgents.Where((agent) => !deviceControl.IsRequestPendingForDevice(agent.Pkey)))
                    deviceControl.AgentSetDND(a.Pkey, a.Extension, mDndCode.ToString(), mDndNotes, null);
            }
        }
    }
}
