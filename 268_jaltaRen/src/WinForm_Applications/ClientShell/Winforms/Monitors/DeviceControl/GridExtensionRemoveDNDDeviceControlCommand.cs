/*
 * Takes a batch of extensions out of do-not-disturb after one monitor-wide confirmation. Rows with
 * an agent are cleared through the agent, and the rest through the extension itself. Any device
 * that already has a request pending is skipped.
 */
using System.Collections.Generic;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Application.Data.RealTime;


namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    public class GridExtensionRemoveDNDDeviceControlCommand : GridExtensionDeviceControlCommand
    {
        public GridExtensionRemoveDNDDeviceControlCommand(List<ExtensionStateRow> extensionStates)
            : base (extensionStates)
        {
        }
        public GridExtensionRemoveDNDDeviceControlCommand(List<ExtensionNowRow> extensionStates)
            : base(extensionStates)
        {
        }

        public override void Execute()
        {
            // Declining the confirmation leaves before either list is read.
            if (!DeviceUtil.ConfirmMonitorWideAction()) return;
            // State rows take priority. If neither list was supplied, nothing is sent.
            if (mExtensionStates != null)
                ExecuteFromExtensionState();
            else if (mExtensionNowRows != null)
                ExecuteFromExtensionNow();
        }

        private void ExecuteFromExtensionNow()
        {
            var client = RealTimeFactory.GetDeviceControlClient();
            foreach (ExtensionNowRow mExtensionNowRow in mExtensionNowRows)
            {
                // The pending check uses the same Pkey as the request, so a device is not sent a
                // second request while one is outstanding.
                if (!client.IsRequestPendingForDevice(mExtensionNowRow.Pkey))
                    client.ExtnRemDND(mExtensionNowRow.Pkey, null);
            }
        }
        private void ExecuteFromExtensionState()
        {
            var client = RealTimeFactory.GetDeviceControlClient();
            foreach (ExtensionStateRow mExtensionState in mExtensionStates)
            {
                // A state row with an agent is cleared through the agent, by its FKAgent and
                // Reporting value, and the pending check is keyed by FKAgent. Only rows with no
                // agent fall back to the extension Pkey.
                if (!mExtensionState.IsFKAgentNull())
                {
                    if (!client.IsRequestPendingForDevice(mExtensionState.FKAgent))
                        client.AgentRemDND(mExtensionState.FKAgent, mExtensionState.Reporting, null);
                }
                else if (!client.IsRequestPendingForDevice(mExtensionState.Pkey))
                    client.ExtnRemDND(mExtensionState.Pkey, null);
            }

        }
    }
}
