/*
 * Maps one chart report item to and from XML through the .NET XmlSerializer. Each
 * double-underscore public field carries the attributes that bind it to an element or attribute in
 * the report definition namespace, and the serializer reads and writes those fields directly. Each
 * matching public property is marked XmlIgnore, so it adds no XML of its own and only wraps its
 * field. For collection fields, the getter creates an empty collection on first read, so callers
 * can fill it without a null check. Attributes and an element that no field claims are kept in the
 * two catch-all fields, so they can be written out again.
 */
namespace jaltaRen.RDL
{
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;


    /// <summary>Embeds a chart graphic in a report.</summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ChartType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ChartType 
    {
        /// <summary>
        /// Written as an unqualified Name attribute on the chart element, not as a child element.
        /// The value stays an ordinary string, and normalizedString is only the schema type
        /// recorded for it. The Name property reads and writes this same field.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Name", DataType = "normalizedString") ]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Name;
        
        /// <summary>
        /// On reading, any attribute on the chart element that no other member claims lands in this
        /// array. On writing, those attributes are emitted again, so unknown attributes survive a
        /// load-and-save round trip.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// XmlElement is applied to a collection member here, so each item becomes its own Type
        /// element directly under the chart, with no wrapping list element. Items are Type2
        /// objects, as Type declares. IsNullable=false makes a null entry be left out instead of
        /// written as a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.Type2), ElementName = "Type", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TypeCollection __TypeCollection;
        
        /// <summary>
        /// Follows the same unwrapped pattern as the Type field: a collection holding two Subtype
        /// objects produces two consecutive Subtype elements. Each is qualified with the report
        /// definition namespace because Form is Qualified.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.Subtype), ElementName = "Subtype", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SubtypeCollection __SubtypeCollection;
        
        /// <summary>
        /// Bound to the element name Style although the item class is StyleType. Renaming the class
        /// leaves the XML unchanged, but changing ElementName would stop existing Style elements
        /// from being read into this field.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.StyleType), ElementName = "Style", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;
        
        /// <summary>
        /// Every Action child met while reading is turned into an ActionType object and added here.
        /// A chart definition without Action children therefore yields no items in this collection.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.ActionType), ElementName = "Action", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ActionTypeCollection __ActionCollection;
        
        /// <summary>
        /// Positions are kept as text: a value such as 2.5in is read and written unchanged, with no
        /// unit parsing or range check in this class. Type=typeof(string) tells the serializer that
        /// each item is a plain string.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(string), ElementName = "Top", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "normalizedString", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TopCollection __TopCollection;
        
        /// <summary>
        /// Paired with Top to place the chart. Like Top it holds strings, so a malformed size
        /// passes through this class untouched.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(string), ElementName = "Left", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "normalizedString", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LeftCollection __LeftCollection;
        
        /// <summary>
        /// Shares the normalizedString text mapping of Top and Left. Each size and position field
        /// has its own collection type, so one instance cannot be assigned to another of these
        /// fields.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(string), ElementName = "Height", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "normalizedString", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HeightCollection __HeightCollection;
        
        /// <summary>
        /// The serializer emits members in the order reflection lists these fields, which in
        /// practice is their declaration order, so Width elements follow Height elements.
        /// Reordering the fields changes the element order of the output.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(string), ElementName = "Width", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "normalizedString", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WidthCollection __WidthCollection;
        
        /// <summary>
        /// Items are uint values mapped to the unsignedInt schema type, so 3 is written as
        /// &lt;ZIndex&gt;3&lt;/ZIndex&gt;. On reading, text outside the uint range, such as -1,
        /// makes deserialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(uint), ElementName = "ZIndex", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "unsignedInt", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ZIndexCollection __ZIndexCollection;
        
        /// <summary>
        /// Visibility elements are read into VisibilityType objects. Like the other complex-typed
        /// fields, their inner content is mapped by that class, not by this one.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.VisibilityType), ElementName = "Visibility", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public VisibilityTypeCollection __VisibilityCollection;
        
        /// <summary>
        /// Unlike the size fields, ToolTip uses the plain string schema type rather than
        /// normalizedString. The C# item type is string either way, so the difference shows only in
        /// the schema description.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(string), ElementName = "ToolTip", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ToolTipCollection __ToolTipCollection;
        
        /// <summary>
        /// Holds Label text items with the same plain string mapping as ToolTip. Each item is
        /// written as its own qualified Label element.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(string), ElementName = "Label", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelCollection __LabelCollection;
        
        /// <summary>
        /// LinkToChild values are kept as plain strings. This class does not check them against any
        /// other item in the report.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(string), ElementName = "LinkToChild", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LinkToChildCollection __LinkToChildCollection;
        
        /// <summary>
        /// Bookmark strings are written one element per item. Two bookmarks in the collection
        /// produce two Bookmark elements in the output.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(string), ElementName = "Bookmark", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public BookmarkCollection __BookmarkCollection;
        
        /// <summary>
        /// Each item is a CustomPropertiesType object serialized as a CustomProperties element. Its
        /// children are handled by that type.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.CustomPropertiesType), ElementName = "CustomProperties", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CustomPropertiesTypeCollection __CustomPropertiesCollection;
        
        /// <summary>
        /// Items are bools mapped to the boolean schema type, so true is written as true. On
        /// reading, true, false, 1 and 0 are accepted, and other text makes deserialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(bool), ElementName = "KeepTogether", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "boolean", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public KeepTogetherCollection __KeepTogetherCollection;
        
        /// <summary>
        /// NoRows text is kept as a plain string item. It uses the string schema type, not
        /// normalizedString.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(string), ElementName = "NoRows", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public NoRowsCollection __NoRowsCollection;
        
        /// <summary>
        /// DataSetName items are plain strings. The chart holds only the name, and nothing in this
        /// class resolves it to a data set.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(string), ElementName = "DataSetName", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataSetNameCollection __DataSetNameCollection;
        
        /// <summary>
        /// Uses the same bool mapping as KeepTogether: a true item is written as
        /// &lt;PageBreakAtStart&gt;true&lt;/PageBreakAtStart&gt;.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(bool), ElementName = "PageBreakAtStart", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "boolean", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PageBreakAtStartCollection __PageBreakAtStartCollection;
        
        /// <summary>
        /// Mirrors PageBreakAtStart for the end break. It has its own collection type and element
        /// name, so the two flags never share items.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(bool), ElementName = "PageBreakAtEnd", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "boolean", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PageBreakAtEndCollection __PageBreakAtEndCollection;
        
        /// <summary>
        /// FiltersType objects are serialized as Filters elements. The filter contents themselves
        /// are described by that class.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.FiltersType), ElementName = "Filters", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FiltersTypeCollection __FiltersCollection;
        
        /// <summary>
        /// Each SeriesGroupingsType item becomes a SeriesGroupings element, emitted before
        /// CategoryGroupings because of the field order.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.SeriesGroupingsType), ElementName = "SeriesGroupings", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SeriesGroupingsTypeCollection __SeriesGroupingsCollection;
        
        /// <summary>
        /// Holds CategoryGroupingsType items, one CategoryGroupings element each, qualified with
        /// the report definition namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.CategoryGroupingsType), ElementName = "CategoryGroupings", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CategoryGroupingsTypeCollection __CategoryGroupingsCollection;
        
        /// <summary>
        /// ChartData elements are read into ChartDataType objects. This class only carries them and
        /// does not inspect them.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.ChartDataType), ElementName = "ChartData", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ChartDataTypeCollection __ChartDataCollection;
        
        /// <summary>
        /// Each LegendType item is written as a Legend element. A null item is skipped because
        /// IsNullable is false.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.LegendType), ElementName = "Legend", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LegendTypeCollection __LegendCollection;
        
        /// <summary>
        /// Maps CategoryAxis elements to CategoryAxisType items. ValueAxis is kept in a separate
        /// field with its own item type.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.CategoryAxisType), ElementName = "CategoryAxis", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CategoryAxisTypeCollection __CategoryAxisCollection;
        
        /// <summary>
        /// Holds ValueAxisType items written as ValueAxis elements, directly after the CategoryAxis
        /// elements.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.ValueAxisType), ElementName = "ValueAxis", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ValueAxisTypeCollection __ValueAxisCollection;
        
        /// <summary>
        /// Title elements map to TitleType objects stored in this collection.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.TitleType), ElementName = "Title", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TitleTypeCollection __TitleCollection;
        
        /// <summary>
        /// Another uint field, like ZIndex. A PointWidth item of 80 is written as
        /// &lt;PointWidth&gt;80&lt;/PointWidth&gt;, and negative text fails on reading.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(uint), ElementName = "PointWidth", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "unsignedInt", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PointWidthCollection __PointWidthCollection;
        
        /// <summary>
        /// Palette elements are read into Palette objects. The item class and the element share the
        /// name Palette.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.Palette), ElementName = "Palette", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PaletteCollection __PaletteCollection;
        
        /// <summary>
        /// Each ThreeDPropertiesType item becomes a ThreeDProperties element under the chart.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.ThreeDPropertiesType), ElementName = "ThreeDProperties", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ThreeDPropertiesTypeCollection __ThreeDPropertiesCollection;
        
        /// <summary>
        /// Holds PlotAreaType items serialized as PlotArea elements.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.PlotAreaType), ElementName = "PlotArea", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PlotAreaTypeCollection __PlotAreaCollection;
        
        /// <summary>
        /// DataElementName items are plain strings, written as DataElementName elements with the
        /// string schema type.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(string), ElementName = "DataElementName", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementNameCollection __DataElementNameCollection;
        
        /// <summary>
        /// Items are of type DataElementOutput23456789 but appear in the XML under the element name
        /// DataElementOutput. ElementName, not the class name, decides the tag.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.DataElementOutput23456789), ElementName = "DataElementOutput", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementOutputCollection __DataElementOutputCollection;
        
        /// <summary>
        /// Holds ChartElementOutput items, one qualified ChartElementOutput element each.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type = typeof(global::jaltaRen.RDL.ChartElementOutput), ElementName = "ChartElementOutput", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ChartElementOutputCollection __ChartElementOutputCollection;
        
        /// <summary>
        /// Catches a child element that no mapped field claims and holds it as a raw XmlElement so
        /// it can be written back. Because this is a single XmlElement rather than an array, it has
        /// room for only one such element.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// A plain pass-through to __Name with no lazy creation, so it returns null until a name is
        /// set or read from XML. XmlIgnore keeps the serializer from writing the name a second
        /// time.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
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
        /// XmlIgnore keeps the serializer from treating this property as a second source of Type
        /// elements. Only the field above is serialized.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public TypeCollection TypeCollection
        {
            get
            {
                // On a chart with no Type items, the first read creates an empty TypeCollection
                // and stores it in the field. Later reads return that same instance, so items
                // added through it are serialized.
                if ((this.__TypeCollection == null))
                {
                    this.__TypeCollection = new TypeCollection();
                }
                return this.__TypeCollection;
            }
            // Null may be assigned here; the next get then replaces it with a fresh empty
            // collection, so this property never returns null.
            set
            {
                this.__TypeCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public SubtypeCollection SubtypeCollection
        {
            get
            {
                // Reading this property has a side effect: a null field becomes a non-null empty
                // collection. Code that reads __SubtypeCollection directly afterwards no longer
                // sees null.
                if ((this.__SubtypeCollection == null))
                {
                    this.__SubtypeCollection = new SubtypeCollection();
                }
                return this.__SubtypeCollection;
            }
            set
            {
                // Stores the caller's reference as is, so the caller and this chart share one
                // collection, and later changes made through either are visible to both.
                this.__SubtypeCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public StyleTypeCollection StyleCollection
        {
            get
            {
                // Creates the StyleTypeCollection only when it is first needed. Charts that never
                // touch styles keep a null field until this getter runs.
                if ((this.__StyleCollection == null))
                {
                    this.__StyleCollection = new StyleTypeCollection();
                }
                return this.__StyleCollection;
            }
            set
            {
                // Replaces the whole Style collection at once. Items held in the previous
                // collection no longer belong to this chart after the assignment.
                this.__StyleCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public ActionTypeCollection ActionCollection
        {
            get
            {
                // Lazy creation guarantees that callers can add items to the returned collection
                // at once without a null check.
                if ((this.__ActionCollection == null))
                {
                    this.__ActionCollection = new ActionTypeCollection();
                }
                return this.__ActionCollection;
            }
            set
            {
                // Assigning null clears the actions; the getter later substitutes an empty
                // collection instead of returning null.
                this.__ActionCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public TopCollection TopCollection
        {
            get
            {
                // The public field __TopCollection is still reachable directly and can be null.
                // Only this property guarantees a non-null result.
                if ((this.__TopCollection == null))
                {
                    this.__TopCollection = new TopCollection();
                }
                return this.__TopCollection;
            }
            set
            {
                // Shares the given collection instead of copying it, like the other setters in
                // this class.
                this.__TopCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public LeftCollection LeftCollection
        {
            get
            {
                // Same lazy pattern as Top: the first read creates and keeps one LeftCollection
                // instance for this chart.
                if ((this.__LeftCollection == null))
                {
                    this.__LeftCollection = new LeftCollection();
                }
                return this.__LeftCollection;
            }
            set
            {
                // Writes straight to the serialized field, so the assigned collection's items are
                // what the serializer emits as Left elements.
                this.__LeftCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public HeightCollection HeightCollection
        {
            get
            {
                // Returns the existing HeightCollection when one was read from XML, and creates an
                // empty one only when the field is still null.
                if ((this.__HeightCollection == null))
                {
                    this.__HeightCollection = new HeightCollection();
                }
                return this.__HeightCollection;
            }
            set
            {
                // Null is accepted and is later turned into an empty collection by the getter.
                this.__HeightCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public WidthCollection WidthCollection
        {
            get
            {
                // Once created here, the WidthCollection stays in the field for the object's
                // lifetime unless a setter replaces it.
                if ((this.__WidthCollection == null))
                {
                    this.__WidthCollection = new WidthCollection();
                }
                return this.__WidthCollection;
            }
            set
            {
                // Replaces the serialized Width items with those of the given collection.
                this.__WidthCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public ZIndexCollection ZIndexCollection
        {
            get
            {
                // Gives callers an empty uint collection on demand. ZIndex values are added to it
                // without this class checking them.
                if ((this.__ZIndexCollection == null))
                {
                    this.__ZIndexCollection = new ZIndexCollection();
                }
                return this.__ZIndexCollection;
            }
            set
            {
                // Stores the reference unchanged, so a ZIndexCollection shared between two charts
                // is updated in both.
                this.__ZIndexCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public VisibilityTypeCollection VisibilityCollection
        {
            get
            {
                // Creates the VisibilityTypeCollection lazily so visibility rules can be added
                // without first assigning one.
                if ((this.__VisibilityCollection == null))
                {
                    this.__VisibilityCollection = new VisibilityTypeCollection();
                }
                return this.__VisibilityCollection;
            }
            set
            {
                // Plain assignment to __VisibilityCollection, which is the member the serializer
                // actually reads.
                this.__VisibilityCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public ToolTipCollection ToolTipCollection
        {
            get
            {
                // The first read of a chart without tooltips creates an empty collection, and an
                // empty collection writes no ToolTip elements.
                if ((this.__ToolTipCollection == null))
                {
                    this.__ToolTipCollection = new ToolTipCollection();
                }
                return this.__ToolTipCollection;
            }
            set
            {
                // Directly replaces the tooltip strings held by the serialized field.
                this.__ToolTipCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public LabelCollection LabelCollection
        {
            get
            {
                // Lazy initialization, so LabelCollection is usable right after the chart object
                // is constructed.
                if ((this.__LabelCollection == null))
                {
                    this.__LabelCollection = new LabelCollection();
                }
                return this.__LabelCollection;
            }
            set
            {
                // Assigning a collection here makes its strings the Label elements written on the
                // next serialization.
                this.__LabelCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public LinkToChildCollection LinkToChildCollection
        {
            get
            {
                // Returns the one stored LinkToChildCollection, creating it on the first read when
                // none exists.
                if ((this.__LinkToChildCollection == null))
                {
                    this.__LinkToChildCollection = new LinkToChildCollection();
                }
                return this.__LinkToChildCollection;
            }
            set
            {
                // Null is allowed and becomes an empty collection on the next get.
                this.__LinkToChildCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public BookmarkCollection BookmarkCollection
        {
            get
            {
                // Lazily supplies an empty BookmarkCollection so bookmarks can be added without a
                // null check.
                if ((this.__BookmarkCollection == null))
                {
                    this.__BookmarkCollection = new BookmarkCollection();
                }
                return this.__BookmarkCollection;
            }
            set
            {
                // Shares the caller's BookmarkCollection rather than copying it.
                this.__BookmarkCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public CustomPropertiesTypeCollection CustomPropertiesCollection
        {
            get
            {
                // Creates the CustomPropertiesTypeCollection only on demand. The instance returned
                // is the same one the serializer writes.
                if ((this.__CustomPropertiesCollection == null))
                {
                    this.__CustomPropertiesCollection = new CustomPropertiesTypeCollection();
                }
                return this.__CustomPropertiesCollection;
            }
            set
            {
                // Replaces the custom property items, which are written as CustomProperties
                // elements.
                this.__CustomPropertiesCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public KeepTogetherCollection KeepTogetherCollection
        {
            get
            {
                // Lazy creation: reading the property on an unloaded chart yields an empty
                // collection of bools, never null.
                if ((this.__KeepTogetherCollection == null))
                {
                    this.__KeepTogetherCollection = new KeepTogetherCollection();
                }
                return this.__KeepTogetherCollection;
            }
            set
            {
                // Stores the given KeepTogetherCollection. Its bool items are written as true or
                // false text.
                this.__KeepTogetherCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public NoRowsCollection NoRowsCollection
        {
            get
            {
                // Returns the stored NoRowsCollection, creating an empty one when the field is
                // null.
                if ((this.__NoRowsCollection == null))
                {
                    this.__NoRowsCollection = new NoRowsCollection();
                }
                return this.__NoRowsCollection;
            }
            set
            {
                // Direct assignment; the setter does no validation or copying.
                this.__NoRowsCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public DataSetNameCollection DataSetNameCollection
        {
            get
            {
                // Lazily creates the collection of data set name strings on first access.
                if ((this.__DataSetNameCollection == null))
                {
                    this.__DataSetNameCollection = new DataSetNameCollection();
                }
                return this.__DataSetNameCollection;
            }
            set
            {
                // Replaces the DataSetName strings the serializer will emit.
                this.__DataSetNameCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public PageBreakAtStartCollection PageBreakAtStartCollection
        {
            get
            {
                // First access creates an empty PageBreakAtStartCollection and keeps it in the
                // field.
                if ((this.__PageBreakAtStartCollection == null))
                {
                    this.__PageBreakAtStartCollection = new PageBreakAtStartCollection();
                }
                return this.__PageBreakAtStartCollection;
            }
            set
            {
                // Null is accepted here and is replaced by an empty collection on the next read.
                this.__PageBreakAtStartCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public PageBreakAtEndCollection PageBreakAtEndCollection
        {
            get
            {
                // Same lazy pattern as PageBreakAtStart, on a separate field, so the two break
                // flags never share an instance by default.
                if ((this.__PageBreakAtEndCollection == null))
                {
                    this.__PageBreakAtEndCollection = new PageBreakAtEndCollection();
                }
                return this.__PageBreakAtEndCollection;
            }
            set
            {
                // Stores the reference as given; assigning the same instance to two charts makes
                // them share PageBreakAtEnd items.
                this.__PageBreakAtEndCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public FiltersTypeCollection FiltersCollection
        {
            get
            {
                // Returns a non-null FiltersTypeCollection, creating it the first time the field
                // is found null.
                if ((this.__FiltersCollection == null))
                {
                    this.__FiltersCollection = new FiltersTypeCollection();
                }
                return this.__FiltersCollection;
            }
            set
            {
                // Writes directly to __FiltersCollection, the member bound to Filters elements.
                this.__FiltersCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public SeriesGroupingsTypeCollection SeriesGroupingsCollection
        {
            get
            {
                // Lazily creates the SeriesGroupingsTypeCollection so series groupings can be
                // added at once.
                if ((this.__SeriesGroupingsCollection == null))
                {
                    this.__SeriesGroupingsCollection = new SeriesGroupingsTypeCollection();
                }
                return this.__SeriesGroupingsCollection;
            }
            set
            {
                // Replaces the series groupings. The previous collection is no longer referenced
                // by this chart.
                this.__SeriesGroupingsCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public CategoryGroupingsTypeCollection CategoryGroupingsCollection
        {
            get
            {
                // Returns the stored category groupings, creating an empty collection only when
                // none was read or assigned.
                if ((this.__CategoryGroupingsCollection == null))
                {
                    this.__CategoryGroupingsCollection = new CategoryGroupingsTypeCollection();
                }
                return this.__CategoryGroupingsCollection;
            }
            set
            {
                // Direct assignment with no null check; the getter handles a null value later.
                this.__CategoryGroupingsCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public ChartDataTypeCollection ChartDataCollection
        {
            get
            {
                // The first read creates an empty ChartDataTypeCollection and keeps it for later
                // reads.
                if ((this.__ChartDataCollection == null))
                {
                    this.__ChartDataCollection = new ChartDataTypeCollection();
                }
                return this.__ChartDataCollection;
            }
            set
            {
                // Shares the given ChartDataTypeCollection with the caller.
                this.__ChartDataCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public LegendTypeCollection LegendCollection
        {
            get
            {
                // Lazily supplies an empty LegendTypeCollection when the chart has no Legend yet.
                if ((this.__LegendCollection == null))
                {
                    this.__LegendCollection = new LegendTypeCollection();
                }
                return this.__LegendCollection;
            }
            set
            {
                // Replaces the legend items that the serializer writes as Legend elements.
                this.__LegendCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public CategoryAxisTypeCollection CategoryAxisCollection
        {
            get
            {
                // Creates the CategoryAxisTypeCollection on demand and returns the same instance
                // on later reads.
                if ((this.__CategoryAxisCollection == null))
                {
                    this.__CategoryAxisCollection = new CategoryAxisTypeCollection();
                }
                return this.__CategoryAxisCollection;
            }
            set
            {
                // Null is allowed; the getter turns it into an empty collection.
                this.__CategoryAxisCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public ValueAxisTypeCollection ValueAxisCollection
        {
            get
            {
                // Lazily creates the ValueAxisTypeCollection, independent of the category axis
                // collection.
                if ((this.__ValueAxisCollection == null))
                {
                    this.__ValueAxisCollection = new ValueAxisTypeCollection();
                }
                return this.__ValueAxisCollection;
            }
            set
            {
                // Assigns the serialized ValueAxis field directly.
                this.__ValueAxisCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public TitleTypeCollection TitleCollection
        {
            get
            {
                // Returns the stored TitleTypeCollection, creating an empty one on first access.
                if ((this.__TitleCollection == null))
                {
                    this.__TitleCollection = new TitleTypeCollection();
                }
                return this.__TitleCollection;
            }
            set
            {
                // Replaces the titles written as Title elements.
                this.__TitleCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public PointWidthCollection PointWidthCollection
        {
            get
            {
                // Lazy creation gives an empty uint collection for PointWidth values. No range
                // check is applied here.
                if ((this.__PointWidthCollection == null))
                {
                    this.__PointWidthCollection = new PointWidthCollection();
                }
                return this.__PointWidthCollection;
            }
            set
            {
                // Stores the given PointWidthCollection reference unchanged.
                this.__PointWidthCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public PaletteCollection PaletteCollection
        {
            get
            {
                // Creates the PaletteCollection the first time it is read while the field is null.
                if ((this.__PaletteCollection == null))
                {
                    this.__PaletteCollection = new PaletteCollection();
                }
                return this.__PaletteCollection;
            }
            set
            {
                // Replaces the Palette items with the given collection.
                this.__PaletteCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public ThreeDPropertiesTypeCollection ThreeDPropertiesCollection
        {
            get
            {
                // Lazily creates the ThreeDPropertiesTypeCollection on the first read.
                if ((this.__ThreeDPropertiesCollection == null))
                {
                    this.__ThreeDPropertiesCollection = new ThreeDPropertiesTypeCollection();
                }
                return this.__ThreeDPropertiesCollection;
            }
            set
            {
                // Writes straight to the field the serializer maps to ThreeDProperties elements.
                this.__ThreeDPropertiesCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public PlotAreaTypeCollection PlotAreaCollection
        {
            get
            {
                // Returns the PlotArea items, creating an empty collection only when the field is
                // null.
                if ((this.__PlotAreaCollection == null))
                {
                    this.__PlotAreaCollection = new PlotAreaTypeCollection();
                }
                return this.__PlotAreaCollection;
            }
            set
            {
                // Plain assignment; no copy is made.
                this.__PlotAreaCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public DataElementNameCollection DataElementNameCollection
        {
            get
            {
                // Lazily supplies an empty collection for DataElementName strings.
                if ((this.__DataElementNameCollection == null))
                {
                    this.__DataElementNameCollection = new DataElementNameCollection();
                }
                return this.__DataElementNameCollection;
            }
            set
            {
                // Replaces the DataElementName items emitted on serialization.
                this.__DataElementNameCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public DataElementOutputCollection DataElementOutputCollection
        {
            get
            {
                // Creates the DataElementOutputCollection on demand. Its items are
                // DataElementOutput23456789 values, as the field's attribute declares.
                if ((this.__DataElementOutputCollection == null))
                {
                    this.__DataElementOutputCollection = new DataElementOutputCollection();
                }
                return this.__DataElementOutputCollection;
            }
            set
            {
                // Null is accepted and becomes an empty collection on the next get.
                this.__DataElementOutputCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public ChartElementOutputCollection ChartElementOutputCollection
        {
            get
            {
                // As with every other collection property here, the first read on a null field
                // creates and stores an empty collection, so this getter never returns null.
                if ((this.__ChartElementOutputCollection == null))
                {
                    this.__ChartElementOutputCollection = new ChartElementOutputCollection();
                }
                return this.__ChartElementOutputCollection;
            }
            set
            {
                // Assigns the last serialized collection field. Its items are written as
                // ChartElementOutput elements, after those of all the fields declared above it.
                this.__ChartElementOutputCollection = value;
            }
        }
    }
}
