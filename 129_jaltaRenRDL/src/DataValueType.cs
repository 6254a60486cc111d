/*
 * Maps the DataValueType XML type for XmlSerializer. Its Name and Value children go into two
 * separate string collections, each exposed through a property that creates an empty collection on
 * first read. Unmapped attributes and an element are kept in AnyAttr and Any.
 */
using System.Xml.Serialization;
using System.Xml;
using System;
using System.ComponentModel;
using System.Xml.Schema;

namespace jaltaRen.RDL {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "DataValueType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DataValueType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// Names are stored as XSD string items in their own collection; nothing here ties the nth
        /// Name to the nth Value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Name", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NameCollection __NameCollection;

        /// <summary>
        /// Value text is kept as written, typed XSD string, with no conversion to a number or date.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Value", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ValueCollection __ValueCollection;

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// XmlIgnore stops the serializer from also writing this property, which would otherwise
        /// repeat the names under the property's own element name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public NameCollection NameCollection {
            get {
                if ((this.__NameCollection == null)) {
                    this.__NameCollection = new NameCollection();
                }
                return this.__NameCollection;
            }
            set {
                this.__NameCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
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
    }
}
