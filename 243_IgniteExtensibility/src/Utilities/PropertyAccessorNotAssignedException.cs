using System;

namespace Ignite.Extensibility.Utilities
{
    /// <summary>
    /// Represents an exception that the accessor method assigned to a specific key has not been assigned.
    /// </summary>
    public class PropertyAccessorNotAssignedException : Exception
    {
        /// <summary>
        /// Creates a new instance of the <see cref="PropertyAccessorNotAssignedException"/>.
        /// </summary>
        public PropertyAccessorNotAssignedException() { }
    }
}
