/*
 * Maps the CornerType XML type for XmlSerializer. Its ReportItems children are read into and
 * written from the __ReportItemsCollection field, and the ReportItemsCollection property exposes
 * the same list, creating an empty one if the field is null when read. Attributes and an element
 * with no mapped member are kept in AnyAttr and Any.
 */
using System.Xml.Serialization;
using System.Xml;
using System;
using System.ComponentModel;
using System.Xml.Schema;

namespace jaltaRen.RDL {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "CornerType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CornerType {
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
                // Creating the collection on first read means code can add report items to a
                // corner built by new without allocating the list itself.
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
