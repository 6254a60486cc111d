/*
 * A list-like wrapper over repeated Value string elements, built the same way as the filter
 * values. Every member forwards to ValueCollection, whose getter creates the list on first use, so
 * calls work on a new or freshly deserialized instance that holds no values.
 */
namespace jaltaRen.RDL
{
	using System.Xml.Serialization;




	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[System.Serializable()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class ValuesType
	{
		
		[System.Xml.Serialization.XmlAnyAttributeAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;

		[System.Xml.Serialization.XmlElement("Value", typeof(string))]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ValueCollection __ValueCollection;

		[System.Runtime.InteropServices.DispId(-4)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			return ValueCollection.GetEnumerator();
		}

		public string Add(string obj)
		{
			return ValueCollection.Add(obj);
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public string this[int index] {
			get {
				return ValueCollection[index];
			}
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public int Count {
			get {
				return ValueCollection.Count;
			}
		}

		public void Clear()
		{
			ValueCollection.Clear();
		}

		/// <summary>
		/// Returns the removed string so callers can move or reinsert it; reading it first matters
		/// because RemoveAt shifts the later items down.
		/// </summary>
		public string Remove(int index)
		{
			string obj = ValueCollection[index];
			ValueCollection.RemoveAt(index);
			return obj;
		}

		/// <summary>
		/// This overload matches by equality through ArrayList's Remove, so an argument that equals
		/// no item removes nothing.
		/// </summary>
		public void Remove(object obj)
		{
			((System.Collections.ArrayList)(ValueCollection)).Remove(obj);
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public ValueCollection ValueCollection {
			get {
				if (__ValueCollection == null)
				{
					__ValueCollection = new ValueCollection();
				}
				return __ValueCollection;
			}
			set {
				__ValueCollection = value;
			}
		}
	}
}
