using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using jaltaRen.Configuration.TaskManagement;

namespace DraleLio.Installer.Core.Utilities.Exceptions
{
    /// <summary>
    /// This exception is used for checking if installation drive is valid.
    /// Messages that are caught as this exception are different depending on the exception sender.
    /// </summary>
    [Serializable]
    public class InvalidDriveException : Exception
    {
        public InvalidDriveException() { }
        public InvalidDriveException(string message) : base(message) { }
        public InvalidDriveException(string message, Exception inner) : base(message, inner) { }
        protected InvalidDriveException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// This exception is used for checking if installing OS meets minimum requirements.
    /// Messages that are caught as this exception are different depending on the exception sender.
    /// </summary>
    [Serializable]
    public class InvalidOSException : Exception
    {
        public InvalidOSException() { }
        public InvalidOSException(string message) : base(message) { }
        public InvalidOSException(string message, Exception inner) : base(message, inner) { }
        protected InvalidOSException(
            SerializationInfo info,
            StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// FailedRequirements is not serialized by the streaming constructor, so it is lost across
    /// serialization.
    /// </summary>
    [Serializable]
    public abstract class RequirementsWereNotMetException : Exception
    {
        public IEnumerable<TaskParameter> FailedRequirements { get; set; }

        protected RequirementsWereNotMetException() { }
        protected RequirementsWereNotMetException(string message) : base(message) { }
        protected RequirementsWereNotMetException(string message, Exception inner) : base(message, inner) { }
        protected RequirementsWereNotMetException(
             SerializationInfo info,
             StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Carries no constructors of its own, so only the parameterless base constructor is reachable.
    /// </summary>
    public class AnyRequirementWasNotMetException : RequirementsWereNotMetException
    {
    }

    public class AllRequirementsWereNotMetException : RequirementsWereNotMetException
    {
    }
}
