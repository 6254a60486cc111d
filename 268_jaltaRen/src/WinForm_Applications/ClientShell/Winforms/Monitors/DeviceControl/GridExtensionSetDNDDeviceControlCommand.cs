/*
 * Puts a batch of extensions into do-not-disturb with one shared code, after a monitor-wide
 * confirmation. It sends requests in list order and skips any device that already has a request
 * pending. State rows with an agent are routed through the agent. Everything else goes through the
 * extension.
 */
using System;
using System.Collections.Generic;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    public class GridExtensionSetDNDDeviceControlCommand : GridExtensionDeviceControlCommand
    {
        /// <summary>
        /// The same code is applied to every row and sent as its string form.
        /// </summary>
        private readonly Guid mDndCodeId;
        public GridExtensionSetDNDDeviceControlCommand(List<ExtensionStateRow> extensionStates, Guid dndCodeId)
            : base (extensionStates)
        {
            mDndCodeId = dndCodeId;
        }
        public GridExtensionSetDNDDeviceControlCommand(List<ExtensionNowRow> extensionNowRows, Guid dndCodeId)
            : base(extensionNowRows)
        {
            mDndCodeId = dndCodeId;
        }

        public override void Execute()
        {
            if (!DeviceUtil.ConfirmMonitorWideAction()) return;
            // Any command not built from state rows takes the now-row path.
            if (mExtensionStates != null)

                ExecuteFromExtensionState();
            else
                ExecuteFromExtensionNow();
        }

        private void ExecuteFromExtensionNow()
        {
            var client = RealTimeFactory.GetDeviceControlClient();
            foreach (ExtensionNowRow mExtensionNowRow in mExtensionNowRows)
            {
                if (!client.IsRequestPendingForDevice(mExtensionNowRow.Pkey))
                    client.ExtnSetDND(mExtensionNowRow.Pkey, mDndCodeId.ToString(), string.Empty, null);
            }
        }


        private void ExecuteFromExtensionState()
        {
            var client = RealTimeFactory.GetDeviceControlClient();
            foreach (ExtensionStateRow mExtensionState in mExtensionStates)
            {
                // When the row has an agent, both the pending check and the request use FKAgent,
                // plus the row's Reporting value. The extension Pkey is used only for rows with no
                // agent.
                if (!mExtensionState.IsFKAgentNull())
                {
                    if (!client.IsRequestPendingForDevice(mExtensionState.FKAgent))
                        client.AgentSetDND(mExtensionState.FKAgent, mExtensionState.Reporting, mDndCodeId.ToString(), string.Empty, null);
                }
                else if (!client.IsRequestPendingForDevice(mExtensionState.Pkey))
                    client.ExtnSetDND(mExtensionState.Pkey, mDndCodeId.ToString(), string.Empty, null);
            }

        }
    }
}
