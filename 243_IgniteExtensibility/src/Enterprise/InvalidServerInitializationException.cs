/*
 * Exception reporting invalid initialization data for a server type; the message names only the
 * type.
 */
using System;

namespace Ignite.Extensibility.Enterprise
{
    public class InvalidServerInitializationException : Exception
    {
        public InvalidServerInitializationException(Type serverType)
            : base(string.Format("Initialization of this type of server {0} has invalid initialization data", serverType.Name))
        { }
    }
}
