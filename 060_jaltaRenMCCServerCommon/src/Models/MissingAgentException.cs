using System;

namespace jaltaRen.MCC.Server.Common.Models {
    /// <summary>
    /// exception used to relay that the system was unable to load an agent for a requested employee id.
    /// </summary>
    public class MissingAgentException : Exception {
        /// <summary>
        /// the requested employee id of the agent
        /// </summary>
        public Guid EmployeeId { get; set; }

        /// <summary>
        /// constructor.  create a new exception.
        /// </summary>
        /// <param name="error">error string</param>
        /// <param name="employeeId">the requested employee id of the agent</param>
        public MissingAgentException(string error, Guid employeeId)
            : base(error) {
            // Kept as a Guid so callers can look up or log the agent id without parsing the
            // message.
            this.EmployeeId = employeeId;
        }
    }
}
