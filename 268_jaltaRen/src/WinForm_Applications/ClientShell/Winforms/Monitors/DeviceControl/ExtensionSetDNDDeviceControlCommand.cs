/*
 * Puts one extension into do-not-disturb with a chosen code. It can first ask the user for notes
 * in a modal dialog, then sends one request through the device control client.
 */
using System;
using System.Windows.Forms;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.WinForms.Monitors;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    public class ExtensionSetDNDDeviceControlCommand : ExtensionDeviceControlCommand
    {
        protected Guid mDndCodeId;
        protected string mDndNotes;
        protected bool m_displayNotesDialog;

		public ExtensionSetDNDDeviceControlCommand(Guid extensionID,Guid dndCodeId,bool displayNotesDialog) : base(extensionID)
        {
            mDndCodeId = dndCodeId;
            mDndNotes = string.Empty;
            m_displayNotesDialog = displayNotesDialog;
        }

        public override void Execute()
        {
            if (m_displayNotesDialog)
            {
                // Any dialog result other than OK leaves the notes empty, but the do-not-disturb
                // request is still sent afterwards.
                using (DNDNotesDialog dlg = new DNDNotesDialog())
                    mDndNotes = DialogResult.OK == dlg.ShowDialog() ? dlg.DNDNotes : string.Empty;
            }
            // The code ID goes over the wire as its string form, and the final argument is passed
            // as null.
            RealTimeFactory.GetDeviceControlClient().ExtnSetDND(mDeviceID, mDndCodeId.ToString(), mDndNotes, null);
        }
    }
}
