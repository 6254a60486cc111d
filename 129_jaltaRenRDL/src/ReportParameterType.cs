/*
 * Maps an RDL ReportParameter element for XmlSerializer. The mapping covers its Name attribute,
 * one list for each child element kind, and catch-alls for unknown attributes and an unmatched
 * element. Each child kind is held as a collection, even the ones such as Nullable or Hidden that
 * carry a single flag, so the type accepts zero or several of each and sets no count limit. The
 * serializer works on the public underscore fields. The XmlIgnore properties after them wrap those
 * fields, and all of them except Name create an empty collection on first read.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace jaltaRen.RDL
{
	[Serializable()]
	[XmlType(TypeName="ReportParameterType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class ReportParameterType 
	{				
		/// <summary>
		/// Written as the Name attribute with the XML Schema normalizedString type. A null value
		/// means the attribute is left out on writing.
		/// </summary>
		[XmlAttribute(AttributeName="Name", DataType="normalizedString")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Name;
		
		/// <summary>
		/// Unmapped attributes are stored here and written back, so they survive a round trip.
		/// </summary>
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;

		/// <summary>
		/// DataType elements map to items of the DataType type, collected in order of appearance.
		/// </summary>
		[XmlElement(Type=typeof(DataType), ElementName="DataType", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public DataTypeCollection __DataTypeCollection;

		/// <summary>
		/// Type bool with DataType boolean makes the text of each Nullable element an xs:boolean.
		/// It is written as true or false and read back through XmlConvert, which also accepts 1
		/// and 0.
		/// </summary>
		[XmlElement(Type=typeof(bool), ElementName="Nullable", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public NullableCollection __NullableCollection;

		[XmlElement(Type=typeof(DefaultValueType), ElementName="DefaultValue", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public DefaultValueTypeCollection __DefaultValueCollection;

		/// <summary>
		/// Same boolean mapping as Nullable, applied to each AllowBlank element.
		/// </summary>
		[XmlElement(Type=typeof(bool), ElementName="AllowBlank", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public AllowBlankCollection __AllowBlankCollection;

		/// <summary>
		/// Prompt items are strings, each taken from the text of one Prompt element.
		/// </summary>
		[XmlElement(Type=typeof(string), ElementName="Prompt", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public PromptCollection __PromptCollection;

		/// <summary>
		/// ValidValues children are kept as ValidValuesType items, so several may be present.
		/// </summary>
		[XmlElement(Type=typeof(ValidValuesType), ElementName="ValidValues", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ValidValuesTypeCollection __ValidValuesCollection;

		/// <summary>
		/// Hidden uses the same xs:boolean mapping as the other flag elements.
		/// </summary>
		[XmlElement(Type=typeof(bool), ElementName="Hidden", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public HiddenCollection __HiddenCollection;

		[XmlElement(Type=typeof(bool), ElementName="MultiValue", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MultiValueCollection __MultiValueCollection;

		/// <summary>
		/// UsedInQuery elements map to the UsedInQuery type rather than bool, unlike the flag
		/// elements above.
		/// </summary>
		[XmlElement(Type=typeof(UsedInQuery), ElementName="UsedInQuery", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public UsedInQueryCollection __UsedInQueryCollection;

		/// <summary>
		/// Catch-all for one child element that no field above matches, such as an element from
		/// another namespace.
		/// </summary>
		[XmlAnyElement()]
		public System.Xml.XmlElement Any;

		/// <summary>
		/// A plain wrapper with no lazy creation, so Name stays null until it is set or read from
		/// the attribute.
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
				__Name=value;
			}
		}

		/// <summary>
		/// When the field is null, the getter creates an empty list and stores it. For example, if
		/// the setter is given null, the next get returns a new, empty DataTypeCollection.
		/// </summary>
		[XmlIgnore()]
		public DataTypeCollection DataTypeCollection 
		{
			get 
			{
				if (__DataTypeCollection==null)
				{
					__DataTypeCollection=new DataTypeCollection();
				}
				return __DataTypeCollection;
			}
			set	
			{
				__DataTypeCollection=value;
			}
		}

		[XmlIgnore()]
		public NullableCollection NullableCollection 
		{
			get 
			{
				if (__NullableCollection==null)
				{
					__NullableCollection=new NullableCollection();
				}
				return __NullableCollection;
			}
			set	
			{
				__NullableCollection=value;
			}
		}

		[XmlIgnore()]
		public DefaultValueTypeCollection DefaultValueCollection 
		{
			get 
			{
				if (__DefaultValueCollection==null)
				{
					__DefaultValueCollection=new DefaultValueTypeCollection();
				}
				return __DefaultValueCollection;
			}
			set	
			{
				__DefaultValueCollection=value;
			}
		}

		/// <summary>
		/// AllowBlank is held as a list of bools, so the caller decides which entry counts when
		/// there are several.
		/// </summary>
		[XmlIgnore()]
		public AllowBlankCollection AllowBlankCollection 
		{
			get 
			{
				if (__AllowBlankCollection==null)
				{
					__AllowBlankCollection=new AllowBlankCollection();
				}
				return __AllowBlankCollection;
			}
			set	
			{
				__AllowBlankCollection=value;
			}
		}

		[XmlIgnore()]
		public PromptCollection PromptCollection 
		{
			get 
			{
				if (__PromptCollection==null)
				{
					__PromptCollection=new PromptCollection();
				}
				return __PromptCollection;
			}
			set	
			{
				__PromptCollection=value;
			}
		}

		[XmlIgnore()]
		public ValidValuesTypeCollection ValidValuesCollection 
		{
			get 
			{
				if (__ValidValuesCollection==null)
				{
					__ValidValuesCollection=new ValidValuesTypeCollection();
				}
				return __ValidValuesCollection;
			}
			set	
			{
				__ValidValuesCollection=value;
			}
		}

		/// <summary>
		/// As with the other wrappers, reading this property on an object without Hidden elements
		/// leaves an empty list in the field.
		/// </summary>
		[XmlIgnore()]
		public HiddenCollection HiddenCollection 
		{
			get 
			{
				if (__HiddenCollection==null)
				{
					__HiddenCollection=new HiddenCollection();
				}
				return __HiddenCollection;
			}
			set	
			{
				__HiddenCollection=value;
			}
		}

		[XmlIgnore()]
		public MultiValueCollection MultiValueCollection 
		{
			get 
			{
				if (__MultiValueCollection==null)
				{
					__MultiValueCollection=new MultiValueCollection();
				}
				return __MultiValueCollection;
			}
			set	
			{
				__MultiValueCollection=value;
			}
		}

		/// <summary>
		/// Only shapes access to the field; the serializer reads and writes UsedInQuery through the
		/// field alone.
		/// </summary>
		[XmlIgnore()]
		public UsedInQueryCollection UsedInQueryCollection 
		{
			get 
			{
				if (__UsedInQueryCollection==null)
				{
					__UsedInQueryCollection=new UsedInQueryCollection();
				}
				return __UsedInQueryCollection;
			}
			set	
			{
				__UsedInQueryCollection=value;
			}
		}
	}
}
