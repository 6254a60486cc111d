/*
 * Exception for a missing connection. Each constructor tags it with ExceptionCode.NotConnected,
 * falling back to a default message when none is supplied.
 */
namespace jaltaRen.CallControl.Toolkit
{
    using System;
    
    public class NotConnectedException : CallControlException
    {
        internal NotConnectedException() : this("A NotConnectedException has occurred")
        {
        }

        internal NotConnectedException(string message) : base(message, null, ExceptionCode.NotConnected)
        {
        }

        internal NotConnectedException(Exception innerException) : base("A NotConnectedException has occurred", innerException, ExceptionCode.NotConnected)
        {
        }
    }
}
