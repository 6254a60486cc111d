using System;

namespace jaltaRen.BAL.Client.ReportingServices
{
    /// <summary>
    /// Summary description for InvalidReportIdentifierException.
    /// </summary>
    public class InvalidReportIdentifierException : ReportingServicesException
    {
        /// <summary>
        ///		default constructor
        /// </summary>
        public InvalidReportIdentifierException() { }

        /// <summary>
        ///		constructor that excepts message to override default
        /// </summary>
        public InvalidReportIdentifierException(string message) : base(message) { }


        /// <summary>
        ///		constructor that excepts message and inner exception to override defaults
        /// </summary>
        public InvalidReportIdentifierException(string message, Exception inner) : base(message, inner) { }
    }
}
