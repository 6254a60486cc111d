/*
 * Maps one grouping definition of the report schema to and from XML through XmlSerializer. Each
 * public double-underscore field carries a serializer attribute and is what actually gets read or
 * written. The matching property is marked XmlIgnore and only wraps that field for code use. Every
 * collection property creates its field on first read, so callers can add items without a null
 * check, while a field that is never read or set stays null and writes no element. Attributes and
 * an element the mapping does not name are kept in AnyAttr and Any so they are not dropped.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace jaltaRen.RDL
{
    /// <summary>
    /// XmlType fixes the schema type name and namespace the serializer uses for this class;
    /// Serializable and the EditorBrowsable setting do not change the XML shape.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", TypeName = "GroupingType")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[Serializable]
	public class GroupingType
	{
        /// <summary>
        /// Written as the Name attribute rather than a child element. It is public because
        /// XmlSerializer only maps public fields and properties, and the Name property below reads
        /// and writes it directly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttribute(AttributeName = "Name", DataType = "normalizedString")]
        public String __Name;
        
        /// <summary>
        /// Receives attributes on the element that match no mapped attribute, so reading a document
        /// and writing it back keeps them.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
		/// <summary>
		/// Each Label child element becomes one String item in this field, with Type giving the
		/// item type. IsNullable = false means a null field is omitted instead of being written
		/// with xsi:nil.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "Label", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public LabelCollection __LabelCollection;
        
		/// <summary>
		/// Unlike the string-valued fields, items here are GroupExpressionsType objects, so each
		/// GroupExpressions element is read through that class's own mapping.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(GroupExpressionsType), ElementName = "GroupExpressions", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public GroupExpressionsTypeCollection __GroupExpressionsCollection;

        /// <summary>
        /// DataType boolean reads and writes items as XML boolean text, so true is written as
        /// "true", and the text "1" also reads back as true.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(Boolean), ElementName = "PageBreakAtStart", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "boolean")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public PageBreakAtStartCollection __PageBreakAtStartCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(Boolean), ElementName = "PageBreakAtEnd", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "boolean")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public PageBreakAtEndCollection __PageBreakAtEndCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(CustomPropertiesType), ElementName = "CustomProperties", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CustomPropertiesTypeCollection __CustomPropertiesCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(FiltersType), ElementName = "Filters", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public FiltersTypeCollection __FiltersCollection;
        
		/// <summary>
		/// Parent, DataElementName and DataCollectionName are plain string items like Label; Form =
		/// Qualified puts each element in the namespace given on the attribute instead of leaving
		/// it unqualified.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "Parent", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ParentCollection __ParentCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "DataElementName", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public DataElementNameCollection __DataElementNameCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "DataCollectionName", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public DataCollectionNameCollection __DataCollectionNameCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(DataElementOutput23456), ElementName = "DataElementOutput", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public DataElementOutputCollection __DataElementOutputCollection;
        
        /// <summary>
        /// Takes an element child that matches none of the named elements above. Because it is a
        /// single XmlElement rather than an array, it has room for only one such element.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElement()]
        public System.Xml.XmlElement Any;

        /// <summary>
        /// Leaves every field null; collections come into being only through the property getters
        /// or the serializer.
        /// </summary>
        public GroupingType() { }

		/// <summary>
		/// XmlIgnore keeps the serializer from also writing this property next to the Name
		/// attribute. Unlike the collection properties it creates no default, so it returns null
		/// until a name is set or read.
		/// </summary>
		[XmlIgnore]		
        public string Name 
        {
            get 
            {
                return __Name;
            }
            set 
            {
                __Name = value;
            }
        }
        
		/// <summary>
		/// The first read stores a new empty collection in __LabelCollection, so items added to the
		/// returned object are what gets serialized.
		/// </summary>
		[XmlIgnore]		
		public LabelCollection LabelCollection 
        {
            get 
            {
                // For a new GroupingType, reading LabelCollection twice works like this: the first
                // read finds null and creates the collection, and the second returns that same
                // instance.
                if (__LabelCollection == null)
                {
                    __LabelCollection = new LabelCollection();
                }
                return __LabelCollection;
            }
            // Setting null is allowed. Until the next read replaces it with a fresh empty
            // collection, the field writes no Label elements.
            set 
            {
                __LabelCollection = value;
            }
        }
        
		[XmlIgnore]		
		public GroupExpressionsTypeCollection GroupExpressionsCollection 
        {
            get 
            {
                if (__GroupExpressionsCollection == null)
                {
                    __GroupExpressionsCollection = new GroupExpressionsTypeCollection();
                }
                return __GroupExpressionsCollection;
            }
            set 
            {
                __GroupExpressionsCollection = value;
            }
        }

        /// <summary>
        /// Same create-on-first-read rule as LabelCollection. Reading the property only to inspect
        /// it still leaves an empty collection assigned to the field.
        /// </summary>
        [XmlIgnore]
        public PageBreakAtStartCollection PageBreakAtStartCollection
        {
            get
            {
                if (__PageBreakAtStartCollection == null)
                {
                    __PageBreakAtStartCollection = new PageBreakAtStartCollection();
                }
                return __PageBreakAtStartCollection;
            }
            set
            {
                __PageBreakAtStartCollection = value;
            }
        }
        
		[XmlIgnore]		
		public PageBreakAtEndCollection PageBreakAtEndCollection 
        {
            get 
            {
                if (__PageBreakAtEndCollection == null)
                {
                    __PageBreakAtEndCollection = new PageBreakAtEndCollection();
                }
                return __PageBreakAtEndCollection;
            }
            set 
            {
                __PageBreakAtEndCollection = value;
            }
        }
        
		[XmlIgnore]		
		public CustomPropertiesTypeCollection CustomPropertiesCollection 
        {
            get 
            {
                if (__CustomPropertiesCollection == null)
                {
                    __CustomPropertiesCollection = new CustomPropertiesTypeCollection();
                }
                return __CustomPropertiesCollection;
            }
            set 
            {
                __CustomPropertiesCollection = value;
            }
        }
        
		[XmlIgnore]		
		public FiltersTypeCollection FiltersCollection 
        {
            get 
            {
                if (__FiltersCollection == null)
                {
                    __FiltersCollection = new FiltersTypeCollection();
                }
                return __FiltersCollection;
            }
            set 
            {
                __FiltersCollection = value;
            }
        }
        
		[XmlIgnore]		
		public ParentCollection ParentCollection 
        {
            get 
            {
                if (__ParentCollection == null)
                {
                    __ParentCollection = new ParentCollection();
                }
                return __ParentCollection;
            }
            set 
            {
                __ParentCollection = value;
            }
        }
        
		[XmlIgnore]		
		public DataElementNameCollection DataElementNameCollection 
        {
            get 
            {
                if (__DataElementNameCollection == null)
                {
                    __DataElementNameCollection = new DataElementNameCollection();
                }
                return __DataElementNameCollection;
            }
            set 
            {
                __DataElementNameCollection = value;
            }
        }
        
		[XmlIgnore]		
		public DataCollectionNameCollection DataCollectionNameCollection 
        {
            get 
            {
                if (__DataCollectionNameCollection == null)
                {
                    __DataCollectionNameCollection = new DataCollectionNameCollection();
                }
                return __DataCollectionNameCollection;
            }
            set 
            {
                __DataCollectionNameCollection = value;
            }
        }
        
		[XmlIgnore]		
		public DataElementOutputCollection DataElementOutputCollection 
        {
            get 
            {
                if (__DataElementOutputCollection == null)
                {
                    __DataElementOutputCollection = new DataElementOutputCollection();
                }
                return __DataElementOutputCollection;
            }
            set 
            {
                __DataElementOutputCollection = value;
            }
        }
	}
}
