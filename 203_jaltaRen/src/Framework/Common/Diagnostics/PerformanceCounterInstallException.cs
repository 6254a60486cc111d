using System;

namespace jaltaRen.Framework.Common.Diagnostics
{
    /// <summary>
    /// Exception that occurs during installation of performance counters.
    /// </summary>
    public class PerformanceCounterInstallException : Exception
    {
        /// <summary>
        /// Parameterless constructor
        /// </summary>
        public PerformanceCounterInstallException() : base()
        {
        }

        /// <summary>
        /// Constructs a new exception with the given message
        /// </summary>
        /// <param name="message">The message for the exception</param>
        public PerformanceCounterInstallException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructs a new exception with the given message and inner exception
        /// </summary>
        /// <param name="message">The message for the exception</param>
        /// <param name="baseException">The exception that was the cause of this exception</param>
        public PerformanceCounterInstallException(string message, Exception baseException) : base(message, baseException)
        {
        }
    }
}
