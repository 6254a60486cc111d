/*
 * Declares four exception types that distinguish reporting failures: no data, an exceeded data
 * limit, an unsupported type and a missing reader; each offers a parameterless constructor and one
 * passing a message to Exception.
 */
using System;

namespace jaltaRen.Reporting.Rendering
{
    public class ReportingNoDataException : Exception
    {
        public ReportingNoDataException(){}
        public ReportingNoDataException(string message) : base(message){}
    }

    public class ReportingDataLimitExceededException : Exception
    {
        public ReportingDataLimitExceededException() { }
        public ReportingDataLimitExceededException(string message) : base(message) { }
    }

    public class ReportingUnsupportedTypeException : Exception
    {
        public ReportingUnsupportedTypeException() { }
        public ReportingUnsupportedTypeException(string message) : base(message) { }
    }

    public class ReportingAdobeReaderNotInstalledTypeException : Exception
    {
        public ReportingAdobeReaderNotInstalledTypeException() { }
        public ReportingAdobeReaderNotInstalledTypeException(string message) : base(message) { }
    }

}
