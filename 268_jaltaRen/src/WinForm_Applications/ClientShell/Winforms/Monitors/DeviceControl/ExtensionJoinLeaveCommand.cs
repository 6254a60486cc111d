/*
 * Shows the join/leave dialog for a single extension and turns the queues the user picks into
 * dialable strings. Execute replaces the base flow: it opens the dialog and, only on OK, maps each
 * selected queue key through the configuration queue table before passing both arrays to
 * ExecuteJoinLeave.
 */
using jaltaRen.Application.Data.Configuration;
using jaltaRen.RTClient;
using Linq = System.Linq.Enumerable;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    /// <summary>
    /// Command used for putting up join leave dialog for an extension, used during login
    /// </summary>
    /// <seealso cref="jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl.DeviceJoinLeaveCommand" />
    public class ExtensionJoinLeaveCommand : DeviceJoinLeaveCommand
    {
        public ExtensionJoinLeaveCommand(System.Guid aDeviceId, string aExtension, ApplicationData aDeviceData, bool isLoginCommand, bool isJoinLeaveReadOnly, WinForms.Monitors.MonitorBase monitor)
            : base(aDeviceId, aExtension, aDeviceData, isLoginCommand, isJoinLeaveReadOnly, monitor)
        {
        }

        public override void Execute()
        {
            using (var dial = CreateJoinLeaveDialog())
            {
                // need to pass whether the extension is present in queues
                if (dial.ShowForExtension(mDeviceId, ApplicationDataUtil.ExtensionPresentInQueues(mDeviceData, mDeviceId)) == System.Windows.Forms.DialogResult.OK)
                {
                    var queueTable = mDeviceData.tblConfig_Queue;

                    // Each selected queue key is looked up in tblConfig_Queue and replaced by its
                    // Dialable value, so each array keeps the dialog's order and count.
                    var aJoiningGroups = Linq.ToArray(Linq.Select(dial.JoiningDevices, queueId => queueTable.FindByPkey(queueId).Dialable));
                    var aLeavingGroups = Linq.ToArray(Linq.Select(dial.LeavingDevices, queueId => queueTable.FindByPkey(queueId).Dialable));

                    ExecuteJoinLeave(Linq.ToArray(aJoiningGroups), Linq.ToArray(aLeavingGroups));
                }
            }
        }

        protected override void ExecuteNonJoinLeave()
        {

        }

        /// <summary>
        /// The dialog is wanted only for a login command and only when
        /// DeviceControl.ShouldShowExtensionJoinLeave agrees for this data and device; in every
        /// other case this returns false.
        /// </summary>
        protected override bool ShouldShowJoinLeave(bool isLoginCommand)
        {
            return isLoginCommand && DeviceControl.ShouldShowExtensionJoinLeave(mDeviceData, mDeviceId);
        }
    }
}
