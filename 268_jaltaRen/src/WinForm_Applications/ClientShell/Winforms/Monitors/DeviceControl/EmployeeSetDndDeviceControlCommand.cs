namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using System.Windows.Forms;

    using jaltaRen.Application.Data.RealTime;
    using jaltaRen.RTStream;
    using jaltaRen.WinForms.Monitors;

    /// <summary>
    /// Represents the employee set dnd device control command.
    /// </summary>
    public class EmployeeSetDndDeviceControlCommand : EmployeeDeviceControlCommand
    {
        /// <summary>
        /// The dnd code id.
        /// </summary>
        protected System.Guid mDndCodeId;

        /// <summary>
        /// The dnd notes.
        /// </summary>
        protected string mDndNotes;

        /// <summary>
        /// Indicates whether to display the dnd notes dialog.
        /// </summary>
        protected bool m_displayNotesDialog;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeSetDndDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        /// <param name="mediaType">
        /// The media type.
        /// </param>
        /// <param name="dndCodeId">
        /// The dnd code id.
        /// </param>
        /// <param name="displayNotesDialog">
        /// The display notes dialog.
        /// </param>
        public EmployeeSetDndDeviceControlCommand(System.Guid employeeID, MediaFamilyTypes mediaType, System.Guid dndCodeId, bool displayNotesDialog) : base(employeeID, mediaType)
        {
            // Notes start empty so the request still carries a string when no dialog is shown.
            this.mDndCodeId = dndCodeId;
            this.mDndNotes = string.Empty;
            this.m_displayNotesDialog = displayNotesDialog;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public override void Execute()
        {
            // When the dialog is on, cancelling it still sets DND, just with empty notes.
            if (this.m_displayNotesDialog)
            {
                // The using block disposes the dialog once its notes have been read.
                using (DNDNotesDialog notesForm = new DNDNotesDialog())
                {
                    this.mDndNotes = DialogResult.OK == notesForm.ShowDialog() ? notesForm.DNDNotes : string.Empty;
                }
            }

            // The request always goes out, whatever the dialog result.
            RealTimeFactory.GetDeviceControlClient().EmployeeSetDND(this.mEmployeeID, this.mDndCodeId.ToString(), this.mDndNotes);
        }
    }
}
