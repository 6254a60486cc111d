/*
 * Exception naming a property that could not be read from a type, using the type's short name.
 */
using System;

namespace Ignite.Extensibility.Enterprise
{
    public class InvalidPropertyRequestException : Exception
    {
        public InvalidPropertyRequestException(string name, Type sourceType)
            : base(string.Format("Cannot obtain property {0} from type {1}", name, sourceType.Name))
        {}
    }
}
