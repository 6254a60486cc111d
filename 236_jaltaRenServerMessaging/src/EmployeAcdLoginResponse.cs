using System;
using MassTransit;

namespace jaltaRen.Server.Messaging
{
    /// <summary>
    /// Responds to EmployeeAcdLoginRequest
    /// </summary>
    [Serializable]
    public class EmployeAcdLoginResponse : CorrelatedBy<Guid>
    {
        /// <summary>
        /// The response code passed to the constructor, telling whether the login succeeded.
        /// </summary>
        public EmployeeAcdLoginResponseCodes Response { get; set; }
        /// <summary>  EmployeeId </summary>
        public Guid EmployeeId { get; set; }
        /// <summary>  SuccessfullMedias </summary>
        public Guid[] SuccessfullMedias { get; set; }
        /// <summary>  FailedMedias</summary>
        public Guid[] FailedMedias { get; set; }

        /// <summary>  CorrelationId </summary>
        public Guid CorrelationId { get; private set; }

        /// <summary>
        /// Standard constructor
        /// </summary>
        public EmployeAcdLoginResponse(EmployeeAcdLoginResponseCodes response, Guid employeeId, Guid[] successMedia, Guid[] failedMedia, Guid correlationId)
        {
            // The media arrays are stored as given with no null check, so readers must handle a
            // null SuccessfullMedias or FailedMedias.
            Response = response;
            EmployeeId = employeeId;
            SuccessfullMedias = successMedia;
            FailedMedias = failedMedia;
            CorrelationId = correlationId;
        }
    }
}
