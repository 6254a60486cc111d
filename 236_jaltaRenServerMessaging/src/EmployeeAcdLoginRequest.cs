using System;
using MassTransit;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    ///  Start new ACD login session for specified employee
    /// </summary>
    [Serializable]
    public class EmployeeAcdLoginRequest : CorrelatedBy<Guid>
    {
        /// <summary>
        /// Employee Pkey
        /// </summary>

        public Guid EmployeeId
        { get; set; }


        /// <summary>  CorrelationId </summary>
        public Guid CorrelationId { get; private set; }

        public EmployeeAcdLoginRequest()
        {
            CorrelationId = Guid.NewGuid();
        }

        /// <summary>  Indicates employee is authenticated with Cloudlink Chat server... Not supported in Gateway Phase 1</summary>

        public bool? IsCloudlinkAuthenticated { get; set; }
    }
}
