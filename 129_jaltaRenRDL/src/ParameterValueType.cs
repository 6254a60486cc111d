/*
 * Maps a parameter value element for XmlSerializer, pairing lists of Value and Label strings with
 * catch-alls for unmatched attributes and one unmatched element. Serialization goes through the
 * double-underscore fields. The properties ignored in XML create and store an empty list when the
 * field is null.
 */
namespace jaltaRen.RDL {
    using System;
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ParameterValueType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ParameterValueType {
        
        /// <summary>
        /// Attributes that nothing here maps are kept, so they are written back.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each Value child is one string, written flat in the report namespace without a wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Value", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ValueCollection __ValueCollection;
        
        /// <summary>
        /// Each Label child is one string, written after the Value elements in member order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Label", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelCollection __LabelCollection;
        
        /// <summary>
        /// Keeps one child element that matches neither list.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Never returns null: the first read of a null field stores a new list, so reading alone
        /// changes the object. Assigning null is allowed.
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
        /// Same lazy pattern for the labels.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public LabelCollection LabelCollection {
            get {
                if ((this.__LabelCollection == null)) {
                    this.__LabelCollection = new LabelCollection();
                }
                return this.__LabelCollection;
            }
            set {
                this.__LabelCollection = value;
            }
        }
    }
}
