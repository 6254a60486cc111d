using System;

namespace jaltaRen.CCS.Data
{
    /// <summary>
    /// Store information about scheduled shifts.
    /// </summary>
    public struct ShiftDetails
    {
        /// <summary>
        /// Unique identifier for a scheduled shift.
        /// This is a 'TimeEvent.TimeEventID' field.
        /// </summary>
        public Guid TimeEventID;
        /// <summary>
        /// Name of an employee who was scheduled on this shift.
        /// </summary>
        public string EmployeeName;
        /// <summary>
        /// Start date and time for a scheduled shift.
        /// </summary>
        public DateTime StartDateTime;
        /// <summary>
        /// Name of a shift type that was scheduled on this shift.
        /// </summary>
        public string ShiftTypeName;

        /// <summary>
        ///  Initialize members of this structure.
        /// </summary>
        /// <param name="timeEventID">Unique identifier for a scheduled shift.</param>
        /// <param name="employeeName">Employee's name.</param>
        /// <param name="startDateTime">Scheduled shift's start date and time.</param>
        /// <param name="shiftTypeName">Shift type's name.</param>
        public ShiftDetails(Guid timeEventID, string employeeName,
            DateTime startDateTime, string shiftTypeName)
        {
            // As a struct, a ShiftDetails copied into a list or event argument holds its own copy
            // of these four fields.
            TimeEventID = timeEventID;
            EmployeeName = employeeName;
            StartDateTime = startDateTime;
            ShiftTypeName = shiftTypeName;
        }
    }
}
