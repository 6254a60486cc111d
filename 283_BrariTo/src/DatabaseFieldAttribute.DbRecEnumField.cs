/*
 * Tags a property or field with a database record enum value and a field type. The constructor
 * derives a default MaxSize from that type.
 */
using BrariTo.Interop;

namespace BrariTo
{
    /// <summary>
    /// An attribute to define a database field and its type.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public sealed class DatabaseFieldAttribute : System.Attribute
    {
        private const int DefaultTextFieldMaxSize = 255;

        private DBDefines.DBRECENUM @field;
        private DatabaseFieldType fieldType;
        
        public DBDefines.DBRECENUM Field { get { return @field; } }
        public DatabaseFieldType FieldType { get { return fieldType; } }
        /// <summary>
        /// Defaults to the byte size implied by FieldType, and stays 0 for any type the
        /// constructor's switch does not list. Named arguments such as MaxSize = n are applied
        /// after the constructor, so they override that default.
        /// </summary>
        public int MaxSize { get; set; }


        /// <summary>
        /// Constructor taking dbField enum and fieldType enum.
        /// </summary>
        public DatabaseFieldAttribute(DBDefines.DBRECENUM @field, DatabaseFieldType fieldType)
        {
            this.field = @field;
            this.fieldType = fieldType;
            switch (this.fieldType)
            {
                case DatabaseFieldType.Integer:
                    MaxSize = 4;
                    break;
                case DatabaseFieldType.Text:
                    MaxSize = DefaultTextFieldMaxSize;
                    break;
                case DatabaseFieldType.DateTime:
                    // DateTime gets 17, the same width the RAM structs give their ByValTStr
                    // dateAndTime strings.
                    MaxSize = 17;
                    break;
                case DatabaseFieldType.Long:
                    MaxSize = 8;
                    break;
            }
        }
    }
}
