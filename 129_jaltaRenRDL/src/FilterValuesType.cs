/*
 * Wraps a flat list of FilterValue strings so the type itself behaves like a list. Enumeration,
 * indexing, Count, Add, Clear and Remove all forward to the lazily created FilterValueCollection,
 * which is also what the serializer reads and writes.
 */
namespace jaltaRen.RDL
{
	using System.Xml.Serialization;




	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[System.Serializable()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class FilterValuesType
	{
		
		[System.Xml.Serialization.XmlAnyAttributeAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;

		[System.Xml.Serialization.XmlElement("FilterValue", typeof(string))]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public FilterValueCollection __FilterValueCollection;

		/// <summary>
		/// DispId -4 marks this as the COM enumerator, letting COM callers iterate the values.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			return FilterValueCollection.GetEnumerator();
		}

		public string Add(string obj)
		{
			return FilterValueCollection.Add(obj);
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string this[int index] {
			get {
				return FilterValueCollection[index];
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public int Count {
			get {
				return FilterValueCollection.Count;
			}
		}

		public void Clear()
		{
			FilterValueCollection.Clear();
		}

		public string Remove(int index)
		{
			// The item is read before RemoveAt so it can be returned after the later items shift
			// down.
			string obj = FilterValueCollection[index];
			FilterValueCollection.RemoveAt(index);
			return obj;
		}

		/// <summary>
		/// Casts to ArrayList and uses its Remove, which drops the first equal item and leaves the
		/// list unchanged when none matches.
		/// </summary>
		public void Remove(object obj)
		{
			((System.Collections.ArrayList)(FilterValueCollection)).Remove(obj);
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public FilterValueCollection FilterValueCollection {
			get {
				if (__FilterValueCollection == null)
				{
					__FilterValueCollection = new FilterValueCollection();
				}
				return __FilterValueCollection;
			}
			set {
				__FilterValueCollection = value;
			}
		}
	}
}
