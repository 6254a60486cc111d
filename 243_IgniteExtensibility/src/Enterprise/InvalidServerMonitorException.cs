/*
 * Exception naming a monitor type for which no wrapper could be generated; the argument must be
 * non-null.
 */
using System;

namespace Ignite.Extensibility.Enterprise
{
    public class InvalidServerMonitorException : Exception
    {
        public InvalidServerMonitorException(Type monitorTypeRequested)
            : base(string.Format("Unable to generate wrapper for monitor of type {0}.", monitorTypeRequested.Name))
        { }
    }
}
