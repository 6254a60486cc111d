/*
 * Exception for a device that is not monitored. Every constructor tags it with
 * ExceptionCode.DeviceNotMonitored, supplying a default message when none is given.
 */
namespace jaltaRen.CallControl.Toolkit
{
    using System;
    
    public class DeviceNotMonitoredException : CallControlException
    {
        internal DeviceNotMonitoredException() : this("A DeviceNotMonitoredException has occurred")
        {
        }

        internal DeviceNotMonitoredException(string message) : base(message, null, ExceptionCode.DeviceNotMonitored)
        {
        }

        internal DeviceNotMonitoredException(Exception innerException) : base("A DeviceNotMonitoredException has occurred", innerException, ExceptionCode.DeviceNotMonitored)
        {
        }
    }
}
