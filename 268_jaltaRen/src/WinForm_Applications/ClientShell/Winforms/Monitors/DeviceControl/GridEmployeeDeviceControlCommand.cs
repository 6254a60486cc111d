namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using static jaltaRen.Application.Data.Configuration.ApplicationData;
    using jaltaRen.RTStream;

    /// <summary>
    /// Implementing the command pattern for multimedia device control. Abstract class - 
    /// derived classes are suppose to implement the Execute method which <b>represents the 
    /// actual command</b>. 
    /// </summary>
    public abstract class GridEmployeeDeviceControlCommand : IDeviceControlCommand
    {
        /// <summary>
        /// The media type.
        /// </summary>
        protected MediaFamilyTypes m_mediaType;

        /// <summary>
        /// The employee rows
        /// </summary>
        protected tblConfig_EmployeeRow[] mEmployeeRows;

        /// <summary>
        /// Initializes a new instance of the <see cref="GridEmployeeDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeRows">
        /// The employee Rows.
        /// </param>
        /// <param name="mediaType">
        /// The media type.
        /// </param>
        protected GridEmployeeDeviceControlCommand(tblConfig_EmployeeRow[] employeeRows, MediaFamilyTypes mediaType)
        {
            // The row array is stored as passed; derived commands loop over it, so its contents
            // when Execute runs decide which employees are affected.
            this.m_mediaType = mediaType;
            this.mEmployeeRows = employeeRows;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public abstract void Execute();
    }
}
