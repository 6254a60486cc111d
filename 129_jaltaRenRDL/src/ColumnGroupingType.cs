/*
 * Holds one column grouping of a report definition for XmlSerializer. Each kind of child element
 * (Height, FixedHeader, DynamicColumns, StaticColumns) is read into its own collection field in
 * the order that kind appears. On writing, the fields come out grouped in their declaration order.
 * Properties that share the names of their collection types wrap those fields and are marked
 * XmlIgnore, so the data is serialized only once; they create an empty collection when the field
 * is null. AnyAttr and Any keep input the mapping does not cover.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ColumnGroupingType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition" +
        "")]
    public class ColumnGroupingType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// Height values stay strings typed as xs:normalizedString, so a size such as 2.5in is kept
        /// as text and never parsed into a number here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Height", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HeightCollection __HeightCollection;
        
        /// <summary>
        /// Each FixedHeader element is read as xs:boolean into a bool item, so either true or 1 in
        /// the XML yields true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FixedHeader", typeof(bool), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FixedHeaderCollection __FixedHeaderCollection;
        
        /// <summary>
        /// DynamicColumns elements use the DynamicColumnsRowsType item type and its collection. The
        /// element name given here, not the item type, is what ties them to this field on read and
        /// write.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DynamicColumns", typeof(DynamicColumnsRowsType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DynamicColumnsRowsTypeCollection __DynamicColumnsCollection;
        
        [System.Xml.Serialization.XmlElementAttribute("StaticColumns", typeof(StaticColumnsType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StaticColumnsTypeCollection __StaticColumnsCollection;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Reading this property stores the new empty collection in __HeightCollection, so a later
        /// serialize sees an empty collection rather than null. Either way, no Height element is
        /// written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public HeightCollection HeightCollection {
            get {
                if ((null == this.__HeightCollection)) {
                    this.__HeightCollection = new HeightCollection();
                }
                return this.__HeightCollection;
            }
            set {
                this.__HeightCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public FixedHeaderCollection FixedHeaderCollection {
            get {
                if ((null == this.__FixedHeaderCollection)) {
                    this.__FixedHeaderCollection = new FixedHeaderCollection();
                }
                return this.__FixedHeaderCollection;
            }
            set {
                this.__FixedHeaderCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DynamicColumnsRowsTypeCollection DynamicColumnsCollection {
            get {
                if ((null == this.__DynamicColumnsCollection)) {
                    this.__DynamicColumnsCollection = new DynamicColumnsRowsTypeCollection();
                }
                return this.__DynamicColumnsCollection;
            }
            set {
                this.__DynamicColumnsCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public StaticColumnsTypeCollection StaticColumnsCollection {
            get {
                if ((null == this.__StaticColumnsCollection)) {
                    this.__StaticColumnsCollection = new StaticColumnsTypeCollection();
                }
                return this.__StaticColumnsCollection;
            }
            set {
                this.__StaticColumnsCollection = value;
            }
        }
    }
}
