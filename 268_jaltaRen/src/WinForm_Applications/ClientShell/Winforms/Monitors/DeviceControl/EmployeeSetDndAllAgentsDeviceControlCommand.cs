namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using System;
    using System.Windows.Forms;

    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.RTClient;
    using jaltaRen.RTStream;
    using jaltaRen.WinForms.Monitors;

    /// <summary>
    /// The employee set dnd device control command for all agents.
    /// </summary>
    public class EmployeeSetDndAllAgentsDeviceControlCommand : EmployeeDeviceControlCommand
    {
        /// <summary>
        /// The code id
        /// </summary>
        private readonly Guid mCodeId;

        /// <summary>
        /// Determines if the notes dialog should appear.
        /// </summary>
        private readonly bool mDisplayNotes;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeSetDndAllAgentsDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        /// <param name="codeId">
        /// The dnd code id.
        /// </param>
        /// <param name="displayNotes">
        /// The display notes dialog.
        /// </param>
        public EmployeeSetDndAllAgentsDeviceControlCommand(Guid employeeID, Guid codeId, bool displayNotes) : base(employeeID, MediaFamilyTypes.Voice)
        {
            // Audio is fixed as the media family here; it is not sent with the request.
            this.mCodeId = codeId;
            this.mDisplayNotes = displayNotes;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // Notes stay empty unless the dialog is shown and confirmed with OK.
            string dndNotes = string.Empty;
      
            if (this.mDisplayNotes)
            {
                using (DNDNotesDialog notesForm = new DNDNotesDialog())
                {
                    // A cancelled dialog still sets DND, just with empty notes.
                    dndNotes = DialogResult.OK == notesForm.ShowDialog() ? notesForm.DNDNotes : string.Empty;
                }
            }

            DeviceCtrlHandler deviceCtrl = RealTimeFactory.GetDeviceControlClient();
            // The request always goes out, whatever the dialog result.
            deviceCtrl.EmployeeSetDND(this.mEmployeeID, this.mCodeId.ToString(), dndNotes);
        }
    }
}
