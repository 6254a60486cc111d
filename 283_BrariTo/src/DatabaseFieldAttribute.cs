using System;

namespace BrariTo
{
    /// <summary>
    /// To provide for the database, Call fields have metadata in the form of attributes to provide 
    /// information about how to handle the fields in the database. 
    /// 
    /// The data class establishes the relationship between the variable in the Call and the field 
    /// in the database.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class DatabaseFieldAttribute : Attribute
    {
        /// <summary>
        /// The DatabaseFieldAttribute constructor creates an attribute for defining a variable as a database field
        /// with a specific type.
        /// </summary>
        /// <param name="Field">The field name in the database.</param>
        /// <param name="FieldType">The data type of the field. eg a short, int, string, TimeSpan</param>
        public DatabaseFieldAttribute(string Field, DatabaseFieldType FieldType)
        {
            // MaxSize 0 is the value used when no size limit is given.
            this.Field = Field;
            this.MaxSize = 0;
            this.FieldType = FieldType;
        }

        /// <summary>
        /// The DatabaseFieldAttribute constructor creates an attribute for defining a variable as a database field
        /// with a specific type. In this case a type of String.
        /// </summary>
        /// <param name="Field">The field name in the database.</param>
        /// <param name="maxSize">The maximum size allowed for the text field.</param>
        public DatabaseFieldAttribute(string Field, int maxSize)
        {
            this.Field = Field;
            this.MaxSize = maxSize;
            // This overload always yields a Text field, so the size applies only to text.
            this.FieldType = DatabaseFieldType.Text;
        }

        /// <summary>
        /// The database field name that corresponds to this variable in the call
        /// </summary>
        public string Field { get; private set; }

        /// <summary>
        /// A variable cannot be mapped to a database column without the processor knowing 
        /// what type of value the variable contains and therefore what type of value the 
        /// database column will accept.
        /// 
        /// This field type representats the data type of the variable.
        /// </summary>
        public DatabaseFieldType FieldType { get; private set; }

        /// <summary>
        /// Defines a maximum size allowed for this field. Typically used for T/DT string
        /// </summary>
        public int MaxSize { get; private set; }
    }

}
