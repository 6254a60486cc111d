/*
 * Maps the CategoryAxisType XML type for XmlSerializer. Its Axis children are read into and
 * written from the __AxisCollection field, while AxisCollection gives code the same list, creating
 * an empty one when it is read while null. Unmapped attributes and an unmapped element are kept in
 * AnyAttr and Any.
 */
using System.Xml.Serialization;
using System.Xml;
using System;
using System.ComponentModel;
using System.Xml.Schema;

namespace jaltaRen.RDL {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "CategoryAxisType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CategoryAxisType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        [System.Xml.Serialization.XmlElementAttribute("Axis", Type=typeof(AxisType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AxisTypeCollection __AxisCollection;

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        [System.Xml.Serialization.XmlIgnore]
        public AxisTypeCollection AxisCollection {
            get {
                // A null field, whether never set or assigned null, becomes an empty collection
                // here instead of reaching the caller.
                if ((this.__AxisCollection == null)) {
                    this.__AxisCollection = new AxisTypeCollection();
                }
                return this.__AxisCollection;
            }
            set {
                this.__AxisCollection = value;
            }
        }
    }
}
