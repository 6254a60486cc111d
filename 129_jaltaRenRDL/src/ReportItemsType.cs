/*
 * Maps an RDL ReportItems element to ten lists for XmlSerializer, one for each item kind from Line
 * to CustomReportItem. On reading, each child element is placed in the list whose element name it
 * matches. Attributes and an element that fit no list go to AnyAttr and Any. On writing, each list
 * is written as its own block of sibling elements. Items of different kinds that were interleaved
 * in the input therefore come back grouped by kind. Each list property creates its collection on
 * first read, so callers may add to any of them directly.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace jaltaRen.RDL
{
	[Serializable()]
	[XmlType(TypeName="ReportItemsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class ReportItemsType 
	{				
		/// <summary>
		/// Keeps attributes that no member maps, so a read followed by a write does not drop them.
		/// </summary>
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;

		/// <summary>
		/// Public because XmlSerializer binds only public members. Line elements are read into and
		/// written from this field, while the LineCollection property is ignored by the serializer.
		/// </summary>
		[XmlElement(Type=typeof(LineType), ElementName="Line", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public LineTypeCollection __LineCollection;

		/// <summary>
		/// Returns the stored list or, when the field is null, creates an empty one and stores it.
		/// This also applies after null has been assigned, so later reads share one instance.
		/// </summary>
		[XmlIgnore()]
		public LineTypeCollection LineCollection 
		{
			get 
			{
				if (__LineCollection==null)
				{
					__LineCollection=new LineTypeCollection();
				}
				return __LineCollection;
			}
			set	
			{
				__LineCollection=value;
			}
		}

		/// <summary>
		/// Like every list field here, it matches only elements in the reportdefinition namespace,
		/// because Form is Qualified and the namespace is fixed.
		/// </summary>
		[XmlElement(Type=typeof(RectangleType), ElementName="Rectangle", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public RectangleTypeCollection __RectangleCollection;

		[XmlIgnore()]
		public RectangleTypeCollection RectangleCollection 
		{
			get 
			{
				if (__RectangleCollection==null)
				{
					__RectangleCollection=new RectangleTypeCollection();
				}
				return __RectangleCollection;
			}
			set	
			{
				__RectangleCollection=value;
			}
		}

		/// <summary>
		/// Textbox elements have their own list. An element lands in exactly one list, chosen by
		/// its name.
		/// </summary>
		[XmlElement(Type=typeof(TextboxType), ElementName="Textbox", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public TextboxTypeCollection __TextboxCollection;

		[XmlIgnore()]
		public TextboxTypeCollection TextboxCollection 
		{
			get 
			{
				if (__TextboxCollection==null)
				{
					__TextboxCollection=new TextboxTypeCollection();
				}
				return __TextboxCollection;
			}
			set	
			{
				__TextboxCollection=value;
			}
		}

		/// <summary>
		/// An empty list, such as one created just by reading ImageCollection, produces no Image
		/// elements on output.
		/// </summary>
		[XmlElement(Type=typeof(ImageType), ElementName="Image", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ImageTypeCollection __ImageCollection;

		[XmlIgnore()]
		public ImageTypeCollection ImageCollection 
		{
			get 
			{
				if (__ImageCollection==null)
				{
					__ImageCollection=new ImageTypeCollection();
				}
				return __ImageCollection;
			}
			set	
			{
				__ImageCollection=value;
			}
		}

		[XmlElement(Type=typeof(SubreportType), ElementName="Subreport", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SubreportTypeCollection __SubreportCollection;

		[XmlIgnore()]
		public SubreportTypeCollection SubreportCollection 
		{
			get 
			{
				if (__SubreportCollection==null)
				{
					__SubreportCollection=new SubreportTypeCollection();
				}
				return __SubreportCollection;
			}
			set	
			{
				__SubreportCollection=value;
			}
		}

		/// <summary>
		/// List here is the RDL element name; the items are ListType objects, not a .NET list.
		/// </summary>
		[XmlElement(Type=typeof(ListType), ElementName="List", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ListTypeCollection __ListCollection;

		[XmlIgnore()]
		public ListTypeCollection ListCollection 
		{
			get 
			{
				if (__ListCollection==null)
				{
					__ListCollection=new ListTypeCollection();
				}
				return __ListCollection;
			}
			set	
			{
				__ListCollection=value;
			}
		}

		/// <summary>
		/// Matrix and Table elements are kept apart even though both are data regions in RDL; each
		/// name maps to its own collection type.
		/// </summary>
		[XmlElement(Type=typeof(MatrixType), ElementName="Matrix", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MatrixTypeCollection __MatrixCollection;

		[XmlIgnore()]
		public MatrixTypeCollection MatrixCollection 
		{
			get 
			{
				if (__MatrixCollection==null)
				{
					__MatrixCollection=new MatrixTypeCollection();
				}
				return __MatrixCollection;
			}
			set	
			{
				__MatrixCollection=value;
			}
		}

		[XmlElement(Type=typeof(TableType), ElementName="Table", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public TableTypeCollection __TableCollection;

		[XmlIgnore()]
		public TableTypeCollection TableCollection 
		{
			get 
			{
				if (__TableCollection==null)
				{
					__TableCollection=new TableTypeCollection();
				}
				return __TableCollection;
			}
			set	
			{
				__TableCollection=value;
			}
		}

		/// <summary>
		/// Reading ChartCollection on an object that had no Chart elements allocates the list and
		/// stores it in the field.
		/// </summary>
		[XmlElement(Type=typeof(ChartType), ElementName="Chart", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ChartTypeCollection __ChartCollection;

		[XmlIgnore()]
		public ChartTypeCollection ChartCollection 
		{
			get 
			{
				if (__ChartCollection==null)
				{
					__ChartCollection=new ChartTypeCollection();
				}
				return __ChartCollection;
			}
			set	
			{
				__ChartCollection=value;
			}
		}

		/// <summary>
		/// CustomReportItem elements are the last named kind; any other element name falls through
		/// to Any.
		/// </summary>
		[XmlElement(Type=typeof(CustomReportItemType), ElementName="CustomReportItem", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public CustomReportItemTypeCollection __CustomReportItemCollection;

		[XmlIgnore()]
		public CustomReportItemTypeCollection CustomReportItemCollection 
		{
			get 
			{
				if (__CustomReportItemCollection==null)
				{
					__CustomReportItemCollection=new CustomReportItemTypeCollection();
				}
				return __CustomReportItemCollection;
			}
			set	
			{
				__CustomReportItemCollection=value;
			}
		}

		/// <summary>
		/// A single XmlElement field, not an array, used as the serializer's catch-all for a child
		/// element that matches none of the ten named kinds.
		/// </summary>
		[XmlAnyElement()]
		public System.Xml.XmlElement Any;
	}
}
