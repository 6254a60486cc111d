/*
 * Maps the MatrixColumnType XML type for XmlSerializer. Its Width children are kept in
 * __WidthCollection, which the WidthCollection property exposes and creates empty on first read.
 * Unmapped attributes and an element go to AnyAttr and Any.
 */
using System.Xml.Serialization;
using System.Xml;
using System;
using System.ComponentModel;
using System.Xml.Schema;

namespace jaltaRen.RDL {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "MatrixColumnType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class MatrixColumnType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// Width stays text typed XSD normalizedString, so no size parsing or range check happens
        /// in this class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Width", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WidthCollection __WidthCollection;

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        [System.Xml.Serialization.XmlIgnore]
        public WidthCollection WidthCollection {
            get {
                if ((this.__WidthCollection == null)) {
                    this.__WidthCollection = new WidthCollection();
                }
                return this.__WidthCollection;
            }
            set {
                this.__WidthCollection = value;
            }
        }
    }
}
