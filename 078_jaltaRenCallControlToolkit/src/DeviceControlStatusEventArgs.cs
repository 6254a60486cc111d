/*
 * Reports the result of a device control command: its command type, a numeric status and a reason
 * string.
 */
namespace jaltaRen.CallControl.Toolkit
{
    using System;

    public class DeviceControlStatusEventArgs : EventArgs
    {
        public CommandType CommandType { get; internal set; }
        public int Status { get; internal set; }
        public string Reason { get; internal set; }

        /// <summary>
        /// Shorthand for a status of 0 with an empty reason.
        /// </summary>
        internal DeviceControlStatusEventArgs(CommandType commandType)
            : this(commandType, 0, string.Empty)
        {
        }

        internal DeviceControlStatusEventArgs(CommandType commandType, int status, string reason)
        {
            this.CommandType = commandType;
            this.Status = status;
            this.Reason = reason;
        }
    }
}
