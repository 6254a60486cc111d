/*
 * Exception for bad server data; its message says null, or names the object's runtime type when
 * the object is not null.
 */
namespace Ignite.Extensibility.Enterprise
{
    using System;

    public class InvalidServerDataException : Exception
    {
        public InvalidServerDataException(object source)
            : base(string.Format("Given object is {0}.", source == null ? "null" : "invalid type: " + source.GetType().Name))
        { }
    }
}
