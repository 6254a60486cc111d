namespace jaltaRen.RDL
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    
    /// <summary>
    /// EditorBrowsable Advanced hides the type from default IntelliSense listings, and Serializable
    /// permits runtime binary serialization. XmlType binds the class to the ListType schema type;
    /// its namespace string is split across two literals that join into one URI.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ListType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinit" +
        "ion")]
    public class ListType
    {
        
        /// <summary>
        /// Maps the Name XML attribute, declared as xsd:normalizedString in any schema generated
        /// from this class. When the field is null, no Name attribute is written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", DataType="normalizedString")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Name;

        /// <summary>
        /// Gathers every attribute on the List element that has no mapped member, so unknown
        /// attributes are kept through a load and save.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each Style child becomes one StyleType item, in document order. A null field writes no
        /// Style elements.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(StyleType), ElementName="Style", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;

        /// <summary>
        /// Action children map the same way, one ActionType item per element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(ActionType), ElementName="Action", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ActionTypeCollection __ActionCollection;

        /// <summary>
        /// Each Top element's text is read as one string item and kept as written, not parsed into
        /// a number. For example, a List with one &lt;Top&gt;1in&lt;/Top&gt; child loads with this
        /// collection holding the single item "1in".
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(string), ElementName="Top", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TopCollection __TopCollection;

        /// <summary>
        /// Left uses the same string mapping as Top, with the normalizedString schema type.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(string), ElementName="Left", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LeftCollection __LeftCollection;

        /// <summary>
        /// Height follows the same text-only mapping as Top and Left.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(string), ElementName="Height", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HeightCollection __HeightCollection;

        /// <summary>
        /// Width completes the four layout values, which are all kept as normalizedString text.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(string), ElementName="Width", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WidthCollection __WidthCollection;

        /// <summary>
        /// ZIndex text is parsed as uint through the unsignedInt schema type. Text that is
        /// negative, fractional or above 4294967295 makes deserialization fail instead of being
        /// stored. For example, &lt;ZIndex&gt;3&lt;/ZIndex&gt; loads as one item holding 3.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(uint), ElementName="ZIndex", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="unsignedInt", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ZIndexCollection __ZIndexCollection;

        /// <summary>
        /// Visibility children map to VisibilityType items, one per element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(VisibilityType), ElementName="Visibility", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public VisibilityTypeCollection __VisibilityCollection;

        /// <summary>
        /// ToolTip is declared as plain xsd:string rather than normalizedString, so its schema type
        /// allows line breaks and tabs in the text.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(string), ElementName="ToolTip", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ToolTipCollection __ToolTipCollection;

        /// <summary>
        /// Label text is stored as a plain string item per Label element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(string), ElementName="Label", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelCollection __LabelCollection;

        /// <summary>
        /// LinkToChild text is kept as a string, one item per element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(string), ElementName="LinkToChild", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LinkToChildCollection __LinkToChildCollection;

        /// <summary>
        /// Bookmark text is kept as a string, one item per element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(string), ElementName="Bookmark", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public BookmarkCollection __BookmarkCollection;

        /// <summary>
        /// RepeatWith text is kept as a string, one item per element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(string), ElementName="RepeatWith", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RepeatWithCollection __RepeatWithCollection;

        /// <summary>
        /// CustomProperties children become CustomPropertiesType items, each with its own nested
        /// content.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(CustomPropertiesType), ElementName="CustomProperties", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CustomPropertiesTypeCollection __CustomPropertiesCollection;

        /// <summary>
        /// KeepTogether text is parsed as xsd:boolean, which accepts true, false, 1 and 0; other
        /// text makes deserialization fail. On save, the serializer writes true or false.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(bool), ElementName="KeepTogether", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public KeepTogetherCollection __KeepTogetherCollection;

        /// <summary>
        /// NoRows text is kept as a plain string, one item per element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(string), ElementName="NoRows", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NoRowsCollection __NoRowsCollection;

        /// <summary>
        /// DataSetName text is kept as a plain string, one item per element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(string), ElementName="DataSetName", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataSetNameCollection __DataSetNameCollection;

        /// <summary>
        /// PageBreakAtStart uses the same boolean parsing as KeepTogether.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(bool), ElementName="PageBreakAtStart", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PageBreakAtStartCollection __PageBreakAtStartCollection;

        /// <summary>
        /// PageBreakAtEnd is parsed as a boolean in the same way.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(bool), ElementName="PageBreakAtEnd", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PageBreakAtEndCollection __PageBreakAtEndCollection;

        /// <summary>
        /// Filters children map to FiltersType items.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(FiltersType), ElementName="Filters", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FiltersTypeCollection __FiltersCollection;

        /// <summary>
        /// Grouping children map to GroupingType items, the same element type that Details uses.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(GroupingType), ElementName="Grouping", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GroupingTypeCollection __GroupingCollection;

        /// <summary>
        /// Sorting children map to SortingType items.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(SortingType), ElementName="Sorting", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SortingTypeCollection __SortingCollection;

        /// <summary>
        /// ReportItems children map to ReportItemsType items, which carry the nested report items
        /// of the list.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(ReportItemsType), ElementName="ReportItems", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReportItemsTypeCollection __ReportItemsCollection;

        /// <summary>
        /// FillPage is read as a boolean, with the same accepted text as the other flag elements.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(bool), ElementName="FillPage", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FillPageCollection __FillPageCollection;

        /// <summary>
        /// DataInstanceName text is kept as a plain string.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(string), ElementName="DataInstanceName", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataInstanceNameCollection __DataInstanceNameCollection;

        /// <summary>
        /// Each DataInstanceElementOutput element is read as a value of the
        /// DataInstanceElementOutput type.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(DataInstanceElementOutput), ElementName="DataInstanceElementOutput", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataInstanceElementOutputCollection __DataInstanceElementOutputCollection;

        /// <summary>
        /// DataElementName text is kept as a plain string.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(string), ElementName="DataElementName", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementNameCollection __DataElementNameCollection;

        /// <summary>
        /// The XML element name is DataElementOutput, but its values are read as
        /// DataElementOutput2345678. The element name and the member type name therefore differ
        /// here.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(DataElementOutput2345678), ElementName="DataElementOutput", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementOutputCollection __DataElementOutputCollection;

        /// <summary>
        /// Holds one child element that no member maps, so such an element is not lost on load.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElement()]
        public System.Xml.XmlElement Any;

        /// <summary>
        /// Unlike the collection properties, Name does no lazy creation. It stays null until set,
        /// and while it is null no Name attribute is written.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public StyleTypeCollection StyleCollection
        {
            // Creates an empty Style collection on first read, so code can add styles without a
            // null check.
            get
            {
                if ((this.__StyleCollection == null))
                {
                    this.__StyleCollection = new StyleTypeCollection();
                }
                return this.__StyleCollection;
            }
            // Assigning a collection replaces what the serializer will write for Style. Items in
            // the previous instance are no longer referenced by this object.
            set
            {
                this.__StyleCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ActionTypeCollection ActionCollection
        {
            // Action gets the same on-demand creation as Style.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TopCollection TopCollection
        {
            // Returns the Top items, building an empty collection when none was loaded.
            get
            {
                if ((this.__TopCollection == null))
                {
                    this.__TopCollection = new TopCollection();
                }
                return this.__TopCollection;
            }
            // Setting null here is allowed; the next read replaces it with an empty collection.
            set
            {
                this.__TopCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LeftCollection LeftCollection
        {
            // Left is created on demand like Top, so reading it never returns null.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public HeightCollection HeightCollection
        {
            // Height uses the same lazy creation; an empty collection still writes no Height
            // element.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public WidthCollection WidthCollection
        {
            // Width uses the same lazy creation as the other layout values.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ZIndexCollection ZIndexCollection
        {
            // Reading ZIndex on a list loaded without a ZIndex element yields an empty collection,
            // not null.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VisibilityTypeCollection VisibilityCollection
        {
            // Visibility is created on demand, matching the Visibility property in Details.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ToolTipCollection ToolTipCollection
        {
            // ToolTip is created on demand. Reading it does not add any element to the output.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LabelCollection LabelCollection
        {
            // Label follows the same pattern, so an unread Label collection stays null in the
            // field.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LinkToChildCollection LinkToChildCollection
        {
            // LinkToChild is created on first read.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BookmarkCollection BookmarkCollection
        {
            // Bookmark is created on first read.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public RepeatWithCollection RepeatWithCollection
        {
            // RepeatWith is created on first read.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CustomPropertiesTypeCollection CustomPropertiesCollection
        {
            // CustomProperties is created on first read, so properties can be added to a list that
            // had none.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public KeepTogetherCollection KeepTogetherCollection
        {
            // KeepTogether is created on first read; an empty collection writes no KeepTogether
            // element.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public NoRowsCollection NoRowsCollection
        {
            // NoRows is created on first read.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataSetNameCollection DataSetNameCollection
        {
            // DataSetName is created on first read; an empty collection means no DataSetName
            // element is saved.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PageBreakAtStartCollection PageBreakAtStartCollection
        {
            // PageBreakAtStart is created on demand.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PageBreakAtEndCollection PageBreakAtEndCollection
        {
            // PageBreakAtEnd is created on demand.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public FiltersTypeCollection FiltersCollection
        {
            // Filters is created on demand.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public GroupingTypeCollection GroupingCollection
        {
            // Grouping is created on demand, so grouping can be attached to a list loaded without
            // one.
            get
            {
                if ((this.__GroupingCollection == null))
                {
                    this.__GroupingCollection = new GroupingTypeCollection();
                }
                return this.__GroupingCollection;
            }
            set
            {
                this.__GroupingCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SortingTypeCollection SortingCollection
        {
            // Sorting is created on demand.
            get
            {
                if ((this.__SortingCollection == null))
                {
                    this.__SortingCollection = new SortingTypeCollection();
                }
                return this.__SortingCollection;
            }
            set
            {
                this.__SortingCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ReportItemsTypeCollection ReportItemsCollection
        {
            // ReportItems is created on demand, so nested items can be added to an empty list.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public FillPageCollection FillPageCollection
        {
            // FillPage is created on demand.
            get
            {
                if ((this.__FillPageCollection == null))
                {
                    this.__FillPageCollection = new FillPageCollection();
                }
                return this.__FillPageCollection;
            }
            set
            {
                this.__FillPageCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataInstanceNameCollection DataInstanceNameCollection
        {
            // DataInstanceName is created on demand.
            get
            {
                if ((this.__DataInstanceNameCollection == null))
                {
                    this.__DataInstanceNameCollection = new DataInstanceNameCollection();
                }
                return this.__DataInstanceNameCollection;
            }
            set
            {
                this.__DataInstanceNameCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataInstanceElementOutputCollection DataInstanceElementOutputCollection
        {
            // DataInstanceElementOutput is created on demand.
            get
            {
                if ((this.__DataInstanceElementOutputCollection == null))
                {
                    this.__DataInstanceElementOutputCollection = new DataInstanceElementOutputCollection();
                }
                return this.__DataInstanceElementOutputCollection;
            }
            set
            {
                this.__DataInstanceElementOutputCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataElementNameCollection DataElementNameCollection
        {
            // DataElementName is created on demand.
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

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataElementOutputCollection DataElementOutputCollection
        {
            // DataElementOutput is created on demand, like every other collection property in this
            // class.
            get
            {
                if ((this.__DataElementOutputCollection == null))
                {
                    this.__DataElementOutputCollection = new DataElementOutputCollection();
                }
                return this.__DataElementOutputCollection;
            }
            // Replacing the collection changes which DataElementOutput elements are written, since
            // the serializer reads only the field.
            set
            {
                this.__DataElementOutputCollection = value;
            }
        }
    }
}
