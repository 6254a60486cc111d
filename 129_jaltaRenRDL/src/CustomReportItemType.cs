/*
 * Holds one custom report item of a report definition so XmlSerializer can read and write it. The
 * Name attribute and each kind of child element map to a public double-underscore field, and
 * unmatched attributes and an unmatched element land in AnyAttr and Any. Repeated elements of one
 * kind gather in that kind's collection. On writing, the fields are emitted in declaration order,
 * so two Style entries and one Top come out as Style, Style, Top, then the rest. The public
 * properties marked XmlIgnore expose the same fields for code; the collection properties create an
 * empty collection when their field is null, while Name is a plain pass-through.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// XmlType ties the class to the CustomReportItemType schema type in the report definition
    /// namespace. EditorBrowsable Advanced hides the class from default IntelliSense listings.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CustomReportItemType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition" +
        "")]
    public class CustomReportItemType {
        /// <summary>
        /// Mapped to the Name attribute as xs:normalizedString. The Name property below reads and
        /// writes this same field without any checks.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", DataType="normalizedString")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Name;

        /// <summary>
        /// Collects attributes that no field maps, meaning ones other than Name, so they survive a
        /// read and write round trip.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// Each Style child becomes one StyleType item. Because the collection is unwrapped, the
        /// items appear directly under the custom report item with no enclosing list element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Style", typeof(StyleType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;
        
        /// <summary>
        /// Top, Left, Height and Width all keep their values as strings typed xs:normalizedString,
        /// so a size with a unit suffix is stored as text and never converted to a number here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Top", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TopCollection __TopCollection;
        
        [System.Xml.Serialization.XmlElementAttribute("Left", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LeftCollection __LeftCollection;
        
        /// <summary>
        /// Height uses the same HeightCollection type that ColumnGroupingType uses for its Height
        /// values.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Height", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HeightCollection __HeightCollection;
        
        [System.Xml.Serialization.XmlElementAttribute("Width", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WidthCollection __WidthCollection;
        
        /// <summary>
        /// ZIndex items are read as xs:unsignedInt into uint, so text that is negative or above
        /// 4294967295 makes deserialization throw rather than being stored.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ZIndex", typeof(uint), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="unsignedInt", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ZIndexCollection __ZIndexCollection;
        
        /// <summary>
        /// Visibility elements are read as VisibilityType objects, and their content is handled by
        /// that type's own mapping.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Visibility", typeof(VisibilityType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public VisibilityTypeCollection __VisibilityCollection;
        
        /// <summary>
        /// Label, Bookmark and RepeatWith use plain xs:string rather than xs:normalizedString, so
        /// the mapping declares them as free text.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Label", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelCollection __LabelCollection;
        
        [System.Xml.Serialization.XmlElementAttribute("Bookmark", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public BookmarkCollection __BookmarkCollection;
        
        [System.Xml.Serialization.XmlElementAttribute("RepeatWith", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RepeatWithCollection __RepeatWithCollection;
        
        /// <summary>
        /// Each CustomProperties element is read as one CustomPropertiesType, so several such
        /// elements give several items rather than being merged.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CustomProperties", typeof(CustomPropertiesType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CustomPropertiesTypeCollection __CustomPropertiesCollection;
        
        /// <summary>
        /// AltReportItem elements are read as ReportItemsType, so the element name and the item
        /// type differ. Changing either attribute value changes what XML this field matches.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AltReportItem", typeof(ReportItemsType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReportItemsTypeCollection __AltReportItemCollection;
        
        /// <summary>
        /// CustomData elements become CustomDataType items in the order they are read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CustomData", typeof(CustomDataType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CustomDataTypeCollection __CustomDataCollection;
        
        /// <summary>
        /// DataElementName values are stored as xs:string text, one collection entry per element
        /// found.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DataElementName", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementNameCollection __DataElementNameCollection;
        
        /// <summary>
        /// Each DataElementOutput element is mapped through the DataElementOutput2345678910111213
        /// item type, so the values accepted on read come from that type, not from this class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DataElementOutput", typeof(DataElementOutput2345678910111213), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementOutputCollection __DataElementOutputCollection;
        
        /// <summary>
        /// Receives a child element that none of the mapped fields above matches, keeping it so the
        /// item can be written back with it.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// A pass-through with no lazy default: a null Name leaves the Name attribute out when the
        /// item is written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Name {
            get {
                return this.__Name;
            }
            set {
                this.__Name = value;
            }
        }
        
        /// <summary>
        /// Creates and stores an empty StyleTypeCollection on first read, so callers can add styles
        /// without a null check. The same pattern repeats for every collection property below.
        /// </summary>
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
        
        /// <summary>
        /// The property and the type share the name TopCollection. Inside the getter the new
        /// expression resolves to the type, as it does in the other same-named properties.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TopCollection TopCollection {
            get {
                if ((null == this.__TopCollection)) {
                    this.__TopCollection = new TopCollection();
                }
                return this.__TopCollection;
            }
            set {
                this.__TopCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LeftCollection LeftCollection {
            get {
                if ((null == this.__LeftCollection)) {
                    this.__LeftCollection = new LeftCollection();
                }
                return this.__LeftCollection;
            }
            set {
                this.__LeftCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public HeightCollection HeightCollection {
            get {
                if ((null == this.__HeightCollection)) {
                    this.__HeightCollection = new HeightCollection();
                }
                return this.__HeightCollection;
            }
            // Assigning null clears the field, and the next get replaces it with a fresh empty
            // collection, so the property itself never returns null.
            set {
                this.__HeightCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public WidthCollection WidthCollection {
            get {
                if ((null == this.__WidthCollection)) {
                    this.__WidthCollection = new WidthCollection();
                }
                return this.__WidthCollection;
            }
            set {
                this.__WidthCollection = value;
            }
        }
        
        /// <summary>
        /// Reading this property before writing makes __ZIndexCollection non-null but empty, which
        /// still writes no ZIndex element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ZIndexCollection ZIndexCollection {
            get {
                if ((null == this.__ZIndexCollection)) {
                    this.__ZIndexCollection = new ZIndexCollection();
                }
                return this.__ZIndexCollection;
            }
            set {
                this.__ZIndexCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VisibilityTypeCollection VisibilityCollection {
            get {
                if ((null == this.__VisibilityCollection)) {
                    this.__VisibilityCollection = new VisibilityTypeCollection();
                }
                return this.__VisibilityCollection;
            }
            set {
                this.__VisibilityCollection = value;
            }
        }
        
        /// <summary>
        /// Returns the lazily created LabelCollection. Items added here are written as Label
        /// elements after the Visibility entries.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LabelCollection LabelCollection {
            get {
                if ((null == this.__LabelCollection)) {
                    this.__LabelCollection = new LabelCollection();
                }
                return this.__LabelCollection;
            }
            set {
                this.__LabelCollection = value;
            }
        }
        
        /// <summary>
        /// Bookmark entries added here are written as Bookmark elements between the Label and
        /// RepeatWith entries, following field order.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BookmarkCollection BookmarkCollection {
            get {
                if ((null == this.__BookmarkCollection)) {
                    this.__BookmarkCollection = new BookmarkCollection();
                }
                return this.__BookmarkCollection;
            }
            set {
                this.__BookmarkCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public RepeatWithCollection RepeatWithCollection {
            get {
                if ((null == this.__RepeatWithCollection)) {
                    this.__RepeatWithCollection = new RepeatWithCollection();
                }
                return this.__RepeatWithCollection;
            }
            set {
                this.__RepeatWithCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CustomPropertiesTypeCollection CustomPropertiesCollection {
            get {
                if ((null == this.__CustomPropertiesCollection)) {
                    this.__CustomPropertiesCollection = new CustomPropertiesTypeCollection();
                }
                return this.__CustomPropertiesCollection;
            }
            set {
                this.__CustomPropertiesCollection = value;
            }
        }
        
        /// <summary>
        /// Keeps the ReportItemsTypeCollection type under the AltReportItem name, matching the
        /// field whose element name and item type differ.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ReportItemsTypeCollection AltReportItemCollection {
            get {
                if ((null == this.__AltReportItemCollection)) {
                    this.__AltReportItemCollection = new ReportItemsTypeCollection();
                }
                return this.__AltReportItemCollection;
            }
            set {
                this.__AltReportItemCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CustomDataTypeCollection CustomDataCollection {
            get {
                if ((null == this.__CustomDataCollection)) {
                    this.__CustomDataCollection = new CustomDataTypeCollection();
                }
                return this.__CustomDataCollection;
            }
            set {
                this.__CustomDataCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataElementNameCollection DataElementNameCollection {
            get {
                if ((null == this.__DataElementNameCollection)) {
                    this.__DataElementNameCollection = new DataElementNameCollection();
                }
                return this.__DataElementNameCollection;
            }
            set {
                this.__DataElementNameCollection = value;
            }
        }
        
        /// <summary>
        /// Last of the lazily created collections. Like the others, it shares its instance with the
        /// serialized field, so changes made through it are what XmlSerializer writes.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataElementOutputCollection DataElementOutputCollection {
            get {
                if ((null == this.__DataElementOutputCollection)) {
                    this.__DataElementOutputCollection = new DataElementOutputCollection();
                }
                return this.__DataElementOutputCollection;
            }
            set {
                this.__DataElementOutputCollection = value;
            }
        }
    }
}
