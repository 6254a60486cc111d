/*
 * Maps one text box definition of the report schema to and from XML through XmlSerializer. The
 * public double-underscore fields hold the serialized data: Name as an attribute, and each other
 * field as a run of qualified child elements. Those elements are typed either as plain strings,
 * booleans and unsigned integers or as nested classes with their own mappings. Each wrapping
 * property is XmlIgnore and, except Name, creates an empty collection on first read, so code can
 * fill a text box without null checks. Unmatched attributes and one unmatched element are kept in
 * AnyAttr and Any so they survive a read-then-write round trip.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace jaltaRen.RDL
{
    /// <summary>
    /// The XmlType namespace matches the Namespace on every element attribute below, so child
    /// elements are written in the same namespace as the type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", TypeName = "TextboxType")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	[Serializable]
	public class TextboxType
	{
        /// <summary>
        /// Uses XmlAttributeAttribute where GroupingType's Name uses XmlAttribute. Both spell the
        /// same attribute class, so each class writes the same Name attribute.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "Name", DataType = "normalizedString")]
        public String __Name;
        
        /// <summary>
        /// Collects attributes that match no mapping so they are written back out when the object
        /// is serialized again.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
		/// <summary>
		/// Items are StyleType objects read through that class's own mapping. The order of the
		/// named arguments differs from the string fields but has no effect on the result.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(StyleType), ElementName = "Style", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(ActionType), ElementName = "Action", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ActionTypeCollection __ActionCollection;
        
		/// <summary>
		/// Top, Left, Height and Width items are kept as normalizedString text and are not parsed
		/// into numbers, so no size arithmetic or unit checking happens in this class.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "Top", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "normalizedString")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public TopCollection __TopCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "Left", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "normalizedString")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public LeftCollection __LeftCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "Height", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "normalizedString")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public HeightCollection __HeightCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "Width", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "normalizedString")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public WidthCollection __WidthCollection;
        
		/// <summary>
		/// ZIndex items are UInt32 with DataType unsignedInt, so values range from 0 to 4294967295.
		/// A negative or non-numeric value in the XML makes deserialization fail instead of being
		/// stored.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(UInt32), ElementName = "ZIndex", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "unsignedInt")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ZIndexCollection __ZIndexCollection;
        
		/// <summary>
		/// VisibilityType items are nested objects. A null field writes no Visibility element,
		/// because IsNullable = false stops the serializer from writing an xsi:nil placeholder.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(VisibilityType), ElementName = "Visibility", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public VisibilityTypeCollection __VisibilityCollection;
        
		/// <summary>
		/// ToolTip, Label, LinkToChild, Bookmark and RepeatWith are all plain string items. Label
		/// uses the same element name and LabelCollection type as in GroupingType.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "ToolTip", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ToolTipCollection __ToolTipCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "Label", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public LabelCollection __LabelCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "LinkToChild", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public LinkToChildCollection __LinkToChildCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "Bookmark", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public BookmarkCollection __BookmarkCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "RepeatWith", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public RepeatWithCollection __RepeatWithCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(CustomPropertiesType), ElementName = "CustomProperties", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CustomPropertiesTypeCollection __CustomPropertiesCollection;
        
		/// <summary>
		/// Value items are stored as plain strings; this class does not interpret their content.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "Value", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ValueCollection __ValueCollection;
        
		/// <summary>
		/// CanGrow and CanShrink take XML boolean text. A value such as "yes" is not a valid
		/// boolean and makes deserialization fail.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(Boolean), ElementName = "CanGrow", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "boolean")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CanGrowCollection __CanGrowCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(Boolean), ElementName = "CanShrink", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "boolean")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CanShrinkCollection __CanShrinkCollection;
        
		/// <summary>
		/// HideDuplicates is typed as String, not Boolean, so its text is kept as given.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "HideDuplicates", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public HideDuplicatesCollection __HideDuplicatesCollection;
        
		/// <summary>
		/// ToggleImage, UserSort and DataElementStyle items are nested classes, each read through
		/// its own mapping.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(ToggleImageType), ElementName = "ToggleImage", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ToggleImageTypeCollection __ToggleImageCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(UserSortType), ElementName = "UserSort", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public UserSortTypeCollection __UserSortCollection;
        
		/// <summary>
		/// DataElementName uses the same element name and collection type as in GroupingType.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(String), ElementName = "DataElementName", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public DataElementNameCollection __DataElementNameCollection;
        
		/// <summary>
		/// The Type argument, DataElementOutput234567, selects the item class the serializer reads
		/// for each DataElementOutput element.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(DataElementOutput234567), ElementName = "DataElementOutput", IsNullable = false, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public DataElementOutputCollection __DataElementOutputCollection;
        
		[System.Xml.Serialization.XmlElementAttribute(Type = typeof(DataElementStyle), ElementName = "DataElementStyle", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public DataElementStyleCollection __DataElementStyleCollection;
        
        /// <summary>
        /// Holds an element child that none of the named fields match. As a single XmlElement
        /// rather than an array, it has room for only one.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElement()]
        public System.Xml.XmlElement Any;

        /// <summary>
        /// Creates an empty text box with every field null. Nothing is allocated until a property
        /// getter or the serializer assigns a collection.
        /// </summary>
        public TextboxType() { }

		/// <summary>
		/// Passes straight through to __Name with no default, so it returns null until a name is
		/// assigned or read from XML.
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
		/// The first read stores a new StyleTypeCollection in the field, so later reads and the
		/// serializer see the same instance and anything added to it.
		/// </summary>
		[XmlIgnore]		
		public StyleTypeCollection StyleCollection 
        {
            get 
            {
                // With a fresh TextboxType, reading StyleCollection finds null and creates the
                // collection. Reading it again returns that same object, so items added after the
                // first read are kept.
                if (__StyleCollection == null)
                {
                    __StyleCollection = new StyleTypeCollection();
                }
                return __StyleCollection;
            }
            // Assigning null is accepted. The field then writes no Style elements until the next
            // read recreates an empty collection.
            set 
            {
                __StyleCollection = value;
            }
        }
        
		[XmlIgnore]		
		public ActionTypeCollection ActionCollection 
        {
            get 
            {
                if (__ActionCollection == null)
                {
                    __ActionCollection = new ActionTypeCollection();
                }
                return __ActionCollection;
            }
            set 
            {
                __ActionCollection = value;
            }
        }
        
		/// <summary>
		/// XmlIgnore on each wrapper matters. Without it the serializer would also write this
		/// property as an extra TopCollection element alongside the Top elements from the field.
		/// </summary>
		[XmlIgnore]		
		public TopCollection TopCollection 
        {
            get 
            {
                if (__TopCollection == null)
                {
                    __TopCollection = new TopCollection();
                }
                return __TopCollection;
            }
            set 
            {
                __TopCollection = value;
            }
        }
        
		[XmlIgnore]		
		public LeftCollection LeftCollection 
        {
            get 
            {
                if (__LeftCollection == null)
                {
                    __LeftCollection = new LeftCollection();
                }
                return __LeftCollection;
            }
            set 
            {
                __LeftCollection = value;
            }
        }
        
		[XmlIgnore]		
		public HeightCollection HeightCollection 
        {
            get 
            {
                if (__HeightCollection == null)
                {
                    __HeightCollection = new HeightCollection();
                }
                return __HeightCollection;
            }
            set 
            {
                __HeightCollection = value;
            }
        }
        
		[XmlIgnore]		
		public WidthCollection WidthCollection 
        {
            get 
            {
                if (__WidthCollection == null)
                {
                    __WidthCollection = new WidthCollection();
                }
                return __WidthCollection;
            }
            set 
            {
                __WidthCollection = value;
            }
        }
        
		/// <summary>
		/// Reading ZIndexCollection, even just to inspect it, leaves a non-null empty collection in
		/// __ZIndexCollection. After that, a null test on the field no longer shows whether the
		/// property was ever used.
		/// </summary>
		[XmlIgnore]		
		public ZIndexCollection ZIndexCollection 
        {
            get 
            {
                if (__ZIndexCollection == null)
                {
                    __ZIndexCollection = new ZIndexCollection();
                }
                return __ZIndexCollection;
            }
            set 
            {
                __ZIndexCollection = value;
            }
        }
        
		[XmlIgnore]		
		public VisibilityTypeCollection VisibilityCollection 
        {
            get 
            {
                if (__VisibilityCollection == null)
                {
                    __VisibilityCollection = new VisibilityTypeCollection();
                }
                return __VisibilityCollection;
            }
            set 
            {
                __VisibilityCollection = value;
            }
        }
        
		[XmlIgnore]		
		public ToolTipCollection ToolTipCollection 
        {
            get 
            {
                if (__ToolTipCollection == null)
                {
                    __ToolTipCollection = new ToolTipCollection();
                }
                return __ToolTipCollection;
            }
            set 
            {
                __ToolTipCollection = value;
            }
        }
        
		/// <summary>
		/// Same lazy pattern. The LabelCollection type here is the one GroupingType uses, so the
		/// same code can handle label lists for both.
		/// </summary>
		[XmlIgnore]		
		public LabelCollection LabelCollection 
        {
            get 
            {
                if (__LabelCollection == null)
                {
                    __LabelCollection = new LabelCollection();
                }
                return __LabelCollection;
            }
            set 
            {
                __LabelCollection = value;
            }
        }
        
		[XmlIgnore]		
		public LinkToChildCollection LinkToChildCollection 
        {
            get 
            {
                if (__LinkToChildCollection == null)
                {
                    __LinkToChildCollection = new LinkToChildCollection();
                }
                return __LinkToChildCollection;
            }
            set 
            {
                __LinkToChildCollection = value;
            }
        }
        
		[XmlIgnore]		
		public BookmarkCollection BookmarkCollection 
        {
            get 
            {
                if (__BookmarkCollection == null)
                {
                    __BookmarkCollection = new BookmarkCollection();
                }
                return __BookmarkCollection;
            }
            set 
            {
                __BookmarkCollection = value;
            }
        }
        
		[XmlIgnore]		
		public RepeatWithCollection RepeatWithCollection 
        {
            get 
            {
                if (__RepeatWithCollection == null)
                {
                    __RepeatWithCollection = new RepeatWithCollection();
                }
                return __RepeatWithCollection;
            }
            set 
            {
                __RepeatWithCollection = value;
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
        
		/// <summary>
		/// ValueCollection follows the same create-on-read rule. Code that checks __ValueCollection
		/// directly for null can tell whether any Value data was read or added, but reading this
		/// property removes that distinction.
		/// </summary>
		[XmlIgnore]		
		public ValueCollection ValueCollection 
        {
            get 
            {
                if (__ValueCollection == null)
                {
                    __ValueCollection = new ValueCollection();
                }
                return __ValueCollection;
            }
            set 
            {
                __ValueCollection = value;
            }
        }
        
		/// <summary>
		/// Returns the live field, not a copy, so removing items through it changes the CanGrow
		/// elements that get serialized.
		/// </summary>
		[XmlIgnore]		
		public CanGrowCollection CanGrowCollection 
        {
            get 
            {
                if (__CanGrowCollection == null)
                {
                    __CanGrowCollection = new CanGrowCollection();
                }
                return __CanGrowCollection;
            }
            set 
            {
                __CanGrowCollection = value;
            }
        }
        
		[XmlIgnore]		
		public CanShrinkCollection CanShrinkCollection 
        {
            get 
            {
                if (__CanShrinkCollection == null)
                {
                    __CanShrinkCollection = new CanShrinkCollection();
                }
                return __CanShrinkCollection;
            }
            set 
            {
                __CanShrinkCollection = value;
            }
        }
        
		[XmlIgnore]		
		public HideDuplicatesCollection HideDuplicatesCollection 
        {
            get 
            {
                if (__HideDuplicatesCollection == null)
                {
                    __HideDuplicatesCollection = new HideDuplicatesCollection();
                }
                return __HideDuplicatesCollection;
            }
            set 
            {
                __HideDuplicatesCollection = value;
            }
        }
        
		[XmlIgnore]		
		public ToggleImageTypeCollection ToggleImageCollection 
        {
            get 
            {
                if (__ToggleImageCollection == null)
                {
                    __ToggleImageCollection = new ToggleImageTypeCollection();
                }
                return __ToggleImageCollection;
            }
            set 
            {
                __ToggleImageCollection = value;
            }
        }
        
		/// <summary>
		/// UserSortCollection holds UserSortType objects. As with every wrapper, the setter stores
		/// the given reference without validating it.
		/// </summary>
		[XmlIgnore]		
		public UserSortTypeCollection UserSortCollection 
        {
            get 
            {
                if (__UserSortCollection == null)
                {
                    __UserSortCollection = new UserSortTypeCollection();
                }
                return __UserSortCollection;
            }
            set 
            {
                __UserSortCollection = value;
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
        
		/// <summary>
		/// DataElementStyleCollection behaves like the other wrappers. Its items are
		/// DataElementStyle objects, as declared by the Type argument on the backing field.
		/// </summary>
		[XmlIgnore]		
		public DataElementStyleCollection DataElementStyleCollection 
        {
            get 
            {
                if (__DataElementStyleCollection == null)
                {
                    __DataElementStyleCollection = new DataElementStyleCollection();
                }
                return __DataElementStyleCollection;
            }
            set 
            {
                __DataElementStyleCollection = value;
            }
        }
	}
}
