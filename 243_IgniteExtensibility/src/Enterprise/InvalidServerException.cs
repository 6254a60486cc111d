/*
 * Exception naming a requested server type that is unknown; serverType must be non-null.
 */
using System;

namespace Ignite.Extensibility.Enterprise
{
    public class InvalidServerException : Exception
    {
        public InvalidServerException(Type serverType)
            : base(string.Format("Requesting a server for an unknown type {0}.", serverType.Name))
        { }
    }
}
