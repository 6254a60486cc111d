/*
 * Maps one rectangle report item for XmlSerializer. The Name attribute is bound through a plain
 * string field. Every child element, from position and size through visibility, labels, nested
 * report items, page breaks and data output settings, is bound through its own collection field,
 * so each element may occur any number of times. Unmatched attributes and one unmatched element
 * are kept for round-tripping. Each collection field has an XmlIgnore property that creates an
 * empty collection on first read, while Name has a plain passthrough property and may be null.
 */
using System.Xml.Serialization;

namespace jaltaRen.RDL
{
	[System.Serializable()]
	[System.Xml.Serialization.XmlType(TypeName = "RectangleType", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class RectangleType
	{
		
		/// <summary>
		/// DataType normalizedString maps the attribute to that XSD type; a null value is left out
		/// of the output rather than written as an empty attribute.
		/// </summary>
		[System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", DataType="normalizedString")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string __Name;
		
		/// <summary>
		/// Catches attributes other than Name that no member claims.
		/// </summary>
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;
		
		/// <summary>
		/// Style is a structured element, so each item is serialized through StyleType rather than
		/// as text.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(StyleType), ElementName="Style", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public StyleTypeCollection __StyleCollection;
		
		/// <summary>
		/// Action children go through ActionType the same way; with IsNullable=false, no xsi:nil
		/// marker is emitted for a null item.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(ActionType), ElementName="Action", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ActionTypeCollection __ActionCollection;
		
		/// <summary>
		/// Top, Left, Height and Width are stored as strings with no parsing or range check here,
		/// so whatever text the document holds is carried through as-is.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Top", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public TopCollection __TopCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Left", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public LeftCollection __LeftCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Height", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public HeightCollection __HeightCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Width", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public WidthCollection __WidthCollection;
		
		/// <summary>
		/// ZIndex items are unsigned 32-bit integers, so negative values cannot be held, and text
		/// that is not a valid unsignedInt fails during deserialization.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(uint), ElementName="ZIndex", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="unsignedInt", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ZIndexCollection __ZIndexCollection;
		
		/// <summary>
		/// Visibility is a structured child handled through VisibilityType.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(VisibilityType), ElementName="Visibility", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public VisibilityTypeCollection __VisibilityCollection;
		
		/// <summary>
		/// ToolTip, Label, LinkToChild, Bookmark and RepeatWith are all bound as plain strings, and
		/// this class attaches no meaning to their text.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="ToolTip", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ToolTipCollection __ToolTipCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Label", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public LabelCollection __LabelCollection;
		
		/// <summary>
		/// The text is stored verbatim; this class performs no validation on it.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="LinkToChild", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public LinkToChildCollection __LinkToChildCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Bookmark", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public BookmarkCollection __BookmarkCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="RepeatWith", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public RepeatWithCollection __RepeatWithCollection;
		
		/// <summary>
		/// Each CustomProperties child is bound as a CustomPropertiesType object, not as text.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(CustomPropertiesType), ElementName="CustomProperties", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public CustomPropertiesTypeCollection __CustomPropertiesCollection;
		
		/// <summary>
		/// ReportItems children are bound as ReportItemsType objects, so their content is read by
		/// that type's own mapping.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(ReportItemsType), ElementName="ReportItems", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ReportItemsTypeCollection __ReportItemsCollection;
		
		/// <summary>
		/// PageBreakAtStart and PageBreakAtEnd items are bools mapped to XSD boolean, so the text
		/// true, false, 1 or 0 is accepted and any other text fails deserialization.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(bool), ElementName="PageBreakAtStart", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public PageBreakAtStartCollection __PageBreakAtStartCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(bool), ElementName="PageBreakAtEnd", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public PageBreakAtEndCollection __PageBreakAtEndCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="DataElementName", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public DataElementNameCollection __DataElementNameCollection;
		
		/// <summary>
		/// Items are typed as DataElementOutput2345, while the element name in the XML stays
		/// DataElementOutput.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(DataElementOutput2345), ElementName="DataElementOutput", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public DataElementOutputCollection __DataElementOutputCollection;
		
		/// <summary>
		/// Only a single unmatched child element fits, since this is one XmlElement and not an
		/// array.
		/// </summary>
		[System.Xml.Serialization.XmlAnyElementAttribute()]
		public System.Xml.XmlElement Any;

		/// <summary>
		/// Plain passthrough with no lazy default, unlike the collection properties, so reading it
		/// on a fresh object gives null.
		/// </summary>
		[XmlIgnore()]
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
		/// The first read stores a new empty collection in the field, so the property does not
		/// return null, and a later serialization sees that empty object instead of null.
		/// </summary>
		[XmlIgnore()]
		public StyleTypeCollection StyleCollection
		{
			get
			{
				if ((this.__StyleCollection == null))
				{
					this.__StyleCollection = new StyleTypeCollection();
				}
				return this.__StyleCollection;
			}
			// Assigning null is accepted; the next get replaces it with a fresh empty collection,
			// so a null assignment acts as a reset.
			set
			{
				this.__StyleCollection = value;
			}
		}
		
		[XmlIgnore()]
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
			// Assignment stores the caller's collection object itself, so later changes through
			// either reference show up in both.
			set
			{
				this.__ActionCollection = value;
			}
		}
		
		[XmlIgnore()]
		public TopCollection TopCollection
		{
			get
			{
				// Top, Left, Height and Width each have their own collection, so nothing ties
				// their counts together.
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
		
		[XmlIgnore()]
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
		
		[XmlIgnore()]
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
		
		[XmlIgnore()]
		public WidthCollection WidthCollection
		{
			get
			{
				// Width and Height are read back as the exact strings stored, and this class
				// performs no conversion to numbers.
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
		
		[XmlIgnore()]
		public ZIndexCollection ZIndexCollection
		{
			get
			{
				// An empty ZIndex collection is created here like the others, and it holds no
				// default z-order value.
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
		
		[XmlIgnore()]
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
		
		[XmlIgnore()]
		public ToolTipCollection ToolTipCollection
		{
			get
			{
				if ((this.__ToolTipCollection == null))
				{
					// This getter, like the others, changes state when it reads, so even
					// inspecting an object in a debugger or through reflection can fill its null
					// fields.
					this.__ToolTipCollection = new ToolTipCollection();
				}
				return this.__ToolTipCollection;
			}
			set
			{
				this.__ToolTipCollection = value;
			}
		}
		
		[XmlIgnore()]
		public LabelCollection LabelCollection
		{
			get
			{
				// Label entries are kept in the order in which the serializer reads them from the
				// document.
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
		
		[XmlIgnore()]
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
		
		[XmlIgnore()]
		public BookmarkCollection BookmarkCollection
		{
			get
			{
				// Allocation happens at most once per field until a setter stores null again.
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
		
		[XmlIgnore()]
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
		
		[XmlIgnore()]
		public CustomPropertiesTypeCollection CustomPropertiesCollection
		{
			get
			{
				// The returned collection is the field itself, so items added through it are
				// written out by the serializer.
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
		
		[XmlIgnore()]
		public ReportItemsTypeCollection ReportItemsCollection
		{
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
		
		[XmlIgnore()]
		public PageBreakAtStartCollection PageBreakAtStartCollection
		{
			get
			{
				// An empty collection means no PageBreakAtStart element is written at all, which
				// is not the same as writing false.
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
		
		[XmlIgnore()]
		public PageBreakAtEndCollection PageBreakAtEndCollection
		{
			get
			{
				if ((this.__PageBreakAtEndCollection == null))
				{
					// The same rule holds here: an empty collection writes no PageBreakAtEnd
					// element.
					this.__PageBreakAtEndCollection = new PageBreakAtEndCollection();
				}
				return this.__PageBreakAtEndCollection;
			}
			set
			{
				this.__PageBreakAtEndCollection = value;
			}
		}
		
		[XmlIgnore()]
		public DataElementNameCollection DataElementNameCollection
		{
			get
			{
				// Each DataElementName entry becomes its own element, so two entries produce two
				// DataElementName children.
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
		
		[XmlIgnore()]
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
			// Setting a collection here replaces the old one outright, and entries in the previous
			// object are no longer written.
			set
			{
				this.__DataElementOutputCollection = value;
			}
		}
	}
}
