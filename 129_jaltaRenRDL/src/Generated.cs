/*
 * Maps elements of the report definition XML schema onto plain classes that XmlSerializer reads
 * and writes: a page header or footer, a query, a toggle image, a table column list, an image
 * report item and a chart series. Each child element is stored in a public double-underscore
 * collection field that carries the XmlElement mapping. The same data is exposed through an
 * XmlIgnore property that creates an empty collection the first time it is read, so the serializer
 * sees each value once and callers never receive null. Attributes and child elements that no
 * mapping names are kept in AnyAttr and Any. TableColumnsType also acts as a small list by
 * forwarding its list calls to its one column collection.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Text;using System.Threading.Tasks;using System.Xml;using System.Xml.Serialization;
namespace jaltaRen.RDL {
    
    
    /// <summary>
    /// Page header or footer section: height, first-page and last-page print flags, contained
    /// report items and style. Every child maps to a collection field, so an element may repeat and
    /// the serializer adds one item per occurrence; for example, two Height elements read back as a
    /// HeightCollection holding two strings.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="PageHeaderFooterType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    public class PageHeaderFooterType {
        
        /// <summary>
        /// Receives every attribute on the element, because this class maps no member as a named
        /// attribute; whatever is stored here is written back out when the object is serialized.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Serialized form of Height. The element name, qualified namespace and normalizedString
        /// type come from this attribute and not from the property below, which is XmlIgnore. A
        /// null field writes no Height element, and IsNullable=false means a null item is not
        /// written as an xsi:nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Height", typeof(string), ElementName="Height", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="normalizedString")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HeightCollection __HeightCollection;
        
        /// <summary>
        /// Each PrintOnFirstPage element is read as an xsd boolean and added as a bool item; text
        /// other than true, false, 1 or 0 makes deserialization fail instead of defaulting to
        /// false.
        /// </summary>
        [System.Xml.Serialization.XmlElement("PrintOnFirstPage", typeof(bool), ElementName="PrintOnFirstPage", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="boolean")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PrintOnFirstPageCollection __PrintOnFirstPageCollection;
        
        /// <summary>
        /// Same boolean mapping as the first-page flag, kept in its own collection; a null field
        /// and an empty collection both produce no PrintOnLastPage element.
        /// </summary>
        [System.Xml.Serialization.XmlElement("PrintOnLastPage", typeof(bool), ElementName="PrintOnLastPage", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="boolean")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PrintOnLastPageCollection __PrintOnLastPageCollection;
        
        /// <summary>
        /// Each ReportItems element is deserialized into a whole ReportItemsType object, so nested
        /// items are built by the serializer from that type's own mappings.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ReportItems", typeof(ReportItemsType), ElementName="ReportItems", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReportItemsTypeCollection __ReportItemsCollection;
        
        /// <summary>
        /// Style elements become StyleType items; ImageType maps its Style element to the same item
        /// type and collection type.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Style", typeof(StyleType), ElementName="Style", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;
        
        /// <summary>
        /// Catches a child element that matches none of the mappings above; being a single
        /// XmlElement rather than an array, it has room for only one such element.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// XmlIgnore keeps this accessor out of serialization so Height is not emitted twice.
        /// Reading it when the field is null builds and stores an empty collection, so callers can
        /// add items without a null check.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public HeightCollection HeightCollection {
            get {
                // The new collection is stored back into the field, so later reads and the
                // serializer use the same instance and items added through the property are
                // written out.
                if ((this.__HeightCollection == null)) {
                    this.__HeightCollection = new HeightCollection();
                }
                return this.__HeightCollection;
            }
            set {
                // The reference is stored as given: the caller's collection becomes the one
                // serialized, and assigning null makes the next read build a fresh empty one.
                this.__HeightCollection = value;
            }
        }
        
        /// <summary>
        /// Lazy accessor for the first-page flags; a header read from XML with no PrintOnFirstPage
        /// element returns an empty collection here, not null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PrintOnFirstPageCollection PrintOnFirstPageCollection {
            get {
                if ((this.__PrintOnFirstPageCollection == null)) {
                    this.__PrintOnFirstPageCollection = new PrintOnFirstPageCollection();
                }
                return this.__PrintOnFirstPageCollection;
            }
            set {
                this.__PrintOnFirstPageCollection = value;
            }
        }
        
        /// <summary>
        /// Lazy accessor for the last-page flags; reading it on an object only creates an empty
        /// collection, which adds nothing to the written XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PrintOnLastPageCollection PrintOnLastPageCollection {
            get {
                if ((this.__PrintOnLastPageCollection == null)) {
                    this.__PrintOnLastPageCollection = new PrintOnLastPageCollection();
                }
                return this.__PrintOnLastPageCollection;
            }
            set {
                this.__PrintOnLastPageCollection = value;
            }
        }
        
        /// <summary>
        /// Report items of the section, created on demand; the returned object is the stored field,
        /// so adding a ReportItemsType here adds a ReportItems element to the output.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ReportItemsTypeCollection ReportItemsCollection {
            get {
                if ((this.__ReportItemsCollection == null)) {
                    this.__ReportItemsCollection = new ReportItemsTypeCollection();
                }
                return this.__ReportItemsCollection;
            }
            set {
                this.__ReportItemsCollection = value;
            }
        }
        
        /// <summary>
        /// Style accessor under the same create-on-read rule; assigning a different collection
        /// replaces all Style elements at once.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public StyleTypeCollection StyleCollection {
            get {
                if ((this.__StyleCollection == null)) {
                    this.__StyleCollection = new StyleTypeCollection();
                }
                return this.__StyleCollection;
            }
            set {
                this.__StyleCollection = value;
            }
        }
    }
    
    /// <summary>
    /// Query settings: data source name, command type, command text, query parameters and timeout,
    /// each held as a collection of repeatable child elements, with catch-alls for unmapped
    /// attributes and elements.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="QueryType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    public class QueryType {
        
        /// <summary>
        /// Holds every attribute of the element, since QueryType maps none as a named attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Text of each DataSourceName element is kept as a plain string item; no lookup or check
        /// against other parts of the definition happens in this class.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DataSourceName", typeof(string), ElementName="DataSourceName", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataSourceNameCollection __DataSourceNameCollection;
        
        /// <summary>
        /// Each CommandType element is read as an item of the type named in typeof; no DataType is
        /// given, so that type's own XML mapping decides which element text is accepted.
        /// </summary>
        [System.Xml.Serialization.XmlElement("CommandType", typeof(CommandType), ElementName="CommandType", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CommandTypeCollection __CommandTypeCollection;
        
        /// <summary>
        /// Command text is mapped as xsd string and stored as read; this class neither parses nor
        /// runs it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("CommandText", typeof(string), ElementName="CommandText", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CommandTextCollection __CommandTextCollection;
        
        /// <summary>
        /// Each QueryParameters element becomes a QueryParametersType object, whose own mappings
        /// read the parameters inside it.
        /// </summary>
        [System.Xml.Serialization.XmlElement("QueryParameters", typeof(QueryParametersType), ElementName="QueryParameters", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public QueryParametersTypeCollection __QueryParametersCollection;
        
        /// <summary>
        /// Timeout is read as xsd unsignedInt into uint, so a negative number, a fraction or a
        /// value above 4294967295 makes deserialization fail rather than being clamped.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Timeout", typeof(uint), ElementName="Timeout", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="unsignedInt")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TimeoutCollection __TimeoutCollection;
        
        /// <summary>
        /// Room for one child element of the query that none of the mappings above match.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Reading creates the data source name collection on first use; the serializer writes only
        /// through the field, never through this property.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataSourceNameCollection DataSourceNameCollection {
            get {
                if ((this.__DataSourceNameCollection == null)) {
                    this.__DataSourceNameCollection = new DataSourceNameCollection();
                }
                return this.__DataSourceNameCollection;
            }
            set {
                this.__DataSourceNameCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern for command types; an empty collection and a null field both write no
        /// CommandType element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CommandTypeCollection CommandTypeCollection {
            get {
                if ((this.__CommandTypeCollection == null)) {
                    this.__CommandTypeCollection = new CommandTypeCollection();
                }
                return this.__CommandTypeCollection;
            }
            set {
                this.__CommandTypeCollection = value;
            }
        }
        
        /// <summary>
        /// Accessor for the command text items; the instance returned is the one that will be
        /// serialized.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CommandTextCollection CommandTextCollection {
            get {
                if ((this.__CommandTextCollection == null)) {
                    this.__CommandTextCollection = new CommandTextCollection();
                }
                return this.__CommandTextCollection;
            }
            set {
                this.__CommandTextCollection = value;
            }
        }
        
        /// <summary>
        /// Query parameter groups, created on first read so items can be added directly.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public QueryParametersTypeCollection QueryParametersCollection {
            get {
                if ((this.__QueryParametersCollection == null)) {
                    this.__QueryParametersCollection = new QueryParametersTypeCollection();
                }
                return this.__QueryParametersCollection;
            }
            set {
                this.__QueryParametersCollection = value;
            }
        }
        
        /// <summary>
        /// Accessor for the timeout values; items added here must be uint, matching the typeof in
        /// the field's mapping, or writing fails.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TimeoutCollection TimeoutCollection {
            get {
                if ((this.__TimeoutCollection == null)) {
                    this.__TimeoutCollection = new TimeoutCollection();
                }
                return this.__TimeoutCollection;
            }
            set {
                this.__TimeoutCollection = value;
            }
        }
    }
    
    /// <summary>
    /// Toggle image settings with one kind of child element, InitialState, plus catch-alls for
    /// unmapped attributes and elements.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ToggleImageType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    public class ToggleImageType {
        
        /// <summary>
        /// Every attribute of the element lands here, as no named attribute is mapped.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// InitialState is kept as a string rather than parsed into a bool, so any element text is
        /// accepted and written back as read.
        /// </summary>
        [System.Xml.Serialization.XmlElement("InitialState", typeof(string), ElementName="InitialState", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public InitialStateCollection __InitialStateCollection;
        
        /// <summary>
        /// Holds one child element that InitialState does not match.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Creates the InitialState collection on first read and returns the stored instance
        /// afterwards.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public InitialStateCollection InitialStateCollection {
            get {
                if ((this.__InitialStateCollection == null)) {
                    this.__InitialStateCollection = new InitialStateCollection();
                }
                return this.__InitialStateCollection;
            }
            set {
                this.__InitialStateCollection = value;
            }
        }
    }
    
    /// <summary>
    /// Column list of a table. Besides the usual field and lazy property, it offers list members
    /// (enumerator, Add, indexer, Count, Clear and two Remove overloads) that all go through the
    /// TableColumnCollection property, so each call first makes sure the collection exists and none
    /// sees null.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TableColumnsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    public class TableColumnsType {
        
        /// <summary>
        /// Receives all attributes of the element, since no named attribute is mapped.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// The columns as serialized: each TableColumn element becomes one TableColumnType item.
        /// The list members below operate on this same field through its property.
        /// </summary>
        [System.Xml.Serialization.XmlElement("TableColumn", typeof(TableColumnType), ElementName="TableColumn", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TableColumnTypeCollection __TableColumnCollection;

        /// <summary>
        /// DispId -4 marks this as the enumerator member for COM callers; the public GetEnumerator
        /// also lets a C# foreach loop run over a TableColumnsType directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            // Goes through the property, so enumerating a new object first creates an empty
            // collection and yields nothing instead of throwing.
            return this.TableColumnCollection.GetEnumerator();
        }
        
        /// <summary>
        /// Passes the collection's Add result straight back to the caller; the first Add on a new
        /// object also creates the collection.
        /// </summary>
        public TableColumnType Add(TableColumnType obj) {
            return this.TableColumnCollection.Add(obj);
        }
        
        /// <summary>
        /// Read-only index access; XmlIgnore stops the serializer from treating it as data. Range
        /// checks are left to the collection's own indexer.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public TableColumnType this[int index] {
            get {
                return this.TableColumnCollection[index];
            }
        }
        
        /// <summary>
        /// XmlIgnore keeps the count out of the XML; on a new object it reports 0 after the
        /// property creates an empty collection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public int Count {
            get {
                return TableColumnCollection.Count;
            }
        }
        
        /// <summary>
        /// Empties the stored collection in place rather than replacing it, so callers holding a
        /// reference to it see it cleared too.
        /// </summary>
        public void Clear() {
            TableColumnCollection.Clear();
        }
        
        /// <summary>
        /// Reads the column at index, removes it by reference and returns it. Example: with columns
        /// A, B, C, Remove(1) returns B and leaves A, C. Removal is by object, so when the same
        /// column object also sits at an earlier index, the collection's own Remove decides which
        /// entry goes.
        /// </summary>
        public TableColumnType Remove(int index) {
            TableColumnType obj=TableColumnCollection[index];
            TableColumnCollection.Remove(obj);
            return obj;
        }
        
        /// <summary>
        /// Removes through the non-generic ArrayList Remove(object), so the argument need not be a
        /// TableColumnType; an object not in the list leaves it unchanged.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)TableColumnCollection).Remove(obj);
        }
        
        /// <summary>
        /// Lazy accessor that every list member above relies on; assigning null drops all columns,
        /// and the next call starts again from an empty collection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TableColumnTypeCollection TableColumnCollection {
            get {
                if ((this.__TableColumnCollection == null)) {
                    this.__TableColumnCollection = new TableColumnTypeCollection();
                }
                return this.__TableColumnCollection;
            }
            set {
                this.__TableColumnCollection = value;
            }
        }
    }
    
    /// <summary>
    /// Image report item: a Name attribute; position, size and stacking; style, action, visibility,
    /// tooltip, label, link and bookmark settings; custom properties; the image's Source, Value,
    /// MIMEType and Sizing; and data output naming. As in the other classes, each child element
    /// maps to a collection field with a lazy property.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ImageType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    public class ImageType {
        
        /// <summary>
        /// The only member mapped as an XML attribute rather than an element; it is a single
        /// string, not a collection, and a null value writes no Name attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", DataType="normalizedString")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Name;
        
        /// <summary>
        /// Collects attributes of the element other than Name.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Style elements map to StyleType items, as in the page header and footer.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Style", typeof(StyleType), ElementName="Style", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;
        
        /// <summary>
        /// Each Action element becomes an ActionType object with its own mappings.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Action", typeof(ActionType), ElementName="Action", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ActionTypeCollection __ActionCollection;
        
        /// <summary>
        /// Top, Left, Height and Width are kept as normalizedString text, not numbers, so their
        /// values stay as written and no measurement parsing happens in this class.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Top", typeof(string), ElementName="Top", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="normalizedString")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TopCollection __TopCollection;
        
        [System.Xml.Serialization.XmlElement("Left", typeof(string), ElementName="Left", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="normalizedString")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LeftCollection __LeftCollection;
        
        [System.Xml.Serialization.XmlElement("Height", typeof(string), ElementName="Height", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="normalizedString")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HeightCollection __HeightCollection;
        
        [System.Xml.Serialization.XmlElement("Width", typeof(string), ElementName="Width", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="normalizedString")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WidthCollection __WidthCollection;
        
        /// <summary>
        /// ZIndex is read as xsd unsignedInt into uint; a negative value or one above 4294967295
        /// fails deserialization.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ZIndex", typeof(uint), ElementName="ZIndex", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="unsignedInt")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ZIndexCollection __ZIndexCollection;
        
        /// <summary>
        /// Visibility elements become VisibilityType objects.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Visibility", typeof(VisibilityType), ElementName="Visibility", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public VisibilityTypeCollection __VisibilityCollection;
        
        /// <summary>
        /// ToolTip, Label, LinkToChild, Bookmark and RepeatWith are all plain xsd string items
        /// stored as read.
        /// </summary>
        [System.Xml.Serialization.XmlElement("ToolTip", typeof(string), ElementName="ToolTip", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ToolTipCollection __ToolTipCollection;
        
        [System.Xml.Serialization.XmlElement("Label", typeof(string), ElementName="Label", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelCollection __LabelCollection;
        
        [System.Xml.Serialization.XmlElement("LinkToChild", typeof(string), ElementName="LinkToChild", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LinkToChildCollection __LinkToChildCollection;
        
        [System.Xml.Serialization.XmlElement("Bookmark", typeof(string), ElementName="Bookmark", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public BookmarkCollection __BookmarkCollection;
        
        [System.Xml.Serialization.XmlElement("RepeatWith", typeof(string), ElementName="RepeatWith", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RepeatWithCollection __RepeatWithCollection;
        
        /// <summary>
        /// Each CustomProperties element is read into a CustomPropertiesType object.
        /// </summary>
        [System.Xml.Serialization.XmlElement("CustomProperties", typeof(CustomPropertiesType), ElementName="CustomProperties", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CustomPropertiesTypeCollection __CustomPropertiesCollection;
        
        /// <summary>
        /// Items are read and written through the Source2 type while the element name stays Source;
        /// the property exposing them is SourceCollection.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Source", typeof(Source2), ElementName="Source", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SourceCollection __SourceCollection;
        
        /// <summary>
        /// Value text is kept as a string item, unparsed.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Value", typeof(string), ElementName="Value", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ValueCollection __ValueCollection;
        
        /// <summary>
        /// MIMEType is a plain string item; nothing here checks it against the image data.
        /// </summary>
        [System.Xml.Serialization.XmlElement("MIMEType", typeof(string), ElementName="MIMEType", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MIMETypeCollection __MIMETypeCollection;
        
        /// <summary>
        /// Sizing items use the Sizing type named in typeof, whose own mapping decides what element
        /// text is accepted.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Sizing", typeof(Sizing), ElementName="Sizing", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SizingCollection __SizingCollection;
        
        /// <summary>
        /// DataElementName is a plain string item.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DataElementName", typeof(string), ElementName="DataElementName", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementNameCollection __DataElementNameCollection;
        
        /// <summary>
        /// The element name is DataElementOutput while the item type is the one given in typeof;
        /// the field and property names drop that type's suffix.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DataElementOutput", typeof(DataElementOutput234567891011), ElementName="DataElementOutput", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementOutputCollection __DataElementOutputCollection;
        
        /// <summary>
        /// Room for one child element of the image that no mapping above matches.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Plain pass-through for the Name attribute: unlike the collection accessors it creates
        /// nothing on read and returns null when no Name was read or set.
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
        /// Style accessor; the first read stores an empty collection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public StyleTypeCollection StyleCollection {
            get {
                if ((this.__StyleCollection == null)) {
                    this.__StyleCollection = new StyleTypeCollection();
                }
                return this.__StyleCollection;
            }
            set {
                this.__StyleCollection = value;
            }
        }
        
        /// <summary>
        /// Action items, created on first read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ActionTypeCollection ActionCollection {
            get {
                if ((this.__ActionCollection == null)) {
                    this.__ActionCollection = new ActionTypeCollection();
                }
                return this.__ActionCollection;
            }
            set {
                this.__ActionCollection = value;
            }
        }
        
        /// <summary>
        /// Top values, created on demand; the same pattern covers Left, Height and Width below.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TopCollection TopCollection {
            get {
                if ((this.__TopCollection == null)) {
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
                if ((this.__LeftCollection == null)) {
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
                if ((this.__HeightCollection == null)) {
                    this.__HeightCollection = new HeightCollection();
                }
                return this.__HeightCollection;
            }
            set {
                this.__HeightCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public WidthCollection WidthCollection {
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
        
        /// <summary>
        /// ZIndex values; items added must be uint to match the field's mapping.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ZIndexCollection ZIndexCollection {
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
        
        /// <summary>
        /// Visibility items, created on first read and kept in the field afterwards.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VisibilityTypeCollection VisibilityCollection {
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ToolTipCollection ToolTipCollection {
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LabelCollection LabelCollection {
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LinkToChildCollection LinkToChildCollection {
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
        
        /// <summary>
        /// Bookmark strings, created on demand like the other text collections.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BookmarkCollection BookmarkCollection {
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public RepeatWithCollection RepeatWithCollection {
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CustomPropertiesTypeCollection CustomPropertiesCollection {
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
        
        /// <summary>
        /// Exposes the Source items; the instance returned is the one serialized.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SourceCollection SourceCollection {
            get {
                if ((this.__SourceCollection == null)) {
                    this.__SourceCollection = new SourceCollection();
                }
                return this.__SourceCollection;
            }
            set {
                this.__SourceCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ValueCollection ValueCollection {
            get {
                if ((this.__ValueCollection == null)) {
                    this.__ValueCollection = new ValueCollection();
                }
                return this.__ValueCollection;
            }
            set {
                this.__ValueCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MIMETypeCollection MIMETypeCollection {
            get {
                if ((this.__MIMETypeCollection == null)) {
                    this.__MIMETypeCollection = new MIMETypeCollection();
                }
                return this.__MIMETypeCollection;
            }
            set {
                this.__MIMETypeCollection = value;
            }
        }
        
        /// <summary>
        /// Sizing items, created on first read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SizingCollection SizingCollection {
            get {
                if ((this.__SizingCollection == null)) {
                    this.__SizingCollection = new SizingCollection();
                }
                return this.__SizingCollection;
            }
            set {
                this.__SizingCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataElementNameCollection DataElementNameCollection {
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
        
        /// <summary>
        /// Last lazy accessor of the image; assigning null clears the field and the next read
        /// builds an empty collection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataElementOutputCollection DataElementOutputCollection {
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
    }

    /// <summary>
    /// One chart series: its data points and its plot type, each held as a collection of repeatable
    /// child elements, plus catch-alls for unmapped attributes and elements.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ChartSeriesType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    public class ChartSeriesType {
        
        /// <summary>
        /// Holds every attribute of the element, since none is mapped by name.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each DataPoints element becomes a DataPointsType object, which reads the points inside
        /// it through its own mappings.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DataPoints", typeof(DataPointsType), ElementName="DataPoints", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataPointsTypeCollection __DataPointsCollection;
        
        /// <summary>
        /// PlotType items use the PlotType type named in typeof; with no DataType given, that
        /// type's mapping decides the accepted text.
        /// </summary>
        [System.Xml.Serialization.XmlElement("PlotType", typeof(PlotType), ElementName="PlotType", Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PlotTypeCollection __PlotTypeCollection;
        
        /// <summary>
        /// Holds one child element that neither mapping above matches.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Data point groups of the series, created on first read so points can be added without a
        /// null check.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataPointsTypeCollection DataPointsCollection {
            get {
                if ((this.__DataPointsCollection == null)) {
                    this.__DataPointsCollection = new DataPointsTypeCollection();
                }
                return this.__DataPointsCollection;
            }
            set {
                this.__DataPointsCollection = value;
            }
        }
        
        /// <summary>
        /// Plot type items; reading this on a new series only creates an empty collection and adds
        /// nothing to the written XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PlotTypeCollection PlotTypeCollection {
            get {
                if ((this.__PlotTypeCollection == null)) {
                    this.__PlotTypeCollection = new PlotTypeCollection();
                }
                return this.__PlotTypeCollection;
            }
            set {
                this.__PlotTypeCollection = value;
            }
        }
    }
}
