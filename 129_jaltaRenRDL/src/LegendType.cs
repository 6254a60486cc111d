/*
 * Maps a legend element of a report definition to and from XML through XmlSerializer. Its Visible,
 * Style, Position, Layout and InsidePlotArea children are each gathered into their own collection
 * field. The same-named properties are marked XmlIgnore so nothing is serialized twice; they hand
 * out those fields and create an empty collection whenever a field is null. On writing, entries
 * come out grouped by field in declaration order, and AnyAttr and Any carry back whatever the
 * mapping did not match on read.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="LegendType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition" +
        "")]
    public class LegendType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// Visible and InsidePlotArea are both xs:boolean items, so true or 1 in the XML reads as
        /// true, and false or 0 reads as false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Visible", typeof(bool), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public VisibleCollection __VisibleCollection;
        
        /// <summary>
        /// Style elements are read as StyleType items, the same item and collection types that
        /// CustomReportItemType and TitleType use for their Style children.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Style", typeof(StyleType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;
        
        /// <summary>
        /// Position is read through the Position23 item type here, while TitleType maps its
        /// Position elements through Position234 into the same PositionCollection type. The
        /// accepted values therefore depend on which class holds them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Position", typeof(Position23), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PositionCollection __PositionCollection;
        
        /// <summary>
        /// Layout elements map to the Layout item type, and that type, not this class, decides what
        /// text is accepted.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Layout", typeof(Layout), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LayoutCollection __LayoutCollection;
        
        [System.Xml.Serialization.XmlElementAttribute("InsidePlotArea", typeof(bool), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public InsidePlotAreaCollection __InsidePlotAreaCollection;
        
        /// <summary>
        /// Holds a child element that the five mapped kinds above do not cover, so it is written
        /// back out after them.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Creates and keeps an empty VisibleCollection on first read. The collection properties
        /// below repeat this, so none of them returns null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VisibleCollection VisibleCollection {
            get {
                if ((null == this.__VisibleCollection)) {
                    this.__VisibleCollection = new VisibleCollection();
                }
                return this.__VisibleCollection;
            }
            set {
                this.__VisibleCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public StyleTypeCollection StyleCollection {
            get {
                if ((null == this.__StyleCollection)) {
                    this.__StyleCollection = new StyleTypeCollection();
                }
                return this.__StyleCollection;
            }
            set {
                this.__StyleCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PositionCollection PositionCollection {
            get {
                if ((null == this.__PositionCollection)) {
                    this.__PositionCollection = new PositionCollection();
                }
                return this.__PositionCollection;
            }
            set {
                this.__PositionCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LayoutCollection LayoutCollection {
            get {
                if ((null == this.__LayoutCollection)) {
                    this.__LayoutCollection = new LayoutCollection();
                }
                return this.__LayoutCollection;
            }
            set {
                this.__LayoutCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public InsidePlotAreaCollection InsidePlotAreaCollection {
            get {
                if ((null == this.__InsidePlotAreaCollection)) {
                    this.__InsidePlotAreaCollection = new InsidePlotAreaCollection();
                }
                return this.__InsidePlotAreaCollection;
            }
            set {
                this.__InsidePlotAreaCollection = value;
            }
        }
    }
}
