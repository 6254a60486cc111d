using System;

namespace jaltaRen.Configuration.BusinessObjects
{

    /// <summary>
    /// PropertyMetadataAttribute must be applied for each
    /// property inside the AO in order to configure the
    /// AO with necessary database information.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    public class PropertyMetadataAttribute : System.Attribute
    {
        /// <summary>
        /// Constructor for an attribute whose values are all given by name
        /// (ClassPropertyName, FieldName, FieldType).
        /// </summary>
        public PropertyMetadataAttribute()
            : this(null, null)
        {
        }

        /// <summary>
        /// Constructor to create a new PropertyMetadataAttribute.
        /// </summary>
        /// <param name="fieldName"> The name of the associated database 
        /// column. </param>
        public PropertyMetadataAttribute(string fieldName)
            : this(fieldName, fieldName)
        {
        }

        /// <summary>
        /// Constructor to create a new PropertyMetadataAttribute.
        /// </summary>
        /// <param name="fieldName"> The name of the associated database
        /// column. </param>
        /// <param name="resourceName"> The key of the resources entry 
        /// to be used as the text label for the field. </param>
        public PropertyMetadataAttribute(string fieldName, string resourceName)
            : this(fieldName, resourceName, Csla.RelationshipTypes.PrivateField)
        {
        }

        /// <summary>
        /// Constructor to create a new PropertyMetadataAttribute.
        /// </summary>
        /// <param name="fieldName"> The name of the associated database
        /// column. </param>
        /// <param name="resourceName"> The key of the resources entry
        /// to be used as the text label for the field. </param>
        /// <param name="relationshipType"> The type of the relatioship between
        /// the field value of the Parent and those of the children </param>
        public PropertyMetadataAttribute(string fieldName, string resourceName, Csla.RelationshipTypes relationshipType)
        {
            // With the one-argument constructor, the column name also serves as the resource key,
            // for example "Name" for both.
            FieldName = fieldName;
            ResourceName = resourceName;
            // Every shorter constructor defaults to PrivateField, so the relationship type only
            // differs when it is passed explicitly.
            RelationshipType = relationshipType;
        }

        /// <summary>
        /// Name of the database column on which to manage getting and 
        /// setting the associated property's value. 
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// Name of the class property that the attribute describes.
        /// </summary>
        public string ClassPropertyName { get; set; }

        /// <summary>
        /// Entry in the resources file containing a localized version of
        /// the string containing a text label for this field.
        /// </summary>
        public string ResourceName { get; set; }

        /// <summary>
        /// The type of delationship between the field value of the parent and
        /// those of the children. 
        /// </summary>
        public Csla.RelationshipTypes RelationshipType { get; set; }

        /// <summary>
        /// Type of the property such as System.String, System.Guid, etc.
        /// </summary>
        public Type FieldType { get; set; }

        /// <summary>
        /// The default value of the filed
        /// </summary>
        public string DefaultValue { get; set; }

    }
}
