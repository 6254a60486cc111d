using System;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// Class that handles the data for Employee Shift Day statedata object
    /// </summary>
    public class EmployeeShiftDay : BaseStateData
    {
        /// <summary>
        /// Instantiates a new instance of the state data class
        /// </summary>
        /// <param name="pkey"></param>
        public EmployeeShiftDay(Guid pkey)
            : base(pkey, StateDataType.EmployeeShiftDay)
        {
        }

        #region Properties

        /// <summary>
        /// A property to return the employees last login time
        /// </summary>
        public DateTime Login { get; set; }

        /// <summary>
        /// A property to return the employees last logout time
        /// </summary>
        public DateTime Logout { get; set; }

        /// <summary>
        /// A property to return the employees today's voice Acd counter
        /// </summary>
        public int ACDCountVoice { get; set; }

        /// <summary>
        /// A property to return the employees today's email Acd counter
        /// </summary>
        public int ACDCountEmail { get; set; }

        /// <summary>
        /// A property to return the employees today's chat Acd counter
        /// </summary>
        public int ACDCountChat { get; set; }

        /// <summary>
        /// A property to return the employees today's multimedia Acd counter
        /// </summary>
        public int ACDCountOpenMedia { get; set; }

        /// <summary>
        /// A property to return the employees today's SMS Acd counter
        /// </summary>
        public int ACDCountSMS { get; set; }

        #endregion
    }
}
