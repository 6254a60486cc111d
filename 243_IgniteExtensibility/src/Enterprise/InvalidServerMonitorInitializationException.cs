/*
 * Exception reporting bad initialization data for a monitor type together with the expected type,
 * both given by short name.
 */
using System;

namespace Ignite.Extensibility.Enterprise
{
    public class InvalidServerMonitorInitializationException : Exception
    {
        public InvalidServerMonitorInitializationException(Type monitorType, Type typeExpected)
            : base(string.Format("Initialization of this type of mointor {0} has invalid initialization data, expected {1}", monitorType.Name, typeExpected.Name))
        { }
    }
}
