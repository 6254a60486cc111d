/*
 * Exception naming an entity type for which no wrapper could be generated, using the type's short
 * name.
 */
using System;

namespace Ignite.Extensibility.Enterprise
{
    public class InvalidServerEntityException : Exception
    {
        public InvalidServerEntityException(Type entityTypeRequested)
            : base(string.Format("Unable to generate wrapper for entity of type {0}.", entityTypeRequested.Name))
        { }
    }
}
