/*
 * Maps three element types of a report definition schema onto classes that the .NET XmlSerializer
 * can read and write. The serializer binds the public double-underscore collection fields, writing
 * and reading one qualified child element per item. Each field has an XmlIgnore wrapper property
 * that creates an empty collection on first read, so callers never get null. Unmapped attributes
 * and an unmapped element are kept in AnyAttr and Any. CodeModulesType also forwards enumeration,
 * indexing, counting, adding and removal to its module list, so it can be used like a list itself.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
namespace jaltaRen.RDL {
    /// <summary>
    /// Holds a list of code module names as plain strings. Every list member goes through the
    /// CodeModuleCollection property, so none of them fails on a freshly deserialized or newly
    /// constructed instance.
    /// </summary>
    [Serializable]
    [XmlType(TypeName="CodeModulesType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class CodeModulesType {
        /// <summary>
        /// Collects any attributes on the element that no field maps, so they are not lost when the
        /// object is read and written back.
        /// </summary>
        [XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each string in this list becomes its own CodeModule element with the text as content.
        /// The field is public because XmlSerializer only binds public members, and the wrapper
        /// property is ignored so the elements are not written twice.
        /// </summary>
        [XmlElement("CodeModule", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CodeModuleCollection __CodeModuleCollection;
        /// <summary>
        /// DispId -4 is the COM dispatch id for an enumerator, and a public GetEnumerator also lets
        /// C# foreach iterate this object directly.
        /// </summary>
        [DispId(-4)]
        public global::System.Collections.IEnumerator GetEnumerator() { return CodeModuleCollection.GetEnumerator(); }
        /// <summary>
        /// Calls through the property, so the first Add on a new object creates the list before
        /// appending.
        /// </summary>
        public string Add(string obj) { return CodeModuleCollection.Add(obj);	}
        /// <summary>
        /// XmlIgnore keeps the indexer and Count out of the XML so only the backing field is
        /// serialized.
        /// </summary>
        [XmlIgnore()]
        public string this[int index] { get { return CodeModuleCollection[index]; }}
        [XmlIgnore()]
        public int Count { get { return CodeModuleCollection.Count; }}
        /// <summary>
        /// Empties the existing list and keeps the same instance, so references held elsewhere see
        /// the change.
        /// </summary>
        public void Clear() { CodeModuleCollection.Clear(); }
        public string Remove(int index) {
            // Looks up the element by position first, then removes that position, so only the
            // entry at the index goes; an out-of-range index throws before anything is removed.
            string o = CodeModuleCollection[index];
        	CodeModuleCollection.RemoveAt(index);
        	return o;
        }
        /// <summary>
        /// Needs CodeModuleCollection to be an ArrayList, or the cast throws; ArrayList.Remove
        /// drops only the first equal item and does nothing when none matches.
        /// </summary>
        public void Remove(object obj) { ((System.Collections.ArrayList)CodeModuleCollection).Remove(obj); }
        [XmlIgnore()]
        public CodeModuleCollection CodeModuleCollection {
            // Lazy creation: for example, reading Count on a new object allocates an empty list
            // and returns 0 instead of throwing.
            get {
                if(__CodeModuleCollection == null) { __CodeModuleCollection = new CodeModuleCollection(); }
                return (CodeModuleCollection)__CodeModuleCollection;
            }
            // Accepts null, and the next get then replaces it with a new empty list.
            set {
                __CodeModuleCollection = value;
            }
        }
    }
    

    /// <summary>
    /// Describes a set of dynamic columns or rows through five element lists: groupings, sortings,
    /// subtotals, report items and visibility. It uses the same lazy-creating wrapper pattern as
    /// the other classes.
    /// </summary>
    [Serializable]
    [XmlType(TypeName="DynamicColumnsRowsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class DynamicColumnsRowsType {
        [XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each GroupingType item is written as a separate Grouping element in the schema
        /// namespace. The same mapping applies to the Sorting, Subtotal, ReportItems and Visibility
        /// fields below.
        /// </summary>
        [XmlElement("Grouping", Type=typeof(GroupingType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public GroupingTypeCollection __GroupingCollection;
        
        [XmlElement("Sorting", Type=typeof(SortingType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public SortingTypeCollection __SortingCollection;
        
        [XmlElement("Subtotal", Type=typeof(SubtotalType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public SubtotalTypeCollection __SubtotalCollection;
        
        [XmlElement("ReportItems", Type=typeof(ReportItemsType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ReportItemsTypeCollection __ReportItemsCollection;
        
        [XmlElement("Visibility", Type=typeof(VisibilityType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public VisibilityTypeCollection __VisibilityCollection;
        
        /// <summary>
        /// Captures an element that none of the mapped fields claims.
        /// </summary>
        [XmlAnyElement()]public System.Xml.XmlElement Any;
        [XmlIgnore()]
        public GroupingTypeCollection GroupingCollection {
            // Each getter creates its list on first read, so calling code can add items without a
            // null check.
            get {
                if(__GroupingCollection == null) { __GroupingCollection = new GroupingTypeCollection(); }
                return (GroupingTypeCollection)__GroupingCollection;
            }
            // Setting null is allowed, and a later get quietly replaces it with an empty list.
            set {
                __GroupingCollection = value;
            }
        }
        [XmlIgnore()]
        public SortingTypeCollection SortingCollection {
            get {
                if(__SortingCollection == null) { __SortingCollection = new SortingTypeCollection(); }
                return (SortingTypeCollection)__SortingCollection;
            }
            set {
                __SortingCollection = value;
            }
        }
        [XmlIgnore()]
        public SubtotalTypeCollection SubtotalCollection {
            get {
                if(__SubtotalCollection == null) { __SubtotalCollection = new SubtotalTypeCollection(); }
                return (SubtotalTypeCollection)__SubtotalCollection;
            }
            set {
                __SubtotalCollection = value;
            }
        }
        [XmlIgnore()]
        public ReportItemsTypeCollection ReportItemsCollection {
            get {
                if(__ReportItemsCollection == null) { __ReportItemsCollection = new ReportItemsTypeCollection(); }
                return (ReportItemsTypeCollection)__ReportItemsCollection;
            }
            set {
                __ReportItemsCollection = value;
            }
        }
        [XmlIgnore()]
        public VisibilityTypeCollection VisibilityCollection {
            get {
                if(__VisibilityCollection == null) { __VisibilityCollection = new VisibilityTypeCollection(); }
                return (VisibilityTypeCollection)__VisibilityCollection;
            }
            set {
                __VisibilityCollection = value;
            }
        }
    }
    
    /// <summary>
    /// Describes one table column as lists of width strings, visibility settings and fixed-header
    /// flags.
    /// </summary>
    [Serializable]
    [XmlType(TypeName="TableColumnType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class TableColumnType {
        [XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// The normalizedString data type makes the serializer treat each width as a schema
        /// normalized string rather than free text.
        /// </summary>
        [XmlElement("Width", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public WidthCollection __WidthCollection;
        
        [XmlElement("Visibility", Type=typeof(VisibilityType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public VisibilityTypeCollection __VisibilityCollection;
        
        /// <summary>
        /// Each bool is written using the schema boolean type, so it appears as true or false.
        /// </summary>
        [XmlElement("FixedHeader", Type=typeof(bool), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public FixedHeaderCollection __FixedHeaderCollection;
        
        /// <summary>
        /// Holds an unmapped child element of the column, kept for round-tripping.
        /// </summary>
        [XmlAnyElement()]public System.Xml.XmlElement Any;
        [XmlIgnore()]
        public WidthCollection WidthCollection {
            get {
                if(__WidthCollection == null) { __WidthCollection = new WidthCollection(); }
                return (WidthCollection)__WidthCollection;
            }
            set {
                __WidthCollection = value;
            }
        }
        [XmlIgnore()]
        public VisibilityTypeCollection VisibilityCollection {
            get {
                if(__VisibilityCollection == null) { __VisibilityCollection = new VisibilityTypeCollection(); }
                return (VisibilityTypeCollection)__VisibilityCollection;
            }
            set {
                __VisibilityCollection = value;
            }
        }
        [XmlIgnore()]
        public FixedHeaderCollection FixedHeaderCollection {
            // Same lazy creation as the other getters, so FixedHeaderCollection.Count is 0, not an
            // exception, before any header flag is set.
            get {
                if(__FixedHeaderCollection == null) { __FixedHeaderCollection = new FixedHeaderCollection(); }
                return (FixedHeaderCollection)__FixedHeaderCollection;
            }
            set {
                __FixedHeaderCollection = value;
            }
        }
    }
}
