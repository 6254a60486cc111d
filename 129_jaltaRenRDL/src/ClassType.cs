/*
 * Maps a class element of the report definition schema for XmlSerializer. It holds lists of
 * ClassName and InstanceName strings plus catch-alls for unmatched attributes and one unmatched
 * element. The serializer uses the double-underscore fields, and the properties that are ignored
 * in XML wrap them and create an empty list on first read.
 */
namespace jaltaRen.RDL {
    using System;
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ClassType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ClassType {
        
        /// <summary>
        /// Keeps attributes that no member maps, so they are written back unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each ClassName child becomes one string, written flat in the report namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ClassName", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ClassNameCollection __ClassNameCollection;
        
        /// <summary>
        /// Declared with the xsd normalizedString data type rather than string as for ClassName,
        /// but the items are still plain .NET strings.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("InstanceName", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public InstanceNameCollection __InstanceNameCollection;
        
        /// <summary>
        /// Holds a child element that matches neither list.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// A null field is replaced by a new list and kept, so this never returns null and a read
        /// alone changes the object. Setting null is accepted.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ClassNameCollection ClassNameCollection {
            get {
                if ((this.__ClassNameCollection == null)) {
                    this.__ClassNameCollection = new ClassNameCollection();
                }
                return this.__ClassNameCollection;
            }
            set {
                this.__ClassNameCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern; ignored in XML because __InstanceNameCollection already carries the
        /// data.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public InstanceNameCollection InstanceNameCollection {
            get {
                if ((this.__InstanceNameCollection == null)) {
                    this.__InstanceNameCollection = new InstanceNameCollection();
                }
                return this.__InstanceNameCollection;
            }
            set {
                this.__InstanceNameCollection = value;
            }
        }
    }
}
