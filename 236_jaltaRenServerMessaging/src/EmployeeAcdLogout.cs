using System;
using MassTransit;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Starts terminates a new ACD Login Session
    /// </summary>
    [Serializable]
    public class EmployeeAcdLogout
    {
        /// <summary>
        /// Employee Pkey
        /// </summary>

        public Guid EmployeeId
        { get; set; }
    }
}
