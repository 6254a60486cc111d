/*
 * Maps one custom property element for XmlSerializer, which fills and writes the public fields.
 * The two XmlIgnore properties expose the same Name and Value collections to code and create an
 * empty one on first read, so callers get a collection rather than null.
 */
using System.Xml.Serialization;

namespace jaltaRen.RDL
{
	[System.Serializable()]
	[System.Xml.Serialization.XmlType(TypeName = "CustomPropertyType", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class CustomPropertyType
	{
		/// <summary>
		/// Collects attributes that no member claims, so they are written back on save instead of
		/// being dropped.
		/// </summary>
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Name", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public NameCollection __NameCollection;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), ElementName="Value", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ValueCollection __ValueCollection;
		
		/// <summary>
		/// Only one unmatched child element fits here, since the field is a single XmlElement and
		/// not an array.
		/// </summary>
		[System.Xml.Serialization.XmlAnyElementAttribute()]
		public System.Xml.XmlElement Any;
		
		[XmlIgnore()]
		public NameCollection NameCollection
		{
			get
			{
				// A setter may store null; the next read then replaces it with a new empty
				// collection.
				if ((this.__NameCollection == null))
				{
					this.__NameCollection = new NameCollection();
				}
				return this.__NameCollection;
			}
			set
			{
				this.__NameCollection = value;
			}
		}
		
		[XmlIgnore()]
		public ValueCollection ValueCollection
		{
			get
			{
				if ((this.__ValueCollection == null))
				{
					this.__ValueCollection = new ValueCollection();
				}
				return this.__ValueCollection;
			}
			set
			{
				this.__ValueCollection = value;
			}
		}
	}
}
