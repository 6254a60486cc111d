/*
 * Maps four report-definition schema types onto classes that XmlSerializer can read and write: a
 * grouping list, a static member, a custom data region and a line item. Each repeated child
 * element is stored in a public double-underscore field that carries the XmlElement mapping. A
 * matching XmlIgnore property reads that field and creates an empty collection the first time it
 * finds null, so callers can add items without a null check while the serializer works only
 * against the field. Attributes and elements that no member maps are captured in AnyAttr and Any.
 * Of the four classes, only DataGroupingsType adds list-style members, and each of them forwards
 * to its single collection.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;

    /// <summary>
    /// Holds the repeated DataGrouping elements of one node and exposes them as a list. Every
    /// member goes through the DataGroupingCollection property rather than the raw field, so none
    /// of them can meet a null collection.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "DataGroupingsType", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DataGroupingsType {
  
        /// <summary>
        /// Receives any attribute on this element that no member maps. XmlSerializer fills it on
        /// read and writes its contents back on output, so unknown attributes are carried through a
        /// load and save.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// This field is the only member the serializer maps for the groupings. Each
        /// DataGroupingType item becomes its own DataGrouping element in the report-definition
        /// namespace, with no wrapping element. IsNullable=false means a null item is not written
        /// as an xsi:nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DataGroupingType), ElementName="DataGrouping", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataGroupingTypeCollection __DataGroupingCollection;

        /// <summary>
        /// DispId -4 marks this as the standard COM enumerator member. A public GetEnumerator is
        /// also enough for a C# foreach over the groupings. On a fresh instance, the call first
        /// creates the empty collection through the property getter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return (this.DataGroupingCollection.GetEnumerator());
        }
        /// <summary>
        /// Returns whatever the collection's Add returns for obj. The item goes into the mapped
        /// field, so the next serialization writes it.
        /// </summary>
        public DataGroupingType Add(DataGroupingType obj) {
            return (this.DataGroupingCollection.Add(obj));
        }
 
        /// <summary>
        /// XmlIgnore keeps this indexer out of the XML mapping. There is no setter, so replacing an
        /// item means Remove then Add, or working on DataGroupingCollection directly.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public DataGroupingType this[int index] {
            get {
                return (this.DataGroupingCollection[index]);
            }
        }

        /// <summary>
        /// On a fresh instance this returns 0, but it also leaves an empty collection stored in the
        /// field.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public int Count {
            get {
                return (this.DataGroupingCollection.Count);
            }
        }

        /// <summary>
        /// Empties the existing collection instead of nulling the field, so references already
        /// taken from DataGroupingCollection see the change.
        /// </summary>
        public void Clear() {
            this.DataGroupingCollection.Clear();
        }
        
        /// <summary>
        /// Reads the item at index first so it can be returned, then removes that object by
        /// reference through the collection's Remove. The index is used only for the lookup.
        /// </summary>
        public DataGroupingType Remove(int index) {
            DataGroupingType temp = this.DataGroupingCollection[index];
            this.DataGroupingCollection.Remove(temp);
            return temp;
        }
        
        /// <summary>
        /// Accepts any object and passes it straight to the collection, with no type check and no
        /// result.
        /// </summary>
        public void Remove(object obj) {
            this.DataGroupingCollection.Remove(obj);
        }
 
        /// <summary>
        /// Lazy accessor shared by every list member above. The getter never returns null, and
        /// assigning null through the setter just causes a new empty collection on the next read.
        /// Example: new DataGroupingsType().Count enters this getter, finds the field null, stores
        /// a new collection and then reads its count of 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public DataGroupingTypeCollection DataGroupingCollection {
            get {
                if ((this.__DataGroupingCollection == null)) {
                    this.__DataGroupingCollection = new DataGroupingTypeCollection();
                }
                return (this.__DataGroupingCollection);
            }
            set {
                this.__DataGroupingCollection = value;
            }
        }
    }

    /// <summary>
    /// Maps StaticMemberType. It names only Label elements and otherwise keeps extra attributes in
    /// AnyAttr and an extra child element in Any.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "StaticMemberType", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class StaticMemberType {
  
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Label items are plain strings mapped as xs:string, one Label element per string, in the
        /// report-definition namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Label", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelCollection __LabelCollection;
        
        /// <summary>
        /// Catches a child element that the mapping does not name; note it is typed as a single
        /// XmlElement, not an array.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
 
        /// <summary>
        /// The first get stores an empty LabelCollection in __LabelCollection, and every later get
        /// returns that same instance until the setter replaces it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public LabelCollection LabelCollection {
            get {
                if ((this.__LabelCollection == null)) {
                    this.__LabelCollection = new LabelCollection();
                }
                return (this.__LabelCollection);
            }
            set {
                this.__LabelCollection = value;
            }
        }
    }

    /// <summary>
    /// Maps a custom data region with data set names, filters, column and row groupings, and data
    /// rows. XmlSerializer writes the mapped fields in declaration order, so moving a field changes
    /// the order of the child elements it writes.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "CustomDataType", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class CustomDataType {
  
        /// <summary>
        /// Unmapped attributes of the CustomData element end up here and are written back on
        /// output.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Mapped as a collection of xs:string values, so every DataSetName element present is
        /// kept, one string per element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="DataSetName", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataSetNameCollection __DataSetNameCollection;
        
        /// <summary>
        /// Each FiltersType item becomes one Filters element written after the DataSetName
        /// elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(FiltersType), ElementName="Filters", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FiltersTypeCollection __FiltersCollection;
        
        /// <summary>
        /// Each DataColumnGroupingsType item becomes one DataColumnGroupings element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DataColumnGroupingsType), ElementName="DataColumnGroupings", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataColumnGroupingsTypeCollection __DataColumnGroupingsCollection;
        
        /// <summary>
        /// Each DataRowGroupingsType item becomes one DataRowGroupings element, written after the
        /// column groupings.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DataRowGroupingsType), ElementName="DataRowGroupings", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataRowGroupingsTypeCollection __DataRowGroupingsCollection;
        
        /// <summary>
        /// Each DataRowsType item becomes one DataRows element, the last mapped child of this type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DataRowsType), ElementName="DataRows", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataRowsTypeCollection __DataRowsCollection;
        
        /// <summary>
        /// Holds one child element of CustomData that none of the fields above map.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
 
        /// <summary>
        /// Creates the DataSetNameCollection on first read so callers can add names without first
        /// assigning a collection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public DataSetNameCollection DataSetNameCollection {
            get {
                if ((this.__DataSetNameCollection == null)) {
                    this.__DataSetNameCollection = new DataSetNameCollection();
                }
                return (this.__DataSetNameCollection);
            }
            set {
                this.__DataSetNameCollection = value;
            }
        }
 
        /// <summary>
        /// Same lazy creation for the filters; setting it to null only defers creation to the next
        /// get.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public FiltersTypeCollection FiltersCollection {
            get {
                if ((this.__FiltersCollection == null)) {
                    this.__FiltersCollection = new FiltersTypeCollection();
                }
                return (this.__FiltersCollection);
            }
            set {
                this.__FiltersCollection = value;
            }
        }
 
        /// <summary>
        /// Returns the same collection instance on every read once it exists, so items added
        /// through one reference are visible through all.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public DataColumnGroupingsTypeCollection DataColumnGroupingsCollection {
            get {
                if ((this.__DataColumnGroupingsCollection == null)) {
                    this.__DataColumnGroupingsCollection = new DataColumnGroupingsTypeCollection();
                }
                return (this.__DataColumnGroupingsCollection);
            }
            set {
                this.__DataColumnGroupingsCollection = value;
            }
        }
 
        /// <summary>
        /// Lazily creates the row-grouping collection, mirroring the column-grouping accessor
        /// above.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public DataRowGroupingsTypeCollection DataRowGroupingsCollection {
            get {
                if ((this.__DataRowGroupingsCollection == null)) {
                    this.__DataRowGroupingsCollection = new DataRowGroupingsTypeCollection();
                }
                return (this.__DataRowGroupingsCollection);
            }
            set {
                this.__DataRowGroupingsCollection = value;
            }
        }
 
        /// <summary>
        /// Lazily creates the data-rows collection. Reading it on an empty instance leaves an empty
        /// collection in __DataRowsCollection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public DataRowsTypeCollection DataRowsCollection {
            get {
                if ((this.__DataRowsCollection == null)) {
                    this.__DataRowsCollection = new DataRowsTypeCollection();
                }
                return (this.__DataRowsCollection);
            }
            set {
                this.__DataRowsCollection = value;
            }
        }
    }

    /// <summary>
    /// Maps a line report item: a Name attribute plus style, action, position, size, ordering,
    /// visibility, labelling and data-output elements. Every element is held in a lazily created
    /// collection, and only Name is a plain string.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "LineType", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class LineType {
 
        /// <summary>
        /// Name is mapped as an XML attribute typed xs:normalizedString, not as an element. Unlike
        /// the collection fields it has no lazy default and stays null when the attribute is
        /// absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", DataType="normalizedString")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Name;
        
        /// <summary>
        /// Unmapped attributes on the Line element, kept so they are written back on output.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each StyleType item becomes one Style element; it is the first mapped child written
        /// after the attributes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(StyleType), ElementName="Style", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;
        
        /// <summary>
        /// Each ActionType item becomes one Action element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(ActionType), ElementName="Action", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ActionTypeCollection __ActionCollection;
        
        /// <summary>
        /// Top, Left, Height and Width are collections of xs:normalizedString values, so position
        /// and size are held as strings rather than parsed into numbers or units.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Top", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TopCollection __TopCollection;
        
        /// <summary>
        /// String items, one Left element each, in the same form as Top.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Left", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LeftCollection __LeftCollection;
        
        /// <summary>
        /// String items, one Height element each.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Height", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HeightCollection __HeightCollection;
        
        /// <summary>
        /// String items, one Width element each.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Width", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WidthCollection __WidthCollection;
        
        /// <summary>
        /// ZIndex items are uint values mapped to xs:unsignedInt. Text that is negative, fractional
        /// or above 4294967295 cannot be converted, so deserialization fails on it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(uint), ElementName="ZIndex", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="unsignedInt", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ZIndexCollection __ZIndexCollection;
        
        /// <summary>
        /// Each VisibilityType item becomes one Visibility element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(VisibilityType), ElementName="Visibility", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public VisibilityTypeCollection __VisibilityCollection;
        
        /// <summary>
        /// ToolTip text is kept as xs:string, one element per item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="ToolTip", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ToolTipCollection __ToolTipCollection;
        
        /// <summary>
        /// Label strings, mapped the same way as the Label collection in StaticMemberType.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Label", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelCollection __LabelCollection;
        
        /// <summary>
        /// LinkToChild values are kept as xs:string items, one element each.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="LinkToChild", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LinkToChildCollection __LinkToChildCollection;
        
        /// <summary>
        /// Bookmark values are kept as xs:string items, one element each.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Bookmark", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public BookmarkCollection __BookmarkCollection;
        
        /// <summary>
        /// RepeatWith values are kept as xs:string items, one element each.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="RepeatWith", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RepeatWithCollection __RepeatWithCollection;
        
        /// <summary>
        /// Each CustomPropertiesType item becomes one CustomProperties element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(CustomPropertiesType), ElementName="CustomProperties", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CustomPropertiesTypeCollection __CustomPropertiesCollection;
        
        /// <summary>
        /// DataElementName values are kept as xs:string items.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="DataElementName", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementNameCollection __DataElementNameCollection;
        
        /// <summary>
        /// Items are of type DataElementOutput2 but are written under the element name
        /// DataElementOutput, so the class name does not match the XML name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DataElementOutput2), ElementName="DataElementOutput", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementOutputCollection __DataElementOutputCollection;
        
        /// <summary>
        /// Holds one unmapped child element of Line; it is declared after all mapped fields.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
  
        /// <summary>
        /// Plain pass-through to __Name with no default or validation. XmlIgnore keeps it out of
        /// the mapping, so only the field is mapped to the Name attribute.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string Name {
            get {
                return this.__Name;
            }
            set {
                this.__Name = value;
            }
        }
 
        /// <summary>
        /// Lazily creates the style collection, so StyleCollection.Add works on a fresh LineType.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public StyleTypeCollection StyleCollection {
            get {
                if ((this.__StyleCollection == null)) {
                    this.__StyleCollection = new StyleTypeCollection();
                }
                return (this.__StyleCollection);
            }
            set {
                this.__StyleCollection = value;
            }
        }
 
        /// <summary>
        /// Lazily creates the action collection; a null assigned through the setter is replaced by
        /// a new empty collection on the next read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ActionTypeCollection ActionCollection {
            get {
                if ((this.__ActionCollection == null)) {
                    this.__ActionCollection = new ActionTypeCollection();
                }
                return (this.__ActionCollection);
            }
            set {
                this.__ActionCollection = value;
            }
        }
 
        /// <summary>
        /// Returns the Top strings, creating the collection on first access.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public TopCollection TopCollection {
            get {
                if ((this.__TopCollection == null)) {
                    this.__TopCollection = new TopCollection();
                }
                return (this.__TopCollection);
            }
            set {
                this.__TopCollection = value;
            }
        }
 
        /// <summary>
        /// Returns the Left strings, creating the collection on first access.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public LeftCollection LeftCollection {
            get {
                if ((this.__LeftCollection == null)) {
                    this.__LeftCollection = new LeftCollection();
                }
                return (this.__LeftCollection);
            }
            set {
                this.__LeftCollection = value;
            }
        }
 
        /// <summary>
        /// Returns the Height strings, creating the collection on first access.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public HeightCollection HeightCollection {
            get {
                if ((this.__HeightCollection == null)) {
                    this.__HeightCollection = new HeightCollection();
                }
                return (this.__HeightCollection);
            }
            set {
                this.__HeightCollection = value;
            }
        }
 
        /// <summary>
        /// Returns the Width strings, creating the collection on first access.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public WidthCollection WidthCollection {
            get {
                if ((this.__WidthCollection == null)) {
                    this.__WidthCollection = new WidthCollection();
                }
                return (this.__WidthCollection);
            }
            set {
                this.__WidthCollection = value;
            }
        }
 
        /// <summary>
        /// Lazily creates the collection of uint ZIndex values.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ZIndexCollection ZIndexCollection {
            get {
                if ((this.__ZIndexCollection == null)) {
                    this.__ZIndexCollection = new ZIndexCollection();
                }
                return (this.__ZIndexCollection);
            }
            set {
                this.__ZIndexCollection = value;
            }
        }
 
        /// <summary>
        /// Lazily creates the visibility collection; the same instance is returned on every later
        /// read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public VisibilityTypeCollection VisibilityCollection {
            get {
                if ((this.__VisibilityCollection == null)) {
                    this.__VisibilityCollection = new VisibilityTypeCollection();
                }
                return (this.__VisibilityCollection);
            }
            set {
                this.__VisibilityCollection = value;
            }
        }
 
        /// <summary>
        /// Returns the ToolTip strings, created empty on first access.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ToolTipCollection ToolTipCollection {
            get {
                if ((this.__ToolTipCollection == null)) {
                    this.__ToolTipCollection = new ToolTipCollection();
                }
                return (this.__ToolTipCollection);
            }
            set {
                this.__ToolTipCollection = value;
            }
        }
 
        /// <summary>
        /// Returns the Label strings, created empty on first access.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public LabelCollection LabelCollection {
            get {
                if ((this.__LabelCollection == null)) {
                    this.__LabelCollection = new LabelCollection();
                }
                return (this.__LabelCollection);
            }
            set {
                this.__LabelCollection = value;
            }
        }
 
        /// <summary>
        /// Returns the LinkToChild strings, created empty on first access.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public LinkToChildCollection LinkToChildCollection {
            get {
                if ((this.__LinkToChildCollection == null)) {
                    this.__LinkToChildCollection = new LinkToChildCollection();
                }
                return (this.__LinkToChildCollection);
            }
            set {
                this.__LinkToChildCollection = value;
            }
        }
 
        /// <summary>
        /// Returns the Bookmark strings, created empty on first access.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public BookmarkCollection BookmarkCollection {
            get {
                if ((this.__BookmarkCollection == null)) {
                    this.__BookmarkCollection = new BookmarkCollection();
                }
                return (this.__BookmarkCollection);
            }
            set {
                this.__BookmarkCollection = value;
            }
        }
 
        /// <summary>
        /// Returns the RepeatWith strings, created empty on first access.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public RepeatWithCollection RepeatWithCollection {
            get {
                if ((this.__RepeatWithCollection == null)) {
                    this.__RepeatWithCollection = new RepeatWithCollection();
                }
                return (this.__RepeatWithCollection);
            }
            set {
                this.__RepeatWithCollection = value;
            }
        }
 
        /// <summary>
        /// Lazily creates the custom-properties collection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public CustomPropertiesTypeCollection CustomPropertiesCollection {
            get {
                if ((this.__CustomPropertiesCollection == null)) {
                    this.__CustomPropertiesCollection = new CustomPropertiesTypeCollection();
                }
                return (this.__CustomPropertiesCollection);
            }
            set {
                this.__CustomPropertiesCollection = value;
            }
        }
 
        /// <summary>
        /// Returns the DataElementName strings, created empty on first access.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public DataElementNameCollection DataElementNameCollection {
            get {
                if ((this.__DataElementNameCollection == null)) {
                    this.__DataElementNameCollection = new DataElementNameCollection();
                }
                return (this.__DataElementNameCollection);
            }
            set {
                this.__DataElementNameCollection = value;
            }
        }
 
        /// <summary>
        /// Lazily creates the collection of DataElementOutput2 items, the last element collection
        /// of this type.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public DataElementOutputCollection DataElementOutputCollection {
            get {
                if ((this.__DataElementOutputCollection == null)) {
                    this.__DataElementOutputCollection = new DataElementOutputCollection();
                }
                return (this.__DataElementOutputCollection);
            }
            set {
                this.__DataElementOutputCollection = value;
            }
        }
    }
}
