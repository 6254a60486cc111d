using System;

namespace BrariTo.RAI
{
    /// <summary>
    /// Describes a baseline RAI field
    /// </summary>
    internal interface IRaiDatabaseField
    {
        /// <summary>
        /// Gets the RAI field ID
        /// </summary>
        RaiDatabaseField Field { get; }

        /// <summary>
        /// Gets the byte representation of the Field
        /// </summary>
        /// <returns>Byte array representation of field</returns>
        byte[] GetBytes();

        /// <summary>
        /// Gets a formatted string version of the field value
        /// </summary>
        /// <returns>Formatted string version of the field value</returns>
        string ToString();
    }
}
