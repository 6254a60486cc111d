using System;

namespace BrariTo.RAI
{
    /// <summary>
    /// Descriptor RAI field type
    /// </summary>
    public sealed class RaiDatabaseDescriptorField
    {
        /// <summary>
        /// Gets the RAI field ID
        /// </summary>
        public RaiDatabaseField Field { get; private set; }

        /// <summary>
        /// Gets the field type
        /// </summary>
        public RaiFieldType Type { get; private set; }

        /// <summary>
        /// Gets the field length
        /// </summary>
        public uint Length { get; private set; }

        /// <summary>
        /// Gets if field is invisible
        /// </summary>
        public bool Invisible { get; private set; }

        /// <summary>
        /// Gets if field is indexed
        /// </summary>
        public bool Indexed { get; private set; }

        /// <summary>
        /// Gets the field name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Only Name stays writable after construction; the other descriptor values are fixed here.
        /// </summary>
        internal RaiDatabaseDescriptorField(RaiDatabaseField field, RaiFieldType type, uint length, bool invisible, bool indexed, string name)
        {
            Field = field;
            Type = type;
            Length = length;
            Invisible = invisible;
            Indexed = indexed;
            Name = name;
        }
    }
}
