/*
 * Exception reporting that no object of the given type could be retrieved from server data using
 * the given identifier string.
 */
using System;

namespace Ignite.Extensibility.Enterprise
{
    public class ServerDataDoesNotExistException : Exception
    {
        public ServerDataDoesNotExistException(Type toInstantiate, string instantiationIdentifier)
            : base(string.Format("Unable to retrieve an object from the server data of type {0} using the identifier {1}", toInstantiate.Name, instantiationIdentifier))
        { }
    }
}
