/*
 * Exception raised when no call is available. Each constructor tags it with
 * ExceptionCode.NoCallAvailable and uses a default message when none is given.
 */
namespace jaltaRen.CallControl.Toolkit
{
    using System;
    
    public class NoCallAvailableException : CallControlException
    {
        internal NoCallAvailableException() : this("A NoCallAvailableException has occurred")
        {
        }

        internal NoCallAvailableException(string message) : base(message, null, ExceptionCode.NoCallAvailable)
        {
        }

        internal NoCallAvailableException(Exception innerException) : base("A NoCallAvailableException has occurred", innerException, ExceptionCode.NoCallAvailable)
        {
        }
    }
}
