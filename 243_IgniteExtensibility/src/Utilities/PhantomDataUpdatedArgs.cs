using System;

namespace Ignite.Extensibility.Utilities
{
    /// <summary>
    /// Represents an event-argument that communicates to observers through the <see cref="PhantomDataProvider"/>.
    /// </summary>
    public class PhantomDataUpdatedArgs : EventArgs
    {
        /// <summary>
        /// The key reference of the property that has been updated
        /// </summary>
        public string Key { get; private set; }

        /// <summary>
        /// The reference to the updated value of the property.
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// Creates a new instance of the <see cref="PhantomDataUpdatedArgs"/> class.
        /// </summary>
        /// <param name="key">The key of the value that has been updated.</param>
        /// <param name="value"></param>
        public PhantomDataUpdatedArgs(string key, object value)
        {
            // Both values are set only here, so observers all see the same key and value. Value
            // may be null.
            Key = key;
            Value = value;
        }
    }
}
