/*
 * Maps a report-definition table element, a column-groupings element and a value-axis element to
 * and from XML through XmlSerializer attributes, in the report definition namespace named in each
 * XmlType attribute. Each child element is held in a public field with a double-underscore name
 * that the serializer reads and fills directly. A matching XmlIgnore property gives code a view of
 * the same field that creates an empty collection on first read, so callers can add items without
 * a null check while each element stays mapped once, through the field. Unknown attributes land in
 * AnyAttr, and on TableType and ValueAxisType an unmatched child element can be kept in Any.
 * ColumnGroupingsType also offers list-style members (enumeration, Add, indexer, Count, Clear,
 * Remove), and all of them forward to its one lazily created collection.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TableType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class TableType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Style", typeof(StyleType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Action", typeof(ActionType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ActionTypeCollection __ActionCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Top", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TopCollection __TopCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Left", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LeftCollection __LeftCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Height", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HeightCollection __HeightCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Width", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WidthCollection __WidthCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ZIndex", typeof(uint), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="unsignedInt", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ZIndexCollection __ZIndexCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Visibility", typeof(VisibilityType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public VisibilityTypeCollection __VisibilityCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ToolTip", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ToolTipCollection __ToolTipCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Label", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelCollection __LabelCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("LinkToChild", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LinkToChildCollection __LinkToChildCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Bookmark", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public BookmarkCollection __BookmarkCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RepeatWith", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RepeatWithCollection __RepeatWithCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CustomProperties", typeof(CustomPropertiesType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CustomPropertiesTypeCollection __CustomPropertiesCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("KeepTogether", typeof(bool), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public KeepTogetherCollection __KeepTogetherCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NoRows", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NoRowsCollection __NoRowsCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DataSetName", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataSetNameCollection __DataSetNameCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PageBreakAtStart", typeof(bool), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PageBreakAtStartCollection __PageBreakAtStartCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PageBreakAtEnd", typeof(bool), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PageBreakAtEndCollection __PageBreakAtEndCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Filters", typeof(FiltersType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FiltersTypeCollection __FiltersCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TableColumns", typeof(TableColumnsType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TableColumnsTypeCollection __TableColumnsCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Header", typeof(HeaderType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HeaderTypeCollection __HeaderCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("TableGroups", typeof(TableGroupsType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TableGroupsTypeCollection __TableGroupsCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Details", typeof(DetailsType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DetailsTypeCollection __DetailsCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Footer", typeof(FooterType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FooterTypeCollection __FooterCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("FillPage", typeof(bool), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FillPageCollection __FillPageCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DataElementName", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementNameCollection __DataElementNameCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DataElementOutput", typeof(DataElementOutput2345678910), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementOutputCollection __DataElementOutputCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DetailDataElementName", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DetailDataElementNameCollection __DetailDataElementNameCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DetailDataCollectionName", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DetailDataCollectionNameCollection __DetailDataCollectionNameCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DetailDataElementOutput", typeof(DetailDataElementOutput), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DetailDataElementOutputCollection __DetailDataElementOutputCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("Name", DataType="normalizedString")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Name;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Name {
            // Unlike the collection properties below, this getter returns the raw attribute field
            // with no default, so a table read from XML without a Name attribute gives null here
            // rather than an empty string.
            get {
                return this.__Name;
            }
            // Writes straight through to __Name, which the serializer emits as the Name attribute
            // typed as xs:normalizedString; assigning null leaves the attribute out of the written
            // XML.
            set {
                this.__Name = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public StyleTypeCollection StyleCollection {
            // The serializer never uses this getter because of XmlIgnore; it works on
            // __StyleCollection directly and fills it with one StyleType per Style child element
            // it reads.
            get {
                // This null test lets a freshly constructed TableType, or one whose XML had no
                // Style elements, hand back a usable collection instead of null.
                if ((this.__StyleCollection == null)) {
                    // The new collection is stored in the field before it is returned, so later
                    // reads return this same instance and any items added through it are seen by
                    // the serializer.
                    this.__StyleCollection = new StyleTypeCollection();
                }
                return this.__StyleCollection;
            }
            // The setter does no null check; assigning null empties the field, and the next read
            // of StyleCollection puts a new empty collection in its place instead of returning
            // null.
            set {
                this.__StyleCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ActionTypeCollection ActionCollection {
            // Same lazy pattern for Action elements, each mapped to an ActionType; reading this
            // property on a table that had no Action element creates an empty collection as a side
            // effect, so the field is no longer null afterwards.
            get {
                if ((this.__ActionCollection == null)) {
                    this.__ActionCollection = new ActionTypeCollection();
                }
                return this.__ActionCollection;
            }
            // The setter stores the reference it is given, so assigning another table's
            // ActionCollection makes both tables share one collection object, and later changes
            // through either show up in both.
            set {
                this.__ActionCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TopCollection TopCollection {
            // Top, Left, Height and Width hold strings rather than numbers, typed as
            // xs:normalizedString in the mapping, so any unit text in them is kept as written and
            // no parsing happens in this class.
            get {
                if ((this.__TopCollection == null)) {
                    this.__TopCollection = new TopCollection();
                }
                return this.__TopCollection;
            }
            // Replacing the whole Top collection discards the old reference held by the field;
            // code that still holds the old collection no longer affects what this table
            // serializes.
            set {
                this.__TopCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LeftCollection LeftCollection {
            // Each Left child element becomes one string item; nothing in this class limits how
            // many items are kept, so several Left elements would all be kept in read order.
            get {
                if ((this.__LeftCollection == null)) {
                    this.__LeftCollection = new LeftCollection();
                }
                return this.__LeftCollection;
            }
            set {
                this.__LeftCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public HeightCollection HeightCollection {
            // Height follows the same string rule as Top and Left; a value such as a measurement
            // with its unit passes through unchanged on a round trip.
            get {
                if ((this.__HeightCollection == null)) {
                    this.__HeightCollection = new HeightCollection();
                }
                return this.__HeightCollection;
            }
            set {
                this.__HeightCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public WidthCollection WidthCollection {
            // Width is lazily created like the others; reading WidthCollection.Count on a new
            // table creates an empty collection and reports zero instead of throwing on null.
            get {
                if ((this.__WidthCollection == null)) {
                    this.__WidthCollection = new WidthCollection();
                }
                return this.__WidthCollection;
            }
            set {
                this.__WidthCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ZIndexCollection ZIndexCollection {
            // ZIndex items are uint values typed as xs:unsignedInt, so XML holding a negative or
            // non-numeric ZIndex fails during deserialization, before this getter is ever reached.
            get {
                if ((this.__ZIndexCollection == null)) {
                    this.__ZIndexCollection = new ZIndexCollection();
                }
                return this.__ZIndexCollection;
            }
            set {
                this.__ZIndexCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VisibilityTypeCollection VisibilityCollection {
            // Visibility elements map to VisibilityType objects rather than strings, so their
            // inner structure is handled by that type's own mapping.
            get {
                if ((this.__VisibilityCollection == null)) {
                    this.__VisibilityCollection = new VisibilityTypeCollection();
                }
                return this.__VisibilityCollection;
            }
            set {
                this.__VisibilityCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ToolTipCollection ToolTipCollection {
            // ToolTip, Label, LinkToChild, Bookmark and RepeatWith are plain xs:string items;
            // unlike the normalizedString position fields, they carry no whitespace-normalized
            // type in the mapping.
            get {
                if ((this.__ToolTipCollection == null)) {
                    this.__ToolTipCollection = new ToolTipCollection();
                }
                return this.__ToolTipCollection;
            }
            set {
                this.__ToolTipCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LabelCollection LabelCollection {
            // Label items are kept as strings in document order; an element with empty content
            // gives an empty string item, not null.
            get {
                if ((this.__LabelCollection == null)) {
                    this.__LabelCollection = new LabelCollection();
                }
                return this.__LabelCollection;
            }
            set {
                this.__LabelCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LinkToChildCollection LinkToChildCollection {
            // LinkToChild is handled only as text here; nothing in this class checks that it names
            // another item.
            get {
                if ((this.__LinkToChildCollection == null)) {
                    this.__LinkToChildCollection = new LinkToChildCollection();
                }
                return this.__LinkToChildCollection;
            }
            set {
                this.__LinkToChildCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BookmarkCollection BookmarkCollection {
            // Bookmark strings get no check for uniqueness or format in this class; duplicates are
            // kept as separate items.
            get {
                if ((this.__BookmarkCollection == null)) {
                    this.__BookmarkCollection = new BookmarkCollection();
                }
                return this.__BookmarkCollection;
            }
            set {
                this.__BookmarkCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public RepeatWithCollection RepeatWithCollection {
            // RepeatWith is held as a bare string; whatever it names is not resolved or validated
            // in this class.
            get {
                if ((this.__RepeatWithCollection == null)) {
                    this.__RepeatWithCollection = new RepeatWithCollection();
                }
                return this.__RepeatWithCollection;
            }
            set {
                this.__RepeatWithCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CustomPropertiesTypeCollection CustomPropertiesCollection {
            // CustomProperties elements map to CustomPropertiesType objects, each handled by that
            // type's own serialization mapping.
            get {
                if ((this.__CustomPropertiesCollection == null)) {
                    this.__CustomPropertiesCollection = new CustomPropertiesTypeCollection();
                }
                return this.__CustomPropertiesCollection;
            }
            set {
                this.__CustomPropertiesCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public KeepTogetherCollection KeepTogetherCollection {
            // KeepTogether items are bool values typed as xs:boolean; the serializer writes them
            // as "true" or "false" and on reading also accepts "1" and "0".
            get {
                if ((this.__KeepTogetherCollection == null)) {
                    this.__KeepTogetherCollection = new KeepTogetherCollection();
                }
                return this.__KeepTogetherCollection;
            }
            set {
                this.__KeepTogetherCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public NoRowsCollection NoRowsCollection {
            // NoRows text is stored as a string item; an absent NoRows element leaves the field
            // null until this getter replaces it with an empty collection.
            get {
                if ((this.__NoRowsCollection == null)) {
                    this.__NoRowsCollection = new NoRowsCollection();
                }
                return this.__NoRowsCollection;
            }
            set {
                this.__NoRowsCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataSetNameCollection DataSetNameCollection {
            // DataSetName is only a string here; this class does not look up or check that the
            // named data set exists.
            get {
                if ((this.__DataSetNameCollection == null)) {
                    this.__DataSetNameCollection = new DataSetNameCollection();
                }
                return this.__DataSetNameCollection;
            }
            set {
                this.__DataSetNameCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PageBreakAtStartCollection PageBreakAtStartCollection {
            // PageBreakAtStart uses the same xs:boolean mapping as KeepTogether, so text other
            // than true, false, 1 or 0 fails during deserialization.
            get {
                if ((this.__PageBreakAtStartCollection == null)) {
                    this.__PageBreakAtStartCollection = new PageBreakAtStartCollection();
                }
                return this.__PageBreakAtStartCollection;
            }
            set {
                this.__PageBreakAtStartCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PageBreakAtEndCollection PageBreakAtEndCollection {
            // PageBreakAtEnd is independent of PageBreakAtStart; nothing here stops both from
            // being set, or from holding several values each.
            get {
                if ((this.__PageBreakAtEndCollection == null)) {
                    this.__PageBreakAtEndCollection = new PageBreakAtEndCollection();
                }
                return this.__PageBreakAtEndCollection;
            }
            set {
                this.__PageBreakAtEndCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public FiltersTypeCollection FiltersCollection {
            // Filters elements map to FiltersType objects; the collection holds the Filters
            // wrapper elements, not individual filter entries.
            get {
                if ((this.__FiltersCollection == null)) {
                    this.__FiltersCollection = new FiltersTypeCollection();
                }
                return this.__FiltersCollection;
            }
            set {
                this.__FiltersCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TableColumnsTypeCollection TableColumnsCollection {
            // TableColumns elements map to TableColumnsType; like the other structural parts
            // below, this class does not check column count against rows.
            get {
                if ((this.__TableColumnsCollection == null)) {
                    this.__TableColumnsCollection = new TableColumnsTypeCollection();
                }
                return this.__TableColumnsCollection;
            }
            set {
                this.__TableColumnsCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public HeaderTypeCollection HeaderCollection {
            // Header, TableGroups, Details and Footer are separate collections with no link
            // between them, so nothing here enforces that a table has any of them.
            get {
                if ((this.__HeaderCollection == null)) {
                    this.__HeaderCollection = new HeaderTypeCollection();
                }
                return this.__HeaderCollection;
            }
            set {
                this.__HeaderCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TableGroupsTypeCollection TableGroupsCollection {
            // TableGroups elements map to TableGroupsType wrapper objects, which themselves hold
            // the group entries.
            get {
                if ((this.__TableGroupsCollection == null)) {
                    this.__TableGroupsCollection = new TableGroupsTypeCollection();
                }
                return this.__TableGroupsCollection;
            }
            set {
                this.__TableGroupsCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DetailsTypeCollection DetailsCollection {
            // Details elements map to DetailsType; reading this on a table parsed without Details
            // gives an empty collection rather than null.
            get {
                if ((this.__DetailsCollection == null)) {
                    this.__DetailsCollection = new DetailsTypeCollection();
                }
                return this.__DetailsCollection;
            }
            set {
                this.__DetailsCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public FooterTypeCollection FooterCollection {
            // Footer elements map to FooterType; replacing the collection through the setter takes
            // effect on the next serialization of this table.
            get {
                if ((this.__FooterCollection == null)) {
                    this.__FooterCollection = new FooterTypeCollection();
                }
                return this.__FooterCollection;
            }
            set {
                this.__FooterCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public FillPageCollection FillPageCollection {
            // FillPage is another xs:boolean item collection, read and written the same way as
            // KeepTogether.
            get {
                if ((this.__FillPageCollection == null)) {
                    this.__FillPageCollection = new FillPageCollection();
                }
                return this.__FillPageCollection;
            }
            set {
                this.__FillPageCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataElementNameCollection DataElementNameCollection {
            // DataElementName is a plain string item; no character rules for element names are
            // applied in this class.
            get {
                if ((this.__DataElementNameCollection == null)) {
                    this.__DataElementNameCollection = new DataElementNameCollection();
                }
                return this.__DataElementNameCollection;
            }
            set {
                this.__DataElementNameCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataElementOutputCollection DataElementOutputCollection {
            // DataElementOutput items are of type DataElementOutput2345678910, so their allowed
            // text values come from that type's mapping rather than from this class.
            get {
                if ((this.__DataElementOutputCollection == null)) {
                    this.__DataElementOutputCollection = new DataElementOutputCollection();
                }
                return this.__DataElementOutputCollection;
            }
            set {
                this.__DataElementOutputCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DetailDataElementNameCollection DetailDataElementNameCollection {
            // DetailDataElementName and DetailDataCollectionName are independent plain string
            // collections; neither is checked against the other or against DataElementName.
            get {
                if ((this.__DetailDataElementNameCollection == null)) {
                    this.__DetailDataElementNameCollection = new DetailDataElementNameCollection();
                }
                return this.__DetailDataElementNameCollection;
            }
            set {
                this.__DetailDataElementNameCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DetailDataCollectionNameCollection DetailDataCollectionNameCollection {
            // Like every collection property in this class, this one creates its empty collection
            // on first read, so code can call Add on the result straight away.
            get {
                if ((this.__DetailDataCollectionNameCollection == null)) {
                    this.__DetailDataCollectionNameCollection = new DetailDataCollectionNameCollection();
                }
                return this.__DetailDataCollectionNameCollection;
            }
            set {
                this.__DetailDataCollectionNameCollection = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DetailDataElementOutputCollection DetailDataElementOutputCollection {
            // DetailDataElementOutput items are of the DetailDataElementOutput type, a different
            // type from the one used for DataElementOutput above.
            get {
                if ((this.__DetailDataElementOutputCollection == null)) {
                    this.__DetailDataElementOutputCollection = new DetailDataElementOutputCollection();
                }
                return this.__DetailDataElementOutputCollection;
            }
            set {
                this.__DetailDataElementOutputCollection = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ColumnGroupingsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ColumnGroupingsType  {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ColumnGrouping", typeof(ColumnGroupingType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ColumnGroupingTypeCollection __ColumnGroupingCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// DispId -4 is the COM DISPID_NEWENUM identifier, which marks this method as the
        /// enumerator for COM clients; C# foreach also binds to a public GetEnumerator by pattern,
        /// so a ColumnGroupingsType can be looped over directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            // Goes through the lazy property, so enumerating a new instance creates the empty
            // inner collection and yields nothing instead of throwing.
            return this.ColumnGroupingCollection.GetEnumerator();
        }
        
        /// <remarks/>
        public ColumnGroupingType Add(ColumnGroupingType obj) {
            // Appends through the inner collection and returns whatever its Add returns; no null
            // or duplicate check is made at this level.
            return this.ColumnGroupingCollection.Add(obj);
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ColumnGroupingType this[int index] {
            // Read-only indexer; there is no setter on this type, and any out-of-range index is
            // handled by the inner collection's own indexer.
            get {
                return this.ColumnGroupingCollection[index];
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count {
            // On an instance with no ColumnGrouping elements this creates the empty collection and
            // reports its count instead of failing on a null field.
            get {
                return this.ColumnGroupingCollection.Count;
            }
        }
        
        /// <remarks/>
        public void Clear() {
            // Clearing through the property empties the existing collection object in place, so
            // any other reference to that same collection sees it emptied too.
            this.ColumnGroupingCollection.Clear();
        }
        
        /// <remarks/>
        public ColumnGroupingType Remove(int index) {
            // The item is fetched first so it can be returned after removal; the removal itself is
            // done by object rather than by position.
            ColumnGroupingType tempcollitem = this.ColumnGroupingCollection[index];
            this.ColumnGroupingCollection.Remove(tempcollitem);
            // Returns the object that was at the given index before removal, so a caller can move
            // it elsewhere, for example into another ColumnGroupingsType.
            return tempcollitem;
        }
        
        /// <remarks/>
        public void Remove(object obj) {
            // The argument is passed through typed as object, so the inner collection's Remove
            // decides what happens when the object is absent or of another type.
            this.ColumnGroupingCollection.Remove(obj);
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ColumnGroupingTypeCollection ColumnGroupingCollection {
            // Every list-style member above reaches the field only through this getter, which is
            // what keeps them all working on an instance whose field is still null.
            get {
                if ((this.__ColumnGroupingCollection == null)) {
                    this.__ColumnGroupingCollection = new ColumnGroupingTypeCollection();
                }
                return this.__ColumnGroupingCollection;
            }
            // Assigning null is allowed; the next Count, Add or enumeration then starts from a
            // fresh empty collection.
            set {
                this.__ColumnGroupingCollection = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ValueAxisType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ValueAxisType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Axis", typeof(AxisType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AxisTypeCollection __AxisCollection;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public AxisTypeCollection AxisCollection {
            // Axis elements map to AxisType items; unlike ColumnGroupingsType, this type offers
            // the list only through this property, so code calls Add and similar members on the
            // collection it returns.
            get {
                if ((this.__AxisCollection == null)) {
                    this.__AxisCollection = new AxisTypeCollection();
                }
                return this.__AxisCollection;
            }
            // Assigning null clears the axes; the next read of AxisCollection gives an empty
            // collection, and the Any and AnyAttr fields are left untouched.
            set {
                this.__AxisCollection = value;
            }
        }
    }
}
