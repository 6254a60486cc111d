using jaltaRen.Framework.Common.Collections;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.Realtime;
using System.Collections.Generic;
using System.Linq;
using Linq = System.Linq.Enumerable;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// The command that is used for making multiple agents busy
    /// </summary>
    public class GridAgentSetMakeBusyDeviceControlCommand : GridAgentDeviceControlCommand
    {
        /// <summary>
        /// Pkey of the make busy code to be set for the agent
        /// </summary>
        private readonly byte m_makeBusyCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridAgentSetMakeBusyDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="agents">The agents.</param>
        /// <param name="makeBusyCode">The make busy code.</param>
        public GridAgentSetMakeBusyDeviceControlCommand(List<Agent> agents, byte makeBusyCode)
            : base(agents)
        {
            m_makeBusyCode = makeBusyCode;
        }

        /// <summary>
        /// Executes the command
        /// </summary>
        public override void Execute()
        {
            // Nothing happens for a null or empty list, and nothing happens if the user declines
            // the confirmation.
            if (!mAgents.IsNullOrEmpty() && DeviceUtil.ConfirmMonitorWideAction())
            {
                var deviceControl = RealTimeFactory.GetDeviceControlClient();

                // Agents with a request already pending are skipped. The code is sent as its
                // decimal text, so a byte of 5 is sent as "5".
                foreach (var a in mAgents.Where((agent) => !deviceControl.IsRequestPendingForDevice(agent.Pkey)))
                    deviceControl.AgentSetMKB(a.Pkey, a.Extension, m_makeBusyCode.ToString(), null);
            }
        }
    }
}
