/*
 * Maps the StaticRowType XML type for XmlSerializer. ReportItems children are read into and
 * written from the __ReportItemsCollection field, which the ReportItemsCollection property
 * exposes, creating an empty collection when read while null. Unmapped attributes and an element
 * are kept in AnyAttr and Any.
 */
using System.Xml.Serialization;
using System.Xml;
using System;
using System.ComponentModel;
using System.Xml.Schema;

namespace jaltaRen.RDL {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "StaticRowType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class StaticRowType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        [System.Xml.Serialization.XmlElementAttribute("ReportItems", Type=typeof(ReportItemsType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReportItemsTypeCollection __ReportItemsCollection;

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        [System.Xml.Serialization.XmlIgnore]
        public ReportItemsTypeCollection ReportItemsCollection {
            get {
                // The new empty collection is stored in the field, so items added through this
                // property are what the serializer later writes.
                if ((this.__ReportItemsCollection == null)) {
                    this.__ReportItemsCollection = new ReportItemsTypeCollection();
                }
                return this.__ReportItemsCollection;
            }
            set {
                this.__ReportItemsCollection = value;
            }
        }
    }
}
