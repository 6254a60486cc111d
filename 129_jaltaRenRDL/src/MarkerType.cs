/*
 * Maps a chart marker element for XmlSerializer. It holds lists of Type objects, Size strings and
 * Style objects, plus catch-alls for unmatched attributes and one unmatched element. The
 * serializer uses the double-underscore fields. Code uses the properties ignored in XML, which
 * create and store an empty list whenever the field is null.
 */
namespace jaltaRen.RDL {
    using System;
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MarkerType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class MarkerType {
        
        /// <summary>
        /// Holds attributes that no member maps, so they are written back.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// If a type named Type is declared in jaltaRen.RDL, typeof(Type) binds to it ahead of
        /// System.Type from the using directive. Renaming or moving that type would make this
        /// mapping resolve to System.Type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Type", Type=typeof(Type), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TypeCollection __TypeCollection;
        
        /// <summary>
        /// Declared as xsd normalizedString rather than string, but the items stay plain .NET
        /// strings.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Size", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SizeCollection __SizeCollection;
        
        /// <summary>
        /// Each Style child becomes a StyleType object; the element name Style differs from the
        /// type name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Style", Type=typeof(StyleType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;
        
        /// <summary>
        /// Holds a child element that no list claims.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// A null field is replaced by a new stored list, so reads never return null but do change
        /// the object. Setting null sends the next read back through that path.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public TypeCollection TypeCollection {
            get {
                if ((this.__TypeCollection == null)) {
                    this.__TypeCollection = new TypeCollection();
                }
                return this.__TypeCollection;
            }
            set {
                this.__TypeCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern for the Size strings.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public SizeCollection SizeCollection {
            get {
                if ((this.__SizeCollection == null)) {
                    this.__SizeCollection = new SizeCollection();
                }
                return this.__SizeCollection;
            }
            set {
                this.__SizeCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern for the Style objects.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public StyleTypeCollection StyleCollection {
            get {
                if ((this.__StyleCollection == null)) {
                    this.__StyleCollection = new StyleTypeCollection();
                }
                return this.__StyleCollection;
            }
            set {
                this.__StyleCollection = value;
            }
        }
    }
}
