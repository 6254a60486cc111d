/*
 * Maps one part of a report-definition XML schema onto plain classes that XmlSerializer can read
 * and write: embedded images, chart data points and their values, minor grid lines, dynamic
 * series, query parameters and connection properties. Each child element is held in a public field
 * whose XmlElement attribute binds it to the report-definition namespace. The serializer reads and
 * writes those fields directly. Each field has a matching XmlIgnore property that callers use
 * instead, and the getter creates an empty collection on first read. DataValuesType and
 * QueryParametersType also act as list-like wrappers that pass Add, Remove, indexing, Count and
 * enumeration through to their single inner collection.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// A named image stored inside the report, with its MIMEType and ImageData child elements;
    /// unrecognised attributes and elements are kept in AnyAttr and Any, so they are not dropped
    /// when read.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="EmbeddedImageType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
        "n")]
    public class EmbeddedImageType {
        
        /// <summary>
        /// Written as an XML attribute on the element rather than as a child element; the Name
        /// property below reads and writes this same field.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", DataType="normalizedString")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Name;
        
        /// <summary>
        /// Collects every attribute that no other member claims, so a read-then-write round trip
        /// can keep attributes this class does not model.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Because the attribute sits on a collection field with Type=typeof(string), XmlSerializer
        /// writes one MIMEType element per item directly under the image element, with no wrapper
        /// element. For example, two strings produce two sibling MIMEType elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="MIMEType", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MIMETypeCollection __MIMETypeCollection;
        
        /// <summary>
        /// Same flattened layout as MIMEType: each string item becomes its own ImageData element,
        /// and an empty or null collection writes no ImageData element at all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="ImageData", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ImageDataCollection __ImageDataCollection;
        
        /// <summary>
        /// Catches a child element that matches none of the named fields; as a single XmlElement
        /// rather than an array, it can hold only one such element.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Marked XmlIgnore so the serializer sees the value only through __Name; without it the
        /// name would be written twice, once as an attribute and once as an element.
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MIMETypeCollection MIMETypeCollection {
            get {
                // Creating the collection on first read means callers can Add without a null
                // check, while an object that is never touched keeps a null field and serializes
                // no MIMEType elements.
                if ((this.__MIMETypeCollection == null)) {
                    this.__MIMETypeCollection = new MIMETypeCollection();
                }
                return this.__MIMETypeCollection;
            }
            set {
                // Assigning null is accepted; the next get then replaces it with a new empty
                // collection, so callers reading through the property never receive null.
                this.__MIMETypeCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ImageDataCollection ImageDataCollection {
            get {
                // Same lazy creation as MIMETypeCollection: the field stays null until the first
                // read through this property.
                if ((this.__ImageDataCollection == null)) {
                    this.__ImageDataCollection = new ImageDataCollection();
                }
                return this.__ImageDataCollection;
            }
            set {
                this.__ImageDataCollection = value;
            }
        }
    }
    
    /// <summary>
    /// One chart data point: its values, label, action, style, marker and data-element output
    /// settings, each stored as a flattened repeating child element, plus catch-all holders for
    /// unmodelled attributes and elements.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DataPointType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
        "n")]
    public class DataPointType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each item is written as its own DataValues element holding a DataValuesType, and that
        /// type in turn writes its DataValue children.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DataValuesType), ElementName="DataValues", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataValuesTypeCollection __DataValuesCollection;
        
        /// <summary>
        /// Items are DataLabelType objects, each written as a DataLabel element; IsNullable=false
        /// means a null item is not written as an xsi:nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DataLabelType), ElementName="DataLabel", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataLabelTypeCollection __DataLabelCollection;
        
        /// <summary>
        /// Each ActionType item becomes an Action element in the report-definition namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(ActionType), ElementName="Action", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ActionTypeCollection __ActionCollection;
        
        /// <summary>
        /// Style elements for the data point; StyleTypeCollection is also used by
        /// MinorGridLinesType below, so the same style type serves both.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(StyleType), ElementName="Style", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;
        
        /// <summary>
        /// Each MarkerType item becomes a Marker element under the data point.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(MarkerType), ElementName="Marker", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MarkerTypeCollection __MarkerCollection;
        
        /// <summary>
        /// Plain string items, each written as a DataElementName element whose text is the string.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="DataElementName", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementNameCollection __DataElementNameCollection;
        
        /// <summary>
        /// Items are DataElementOutput23456789101112 values, each written as a DataElementOutput
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DataElementOutput23456789101112), ElementName="DataElementOutput", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementOutputCollection __DataElementOutputCollection;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataValuesTypeCollection DataValuesCollection {
            get {
                // The same create-on-first-read pattern repeats for every collection property of
                // this class. Reading any of these properties therefore allocates an empty
                // collection; an empty one still writes no elements.
                if ((this.__DataValuesCollection == null)) {
                    this.__DataValuesCollection = new DataValuesTypeCollection();
                }
                return this.__DataValuesCollection;
            }
            set {
                this.__DataValuesCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataLabelTypeCollection DataLabelCollection {
            get {
                if ((this.__DataLabelCollection == null)) {
                    this.__DataLabelCollection = new DataLabelTypeCollection();
                }
                return this.__DataLabelCollection;
            }
            set {
                this.__DataLabelCollection = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MarkerTypeCollection MarkerCollection {
            get {
                if ((this.__MarkerCollection == null)) {
                    this.__MarkerCollection = new MarkerTypeCollection();
                }
                return this.__MarkerCollection;
            }
            set {
                this.__MarkerCollection = value;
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
    /// Wraps the list of DataValue elements for a data point and exposes list-style members that
    /// all forward to DataValueCollection. This lets callers treat the object itself as the
    /// collection.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DataValuesType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
        "n")]
    public class DataValuesType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// The only content field; every member below reaches it through the DataValueCollection
        /// property, so none of them can hit a null field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DataValueType), ElementName="DataValue", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataValueTypeCollection __DataValueCollection;
        
        /// <summary>
        /// DispId -4 marks this as the standard enumerator member for COM clients. A public
        /// GetEnumerator also lets C# foreach iterate a DataValuesType directly, yielding the inner
        /// collection's items.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return this.DataValueCollection.GetEnumerator();
        }

        /// <summary>
        /// Returns whatever the inner collection's Add returns, so the caller gets the result
        /// straight from DataValueTypeCollection.
        /// </summary>
        public DataValueType Add(DataValueType obj) {
            return this.DataValueCollection.Add(obj);
        }
        
        /// <summary>
        /// Read-only and marked XmlIgnore, so it is only a pass-through to the inner collection's
        /// indexer and is never serialized; items are replaced through DataValueCollection instead.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataValueType this[int index] {
            get {
                return this.DataValueCollection[index];
            }
        }
        
        /// <summary>
        /// On a new object this creates the empty inner collection as a side effect and returns 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count {
            get {
                return this.DataValueCollection.Count;
            }
        }

        /// <summary>
        /// Empties the existing inner collection rather than replacing it, so any caller still
        /// holding a reference to DataValueCollection sees it emptied too.
        /// </summary>
        public void Clear() {
            this.DataValueCollection.Clear();
        }
        
        public DataValueType Remove(int index) {
            // The item is looked up by position first, so an invalid index fails at the lookup
            // before anything is removed.
            DataValueType tempObj = this.DataValueCollection[index];
            // Removes by value through the collection's typed Remove, not by position, then hands
            // the removed item back to the caller.
            this.DataValueCollection.Remove(tempObj);
            return tempObj;
        }

        /// <summary>
        /// The cast routes the call to ArrayList.Remove(object), which accepts any object: it
        /// removes the first item equal to obj and does nothing if none matches.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.DataValueCollection)).Remove(obj);
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataValueTypeCollection DataValueCollection {
            get {
                // Lazy creation here is what makes Count, Clear, indexing and enumeration work on
                // an object whose field was never set or was set to null.
                if ((this.__DataValueCollection == null)) {
                    this.__DataValueCollection = new DataValueTypeCollection();
                }
                return this.__DataValueCollection;
            }
            set {
                this.__DataValueCollection = value;
            }
        }
    }
    
    /// <summary>
    /// Grid-line settings for a chart axis: whether the minor lines are shown and how they are
    /// styled.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MinorGridLinesType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
        "n")]
    public class MinorGridLinesType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Items are bools with DataType "boolean", so each ShowGridLines element carries
        /// xs:boolean text such as true or false.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(bool), ElementName="ShowGridLines", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ShowGridLinesCollection __ShowGridLinesCollection;
        
        /// <summary>
        /// Uses the same flattened StyleType layout as the data point's styles.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(StyleType), ElementName="Style", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ShowGridLinesCollection ShowGridLinesCollection {
            get {
                // Like the other collection getters, this creates an empty collection on first
                // read, so callers can add to it without checking for null.
                if ((this.__ShowGridLinesCollection == null)) {
                    this.__ShowGridLinesCollection = new ShowGridLinesCollection();
                }
                return this.__ShowGridLinesCollection;
            }
            set {
                this.__ShowGridLinesCollection = value;
            }
        }
        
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
    /// Describes a chart series that is built from grouped data: its Grouping, Sorting and Label
    /// children, plus catch-all holders for anything else.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DynamicSeriesType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
        "n")]
    public class DynamicSeriesType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each GroupingType item is written as a Grouping element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(GroupingType), ElementName="Grouping", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GroupingTypeCollection __GroupingCollection;
        
        /// <summary>
        /// Each SortingType item becomes a Sorting element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(SortingType), ElementName="Sorting", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SortingTypeCollection __SortingCollection;
        
        /// <summary>
        /// String items, each written as a Label element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Label", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelCollection __LabelCollection;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public GroupingTypeCollection GroupingCollection {
            get {
                // The grouping, sorting and label getters all follow this create-on-first-read
                // rule.
                if ((this.__GroupingCollection == null)) {
                    this.__GroupingCollection = new GroupingTypeCollection();
                }
                return this.__GroupingCollection;
            }
            set {
                this.__GroupingCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SortingTypeCollection SortingCollection {
            get {
                if ((this.__SortingCollection == null)) {
                    this.__SortingCollection = new SortingTypeCollection();
                }
                return this.__SortingCollection;
            }
            set {
                this.__SortingCollection = value;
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
    }
    
    /// <summary>
    /// Follows the same wrapper pattern as DataValuesType, forwarding every list operation to its
    /// QueryParameter collection so the object can be used like the list itself.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="QueryParametersType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
        "n")]
    public class QueryParametersType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each QueryParameterType item is written as its own QueryParameter element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(QueryParameterType), ElementName="QueryParameter", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public QueryParameterTypeCollection __QueryParameterCollection;
        
        /// <summary>
        /// Gives COM clients, through DispId -4, and C# foreach a way to iterate the parameters
        /// directly.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return this.QueryParameterCollection.GetEnumerator();
        }

        public QueryParameterType Add(QueryParameterType obj) {
            return this.QueryParameterCollection.Add(obj);
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public QueryParameterType this[int index] {
            get {
                return this.QueryParameterCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count {
            get {
                return this.QueryParameterCollection.Count;
            }
        }

        public void Clear() {
            this.QueryParameterCollection.Clear();
        }
        
        public QueryParameterType Remove(int index) {
            // As in DataValuesType, the item is fetched by index before it is removed by value,
            // and then returned to the caller.
            QueryParameterType tempObj = this.QueryParameterCollection[index];
            this.QueryParameterCollection.Remove(tempObj);
            return tempObj;
        }

        /// <summary>
        /// Goes through ArrayList.Remove(object), so an argument that is not in the list, or not a
        /// QueryParameterType, leaves the list unchanged.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.QueryParameterCollection)).Remove(obj);
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public QueryParameterTypeCollection QueryParameterCollection {
            get {
                // Lazy creation lets the wrapper members above run safely on an object whose field
                // is null.
                if ((this.__QueryParameterCollection == null)) {
                    this.__QueryParameterCollection = new QueryParameterTypeCollection();
                }
                return this.__QueryParameterCollection;
            }
            set {
                this.__QueryParameterCollection = value;
            }
        }
    }
    
    /// <summary>
    /// Holds connection settings: provider, connect string, integrated-security flag and prompt
    /// text, each as a flattened repeating child element.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ConnectionPropertiesType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
        "n")]
    public class ConnectionPropertiesType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// String items, each written as a DataProvider element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="DataProvider", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataProviderCollection __DataProviderCollection;
        
        /// <summary>
        /// Each string item is written as the text of a ConnectString element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="ConnectString", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ConnectStringCollection __ConnectStringCollection;
        
        /// <summary>
        /// Like ShowGridLines, each bool item is written as an IntegratedSecurity element with
        /// xs:boolean text.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(bool), ElementName="IntegratedSecurity", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public IntegratedSecurityCollection __IntegratedSecurityCollection;
        
        /// <summary>
        /// String items, each written as a Prompt element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Prompt", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PromptCollection __PromptCollection;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataProviderCollection DataProviderCollection {
            get {
                // The same lazy pattern applies to all four connection collections: null until
                // first read, then an empty collection.
                if ((this.__DataProviderCollection == null)) {
                    this.__DataProviderCollection = new DataProviderCollection();
                }
                return this.__DataProviderCollection;
            }
            set {
                this.__DataProviderCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ConnectStringCollection ConnectStringCollection {
            get {
                if ((this.__ConnectStringCollection == null)) {
                    this.__ConnectStringCollection = new ConnectStringCollection();
                }
                return this.__ConnectStringCollection;
            }
            set {
                this.__ConnectStringCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IntegratedSecurityCollection IntegratedSecurityCollection {
            get {
                if ((this.__IntegratedSecurityCollection == null)) {
                    this.__IntegratedSecurityCollection = new IntegratedSecurityCollection();
                }
                return this.__IntegratedSecurityCollection;
            }
            set {
                this.__IntegratedSecurityCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PromptCollection PromptCollection {
            get {
                if ((this.__PromptCollection == null)) {
                    this.__PromptCollection = new PromptCollection();
                }
                return this.__PromptCollection;
            }
            set {
                this.__PromptCollection = value;
            }
        }
    }
}
