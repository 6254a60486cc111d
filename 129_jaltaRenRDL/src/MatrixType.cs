/*
 * Maps a matrix report item to and from XML through XmlSerializer. The double-underscore fields
 * are what travels on the wire, and each property marked XmlIgnore gives code a second way to
 * reach one of them. Every child element is held in a collection field, so a value is read or
 * written as a flat run of same-named sibling elements, one per item, with no wrapper element.
 * Attributes that no member maps, and an unmapped child element, go to AnyAttr and Any instead.
 * Reading a collection property when its field is null creates an empty collection and stores it
 * in the field. Field and property then refer to the same instance, so a change made through
 * either shows up in the next serialization.
 */
namespace jaltaRen.RDL
{
    using System.Xml.Serialization;

    /// <summary>
    /// Serializable allows runtime serialization of the public fields. XmlType gives the schema
    /// type name and namespace. The namespace string is split over two lines and joined by constant
    /// concatenation, so an edit must keep both pieces together and must match the namespace used
    /// on every element below. EditorBrowsable Advanced hides the type from default IntelliSense
    /// lists.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "MatrixType", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
        "n")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class MatrixType
    {
        /// <summary>
        /// Written as the Name attribute of the matrix element and declared as xs:normalizedString.
        /// A null value leaves the attribute out of the output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Name", DataType = "normalizedString")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Name;

        /// <summary>
        /// Collects every attribute on the matrix element that no other member claims and writes
        /// those attributes back out, so extra attributes survive a read followed by a write.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// XmlSerializer writes fields in declaration order, so moving this field changes where the
        /// Style elements appear in the output. Each StyleType item becomes its own Style element.
        /// Qualified form puts that element in the schema namespace. Because IsNullable is false,
        /// no xsi:nil placeholder is written for a null item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(StyleType), ElementName = "Style", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;

        /// <summary>
        /// Every ActionType item becomes a separate Action element. Unlike the string-based fields
        /// further down, no DataType is set, because the item type maps itself.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(ActionType), ElementName = "Action", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ActionTypeCollection __ActionCollection;

        /// <summary>
        /// With Type string and DataType normalizedString, each string item in the collection is
        /// one Top element. A matrix read from XML with two Top elements ends up with a two-item
        /// collection; the second value does not overwrite the first.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "Top", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "normalizedString", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TopCollection __TopCollection;

        /// <summary>
        /// Same mapping as Top, for Left elements. Because the items are strings, a value such as
        /// 2.5in stays as text and no unit parsing happens here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "Left", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "normalizedString", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LeftCollection __LeftCollection;

        /// <summary>
        /// Height items follow the same string form. An empty collection writes no Height element
        /// at all, and a null field gives the same output.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "Height", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "normalizedString", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HeightCollection __HeightCollection;

        /// <summary>
        /// Width items are mapped like Height, so the four position and size fields share one shape
        /// and one namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "Width", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "normalizedString", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WidthCollection __WidthCollection;

        /// <summary>
        /// Items are uint with DataType unsignedInt, so the text 3 reads back as 3u. A negative or
        /// non-numeric value makes deserialization fail with an exception and is not clamped.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(uint), ElementName = "ZIndex", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "unsignedInt", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ZIndexCollection __ZIndexCollection;

        /// <summary>
        /// Each VisibilityType item becomes a Visibility element whose inner content is mapped by
        /// that type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(VisibilityType), ElementName = "Visibility", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public VisibilityTypeCollection __VisibilityCollection;

        /// <summary>
        /// Uses plain xs:string rather than normalizedString. Each string item becomes one ToolTip
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "ToolTip", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ToolTipCollection __ToolTipCollection;

        /// <summary>
        /// Label strings are mapped like ToolTip, one element per item in the collection.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "Label", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelCollection __LabelCollection;

        /// <summary>
        /// One LinkToChild element is written per string item, in the order the items are stored in
        /// the collection.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "LinkToChild", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LinkToChildCollection __LinkToChildCollection;

        /// <summary>
        /// Bookmark strings use the same xs:string element mapping as Label and ToolTip.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "Bookmark", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public BookmarkCollection __BookmarkCollection;

        /// <summary>
        /// RepeatWith values are kept as raw strings. Any meaning is left to the code that reads
        /// them.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "RepeatWith", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RepeatWithCollection __RepeatWithCollection;

        /// <summary>
        /// Each CustomPropertiesType item becomes a CustomProperties element whose inner content is
        /// mapped by that item type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(CustomPropertiesType), ElementName = "CustomProperties", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CustomPropertiesTypeCollection __CustomPropertiesCollection;

        /// <summary>
        /// Bool items are written as true or false. When reading, the serializer also accepts 1 and
        /// 0, so the text 1 becomes true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(bool), ElementName = "KeepTogether", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "boolean", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public KeepTogetherCollection __KeepTogetherCollection;

        /// <summary>
        /// NoRows text is held as xs:string items, one element per item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "NoRows", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NoRowsCollection __NoRowsCollection;

        /// <summary>
        /// DataSetName is held as strings. Nothing in this class checks the name against anything
        /// else.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "DataSetName", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataSetNameCollection __DataSetNameCollection;

        /// <summary>
        /// A bool item per PageBreakAtStart element, with the same true or false text form as
        /// KeepTogether.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(bool), ElementName = "PageBreakAtStart", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "boolean", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PageBreakAtStartCollection __PageBreakAtStartCollection;

        /// <summary>
        /// Mirrors PageBreakAtStart for the PageBreakAtEnd element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(bool), ElementName = "PageBreakAtEnd", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "boolean", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PageBreakAtEndCollection __PageBreakAtEndCollection;

        /// <summary>
        /// Each FiltersType item becomes one Filters element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(FiltersType), ElementName = "Filters", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FiltersTypeCollection __FiltersCollection;

        /// <summary>
        /// Each CornerType item becomes one Corner element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(CornerType), ElementName = "Corner", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CornerTypeCollection __CornerCollection;

        /// <summary>
        /// ColumnGroupingsType items are written as ColumnGroupings elements. Their content is
        /// mapped by the item type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(ColumnGroupingsType), ElementName = "ColumnGroupings", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ColumnGroupingsTypeCollection __ColumnGroupingsCollection;

        /// <summary>
        /// RowGroupingsType items are written as RowGroupings elements, mapped the same way as the
        /// column groupings above.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(RowGroupingsType), ElementName = "RowGroupings", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RowGroupingsTypeCollection __RowGroupingsCollection;

        /// <summary>
        /// Each MatrixRowsType item becomes a MatrixRows element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(MatrixRowsType), ElementName = "MatrixRows", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MatrixRowsTypeCollection __MatrixRowsCollection;

        /// <summary>
        /// Each MatrixColumnsType item becomes a MatrixColumns element. Declaring it after
        /// MatrixRows puts these elements after the rows in the output.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(MatrixColumnsType), ElementName = "MatrixColumns", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MatrixColumnsTypeCollection __MatrixColumnsCollection;

        /// <summary>
        /// Items are of the LayoutDirection type, and no DataType is set, so that type's own XML
        /// mapping decides the element text.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(LayoutDirection), ElementName = "LayoutDirection", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LayoutDirectionCollection __LayoutDirectionCollection;

        /// <summary>
        /// An unsignedInt count per element. The text 2 becomes 2u, and text outside the uint range
        /// makes deserialization fail.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(uint), ElementName = "GroupsBeforeRowHeaders", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "unsignedInt", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GroupsBeforeRowHeadersCollection __GroupsBeforeRowHeadersCollection;

        /// <summary>
        /// DataElementName strings are mapped as xs:string, one element per item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "DataElementName", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementNameCollection __DataElementNameCollection;

        /// <summary>
        /// Items of type DataElementOutput are written as DataElementOutput elements, using that
        /// type's own XML mapping.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(DataElementOutput), ElementName = "DataElementOutput", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementOutputCollection __DataElementOutputCollection;

        /// <summary>
        /// CellDataElementName strings are mapped like DataElementName, one element per item.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "CellDataElementName", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CellDataElementNameCollection __CellDataElementNameCollection;

        /// <summary>
        /// Each CellDataElementOutput item is written as a CellDataElementOutput element, using
        /// that type's mapping.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(CellDataElementOutput), ElementName = "CellDataElementOutput", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CellDataElementOutputCollection __CellDataElementOutputCollection;

        /// <summary>
        /// Receives a child element that no field above maps. The field is a single XmlElement
        /// rather than an array, so it can hold at most one such element.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;

        /// <summary>
        /// A plain pass-through to __Name. Unlike the collection properties, it creates no default,
        /// so it can return null. XmlIgnore stops the value from being written a second time beside
        /// the attribute.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Name
        {
            get
            {
                return this.__Name;
            }
            set
            {
                this.__Name = value;
            }
        }

        /// <summary>
        /// Gives code a non-null view of the Style items, while XmlIgnore keeps the serializer
        /// working only on the field.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public StyleTypeCollection StyleCollection
        {
            get
            {
                // The field is null on a new instance, or after null was assigned. In that case a
                // new empty collection is created here, so callers can call Add without first
                // checking for null.
                if ((this.__StyleCollection == null))
                {
                    this.__StyleCollection = new StyleTypeCollection();
                }
                // Returns the stored instance, so repeated reads see the same collection, and
                // items added through it are serialized from the field.
                return this.__StyleCollection;
            }
            // Stores the given reference as it is. Null is accepted, and the next get replaces it
            // with a new empty collection.
            set
            {
                this.__StyleCollection = value;
            }
        }

        /// <summary>
        /// Follows the same lazy pattern as StyleCollection, for the Action items.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ActionTypeCollection ActionCollection
        {
            get
            {
                if ((this.__ActionCollection == null))
                {
                    this.__ActionCollection = new ActionTypeCollection();
                }
                return this.__ActionCollection;
            }
            set
            {
                this.__ActionCollection = value;
            }
        }

        /// <summary>
        /// Reading TopCollection only to check Count leaves an empty collection in the field. An
        /// empty collection writes no Top elements, so the XML is the same as with null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TopCollection TopCollection
        {
            get
            {
                if ((this.__TopCollection == null))
                {
                    this.__TopCollection = new TopCollection();
                }
                return this.__TopCollection;
            }
            set
            {
                this.__TopCollection = value;
            }
        }

        /// <summary>
        /// Lazily created like TopCollection. A collection assigned here is kept by reference and
        /// not copied.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LeftCollection LeftCollection
        {
            get
            {
                if ((this.__LeftCollection == null))
                {
                    this.__LeftCollection = new LeftCollection();
                }
                return this.__LeftCollection;
            }
            set
            {
                this.__LeftCollection = value;
            }
        }

        /// <summary>
        /// Reading this property on a freshly deserialized matrix that had no Height element
        /// returns a new empty collection, not null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public HeightCollection HeightCollection
        {
            get
            {
                if ((this.__HeightCollection == null))
                {
                    this.__HeightCollection = new HeightCollection();
                }
                return this.__HeightCollection;
            }
            set
            {
                this.__HeightCollection = value;
            }
        }

        /// <summary>
        /// Follows the same create-on-read rule as the other size properties.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public WidthCollection WidthCollection
        {
            get
            {
                if ((this.__WidthCollection == null))
                {
                    this.__WidthCollection = new WidthCollection();
                }
                return this.__WidthCollection;
            }
            set
            {
                this.__WidthCollection = value;
            }
        }

        /// <summary>
        /// Creates an empty collection on first read. Items added later must be uint, to match the
        /// ZIndex field mapping.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ZIndexCollection ZIndexCollection
        {
            get
            {
                if ((this.__ZIndexCollection == null))
                {
                    this.__ZIndexCollection = new ZIndexCollection();
                }
                return this.__ZIndexCollection;
            }
            set
            {
                this.__ZIndexCollection = value;
            }
        }

        /// <summary>
        /// Lazy access to the Visibility items. Assigning null clears the field until the next get.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VisibilityTypeCollection VisibilityCollection
        {
            get
            {
                if ((this.__VisibilityCollection == null))
                {
                    this.__VisibilityCollection = new VisibilityTypeCollection();
                }
                return this.__VisibilityCollection;
            }
            set
            {
                this.__VisibilityCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the ToolTip strings.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ToolTipCollection ToolTipCollection
        {
            get
            {
                if ((this.__ToolTipCollection == null))
                {
                    this.__ToolTipCollection = new ToolTipCollection();
                }
                return this.__ToolTipCollection;
            }
            set
            {
                this.__ToolTipCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the Label strings, sharing its instance with __LabelCollection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LabelCollection LabelCollection
        {
            get
            {
                if ((this.__LabelCollection == null))
                {
                    this.__LabelCollection = new LabelCollection();
                }
                return this.__LabelCollection;
            }
            set
            {
                this.__LabelCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the LinkToChild strings.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LinkToChildCollection LinkToChildCollection
        {
            get
            {
                if ((this.__LinkToChildCollection == null))
                {
                    this.__LinkToChildCollection = new LinkToChildCollection();
                }
                return this.__LinkToChildCollection;
            }
            set
            {
                this.__LinkToChildCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the Bookmark strings.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BookmarkCollection BookmarkCollection
        {
            get
            {
                if ((this.__BookmarkCollection == null))
                {
                    this.__BookmarkCollection = new BookmarkCollection();
                }
                return this.__BookmarkCollection;
            }
            set
            {
                this.__BookmarkCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the RepeatWith strings.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public RepeatWithCollection RepeatWithCollection
        {
            get
            {
                if ((this.__RepeatWithCollection == null))
                {
                    this.__RepeatWithCollection = new RepeatWithCollection();
                }
                return this.__RepeatWithCollection;
            }
            set
            {
                this.__RepeatWithCollection = value;
            }
        }

        /// <summary>
        /// Returns the CustomProperties items, creating an empty collection when the field is null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CustomPropertiesTypeCollection CustomPropertiesCollection
        {
            get
            {
                if ((this.__CustomPropertiesCollection == null))
                {
                    this.__CustomPropertiesCollection = new CustomPropertiesTypeCollection();
                }
                return this.__CustomPropertiesCollection;
            }
            set
            {
                this.__CustomPropertiesCollection = value;
            }
        }

        /// <summary>
        /// Returns the KeepTogether bool items. An empty collection means no KeepTogether element
        /// is written.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public KeepTogetherCollection KeepTogetherCollection
        {
            get
            {
                if ((this.__KeepTogetherCollection == null))
                {
                    this.__KeepTogetherCollection = new KeepTogetherCollection();
                }
                return this.__KeepTogetherCollection;
            }
            set
            {
                this.__KeepTogetherCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the NoRows strings.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public NoRowsCollection NoRowsCollection
        {
            get
            {
                if ((this.__NoRowsCollection == null))
                {
                    this.__NoRowsCollection = new NoRowsCollection();
                }
                return this.__NoRowsCollection;
            }
            set
            {
                this.__NoRowsCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the DataSetName strings.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataSetNameCollection DataSetNameCollection
        {
            get
            {
                if ((this.__DataSetNameCollection == null))
                {
                    this.__DataSetNameCollection = new DataSetNameCollection();
                }
                return this.__DataSetNameCollection;
            }
            set
            {
                this.__DataSetNameCollection = value;
            }
        }

        /// <summary>
        /// Returns the PageBreakAtStart items, created empty on first use.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PageBreakAtStartCollection PageBreakAtStartCollection
        {
            get
            {
                if ((this.__PageBreakAtStartCollection == null))
                {
                    this.__PageBreakAtStartCollection = new PageBreakAtStartCollection();
                }
                return this.__PageBreakAtStartCollection;
            }
            set
            {
                this.__PageBreakAtStartCollection = value;
            }
        }

        /// <summary>
        /// Returns the PageBreakAtEnd items, created empty on first use.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PageBreakAtEndCollection PageBreakAtEndCollection
        {
            get
            {
                if ((this.__PageBreakAtEndCollection == null))
                {
                    this.__PageBreakAtEndCollection = new PageBreakAtEndCollection();
                }
                return this.__PageBreakAtEndCollection;
            }
            set
            {
                this.__PageBreakAtEndCollection = value;
            }
        }

        /// <summary>
        /// Returns the Filters items. Like the others, the getter never returns null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public FiltersTypeCollection FiltersCollection
        {
            get
            {
                if ((this.__FiltersCollection == null))
                {
                    this.__FiltersCollection = new FiltersTypeCollection();
                }
                return this.__FiltersCollection;
            }
            set
            {
                this.__FiltersCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the Corner items.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CornerTypeCollection CornerCollection
        {
            get
            {
                if ((this.__CornerCollection == null))
                {
                    this.__CornerCollection = new CornerTypeCollection();
                }
                return this.__CornerCollection;
            }
            set
            {
                this.__CornerCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the ColumnGroupings items.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ColumnGroupingsTypeCollection ColumnGroupingsCollection
        {
            get
            {
                if ((this.__ColumnGroupingsCollection == null))
                {
                    this.__ColumnGroupingsCollection = new ColumnGroupingsTypeCollection();
                }
                return this.__ColumnGroupingsCollection;
            }
            set
            {
                this.__ColumnGroupingsCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the RowGroupings items.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public RowGroupingsTypeCollection RowGroupingsCollection
        {
            get
            {
                if ((this.__RowGroupingsCollection == null))
                {
                    this.__RowGroupingsCollection = new RowGroupingsTypeCollection();
                }
                return this.__RowGroupingsCollection;
            }
            set
            {
                this.__RowGroupingsCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the MatrixRows items.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MatrixRowsTypeCollection MatrixRowsCollection
        {
            get
            {
                if ((this.__MatrixRowsCollection == null))
                {
                    this.__MatrixRowsCollection = new MatrixRowsTypeCollection();
                }
                return this.__MatrixRowsCollection;
            }
            set
            {
                this.__MatrixRowsCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the MatrixColumns items.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MatrixColumnsTypeCollection MatrixColumnsCollection
        {
            get
            {
                if ((this.__MatrixColumnsCollection == null))
                {
                    this.__MatrixColumnsCollection = new MatrixColumnsTypeCollection();
                }
                return this.__MatrixColumnsCollection;
            }
            set
            {
                this.__MatrixColumnsCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the LayoutDirection items.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LayoutDirectionCollection LayoutDirectionCollection
        {
            get
            {
                if ((this.__LayoutDirectionCollection == null))
                {
                    this.__LayoutDirectionCollection = new LayoutDirectionCollection();
                }
                return this.__LayoutDirectionCollection;
            }
            set
            {
                this.__LayoutDirectionCollection = value;
            }
        }

        /// <summary>
        /// Returns the uint counts, creating an empty collection when the field is null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public GroupsBeforeRowHeadersCollection GroupsBeforeRowHeadersCollection
        {
            get
            {
                if ((this.__GroupsBeforeRowHeadersCollection == null))
                {
                    this.__GroupsBeforeRowHeadersCollection = new GroupsBeforeRowHeadersCollection();
                }
                return this.__GroupsBeforeRowHeadersCollection;
            }
            set
            {
                this.__GroupsBeforeRowHeadersCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the DataElementName strings.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataElementNameCollection DataElementNameCollection
        {
            get
            {
                if ((this.__DataElementNameCollection == null))
                {
                    this.__DataElementNameCollection = new DataElementNameCollection();
                }
                return this.__DataElementNameCollection;
            }
            set
            {
                this.__DataElementNameCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the DataElementOutput items.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataElementOutputCollection DataElementOutputCollection
        {
            get
            {
                if ((this.__DataElementOutputCollection == null))
                {
                    this.__DataElementOutputCollection = new DataElementOutputCollection();
                }
                return this.__DataElementOutputCollection;
            }
            set
            {
                this.__DataElementOutputCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the CellDataElementName strings.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CellDataElementNameCollection CellDataElementNameCollection
        {
            get
            {
                if ((this.__CellDataElementNameCollection == null))
                {
                    this.__CellDataElementNameCollection = new CellDataElementNameCollection();
                }
                return this.__CellDataElementNameCollection;
            }
            set
            {
                this.__CellDataElementNameCollection = value;
            }
        }

        /// <summary>
        /// Create-on-read access to the CellDataElementOutput items.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CellDataElementOutputCollection CellDataElementOutputCollection
        {
            get
            {
                if ((this.__CellDataElementOutputCollection == null))
                {
                    this.__CellDataElementOutputCollection = new CellDataElementOutputCollection();
                }
                return this.__CellDataElementOutputCollection;
            }
            set
            {
                this.__CellDataElementOutputCollection = value;
            }
        }
    }
}
