/*
 * Maps a background image element of the report definition schema for XmlSerializer. It has a list
 * of Source objects, lists of Value, MIMEType and BackgroundRepeat strings, and catch-alls for
 * unmatched attributes and elements. Serialization goes through the double-underscore fields,
 * while code uses the properties that are ignored in XML. Those properties create and keep an
 * empty list when the field is null. Because both refer to the same list, edits made through a
 * property show up when the object is next written.
 */
namespace jaltaRen.RDL {
    using System;
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="BackgroundImageType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class BackgroundImageType {
        
        /// <summary>
        /// Holds attributes on the element that no member claims, so a read followed by a write
        /// keeps them instead of dropping them.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each Source child becomes one Source object, so how it is written is decided by the
        /// Source class, not by this field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Source", Type=typeof(Source), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SourceCollection __SourceCollection;
        
        /// <summary>
        /// Each Value child element becomes one string; the group is written flat in the report
        /// namespace, with no enclosing element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Value", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ValueCollection __ValueCollection;
        
        /// <summary>
        /// Each MIMEType child is stored as a plain string; the xsd string data type means no
        /// format conversion is applied.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MIMEType", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MIMETypeCollection __MIMETypeCollection;
        
        /// <summary>
        /// Same flat string mapping as Value and MIMEType; the field stays null until deserialized
        /// children or a property read fill it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("BackgroundRepeat", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public BackgroundRepeatCollection __BackgroundRepeatCollection;
        
        /// <summary>
        /// Receives a child element that matches none of the named lists; it is typed as a single
        /// XmlElement rather than an array.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Never returns null: a null field is replaced by a new, stored list, so even a read
        /// changes the object. The property is not serialized itself, which keeps Source items from
        /// being written twice.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public SourceCollection SourceCollection {
            get {
                if ((this.__SourceCollection == null)) {
                    this.__SourceCollection = new SourceCollection();
                }
                return this.__SourceCollection;
            }
            set {
                this.__SourceCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy creation. Assigning a list replaces the one the serializer writes, and
        /// assigning null lets the next read start an empty list.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ValueCollection ValueCollection {
            get {
                if ((this.__ValueCollection == null)) {
                    this.__ValueCollection = new ValueCollection();
                }
                return this.__ValueCollection;
            }
            set {
                this.__ValueCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern for the MIMEType strings.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public MIMETypeCollection MIMETypeCollection {
            get {
                if ((this.__MIMETypeCollection == null)) {
                    this.__MIMETypeCollection = new MIMETypeCollection();
                }
                return this.__MIMETypeCollection;
            }
            set {
                this.__MIMETypeCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern for the BackgroundRepeat strings.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public BackgroundRepeatCollection BackgroundRepeatCollection {
            get {
                if ((this.__BackgroundRepeatCollection == null)) {
                    this.__BackgroundRepeatCollection = new BackgroundRepeatCollection();
                }
                return this.__BackgroundRepeatCollection;
            }
            set {
                this.__BackgroundRepeatCollection = value;
            }
        }
    }
}
