/*
 * Exception stating which type was expected to be wrapped by which wrapper type; both arguments
 * must be non-null.
 */
namespace Ignite.Extensibility.Enterprise
{
    using System;

    public class InvalidServerDataTypeException : Exception
    {
        public InvalidServerDataTypeException(Type expected, Type wrapper)
            : base(string.Format("Expecting type {0} to be wrapped by the object {1}.", expected.Name, wrapper.Name))
        { }
    }
}
