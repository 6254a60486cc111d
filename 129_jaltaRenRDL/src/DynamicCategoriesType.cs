/*
 * Maps an RDL DynamicCategories element to three lists that XmlSerializer fills: Grouping, Sorting
 * and Label children, plus catch-alls for unknown attributes and for an unmatched element. On
 * reading, each child element goes into the list whose element name and namespace it matches. On
 * writing, each list is emitted as a run of sibling elements. Every public property creates its
 * list on first read, so callers can add items without checking for null.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace jaltaRen.RDL
{
	[Serializable()]
	[XmlType(TypeName="DynamicCategoriesType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class DynamicCategoriesType 
	{				
		/// <summary>
		/// Collects attributes that no member maps, so they are written back on output.
		/// </summary>
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;

		/// <summary>
		/// Public so XmlSerializer binds it. The GroupingCollection property below is XmlIgnore and
		/// only wraps this field.
		/// </summary>
		[XmlElement(Type=typeof(GroupingType), ElementName="Grouping", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public GroupingTypeCollection __GroupingCollection;

		[XmlIgnore()]
		public GroupingTypeCollection GroupingCollection 
		{
			get 
			{
				if (__GroupingCollection==null)
				{
					__GroupingCollection=new GroupingTypeCollection();
				}
				return __GroupingCollection;
			}
			set	
			{
				__GroupingCollection=value;
			}
		}

		/// <summary>
		/// Each item is a SortingType, which in turn holds SortBy elements.
		/// </summary>
		[XmlElement(Type=typeof(SortingType), ElementName="Sorting", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SortingTypeCollection __SortingCollection;

		[XmlIgnore()]
		public SortingTypeCollection SortingCollection 
		{
			get 
			{
				if (__SortingCollection==null)
				{
					__SortingCollection=new SortingTypeCollection();
				}
				return __SortingCollection;
			}
			set	
			{
				__SortingCollection=value;
			}
		}

		/// <summary>
		/// Label items are plain strings, each read from and written as the text of one Label
		/// element.
		/// </summary>
		[XmlElement(Type=typeof(string), ElementName="Label", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public LabelCollection __LabelCollection;

		[XmlIgnore()]
		public LabelCollection LabelCollection 
		{
			get 
			{
				if (__LabelCollection==null)
				{
					__LabelCollection=new LabelCollection();
				}
				return __LabelCollection;
			}
			set	
			{
				__LabelCollection=value;
			}
		}

		/// <summary>
		/// Takes a child element that matches none of the named members, for example a known name
		/// in another namespace.
		/// </summary>
		[XmlAnyElement()]
		public System.Xml.XmlElement Any;
	}
}
