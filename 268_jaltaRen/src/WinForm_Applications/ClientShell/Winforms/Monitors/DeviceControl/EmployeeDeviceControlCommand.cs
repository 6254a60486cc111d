namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    using jaltaRen.RTStream;

    /// <summary>
    /// Represents the abstract class of EmployeeDeviceControlCommand
    /// </summary>
    public abstract class EmployeeDeviceControlCommand : IDeviceControlCommand
    {
        /// <summary>
        /// The employee id.
        /// </summary>
        protected System.Guid mEmployeeID;

        /// <summary>
        /// The media type.
        /// </summary>
        protected MediaFamilyTypes m_mediaType;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeeDeviceControlCommand"/> class.
        /// </summary>
        /// <param name="employeeID">
        /// The employee id.
        /// </param>
        /// <param name="mediaType">
        /// The media type.
        /// </param>
        protected EmployeeDeviceControlCommand(System.Guid employeeID, MediaFamilyTypes mediaType)
        {
            // Both values are fixed at construction; Execute in derived classes reads them and
            // never changes them.
            this.mEmployeeID = employeeID;
            // Several derived commands pass a fixed media family here, so this value need not
            // match what the user picked.
            this.m_mediaType = mediaType;
        }

        /// <summary>
        /// Represents the <b>Execute</b>  method.
        /// </summary> 
        public abstract void Execute();
    }
}
