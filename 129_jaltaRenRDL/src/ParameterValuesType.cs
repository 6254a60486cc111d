/*
 * Wraps a list of parameter value elements. XmlSerializer fills the public field from repeated
 * ParameterValue children. The list-style members all go through the lazily created
 * ParameterValueCollection property, so none of them meets a null list, even on a freshly
 * constructed object.
 */
using System.Xml.Serialization;

namespace jaltaRen.RDL
{
	[System.Serializable()]
	[System.Xml.Serialization.XmlType(TypeName = "ParameterValuesType", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class ParameterValuesType
	{
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(ParameterValueType), ElementName="ParameterValue", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ParameterValueTypeCollection __ParameterValueCollection;
		
		/// <summary>
		/// DispId -4 is the COM identifier for enumeration, so COM clients can iterate the values;
		/// C# foreach also binds to this public method.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			return ParameterValueCollection.GetEnumerator();
		}
		
		public ParameterValueType Add(ParameterValueType obj)
		{
			return ParameterValueCollection.Add(obj);
		}
		
		[XmlIgnore()]
		public ParameterValueType this[int index]
		{
			get
			{
				return ParameterValueCollection[index];
			}
		}
		
		[XmlIgnore()]
		public int Count
		{
			get
			{
				return ParameterValueCollection.Count;
			}
		}
		
		public void Clear()
		{
			ParameterValueCollection.Clear();
		}
		
		/// <summary>
		/// The entry is fetched by index first, so a bad index fails in the indexer before anything
		/// is removed; the removal itself then goes by that entry, not by its position.
		/// </summary>
		public ParameterValueType Remove(int index)
		{
			ParameterValueType obj = ParameterValueCollection[index];
			ParameterValueCollection.Remove(obj);
			return obj;
		}
		
		/// <summary>
		/// Goes through ArrayList.Remove, which drops the first entry equal to obj and does nothing
		/// when none matches.
		/// </summary>
		public void Remove(object obj)
		{
			((System.Collections.ArrayList) ParameterValueCollection).Remove(obj);
		}
		
		
		[XmlIgnore()]
		public ParameterValueTypeCollection ParameterValueCollection
		{
			get
			{
				if ((this.__ParameterValueCollection == null))
				{
					this.__ParameterValueCollection = new ParameterValueTypeCollection();
				}
				return this.__ParameterValueCollection;
			}
			set
			{
				this.__ParameterValueCollection = value;
			}
		}
	}
}
