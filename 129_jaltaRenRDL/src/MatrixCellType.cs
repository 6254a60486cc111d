namespace jaltaRen.RDL
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MatrixCellType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinit" +
        "ion")]
    public class MatrixCellType
    {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        [System.Xml.Serialization.XmlElement(Type=typeof(ReportItemsType), ElementName="ReportItems", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReportItemsTypeCollection __ReportItemsCollection;
        
        [System.Xml.Serialization.XmlAnyElement()]
        public System.Xml.XmlElement Any;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ReportItemsTypeCollection ReportItemsCollection
        {
            // Because the getter builds an empty collection on demand, reading it on a cell loaded
            // without ReportItems still writes no ReportItems element on save.
            get
            {
                if ((this.__ReportItemsCollection == null))
                {
                    this.__ReportItemsCollection = new ReportItemsTypeCollection();
                }
                return this.__ReportItemsCollection;
            }
            set
            {
                this.__ReportItemsCollection = value;
            }
        }
    }
}
