/*
 * Wraps a list of DataSetType entries for XML serialization and gives callers list-style access to
 * it. Every member goes through the DataSetCollection property, which creates the backing
 * collection on first read, so Add, Count, the indexer and enumeration work on a new object
 * without any setup call first.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Runtime.InteropServices;
namespace jaltaRen.RDL
{
	/// <summary>
	///DataSets used in the report.
	///</summary>
	[Serializable()]
	[XmlType(TypeName="DataSetsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class DataSetsType
	{
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;

		[XmlElement(Type=typeof(DataSetType), ElementName="DataSet", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public DataSetTypeCollection __DataSetCollection;

		/// <summary>
		/// DispId -4 marks this as the COM enumerator, so COM clients can walk the data sets with
		/// For Each.
		/// </summary>
		[DispId(-4)]
		public IEnumerator GetEnumerator() {
			return DataSetCollection.GetEnumerator();
		}

		public DataSetType  Add(DataSetType obj)
		{
			return DataSetCollection.Add(obj);
		}
    
		[XmlIgnore()]
		public DataSetType this[System.Int32 index] {
			get {
				return DataSetCollection[index];
			}
		}
		[XmlIgnore()]
		public int Count {
			get {
				return DataSetCollection.Count;
			}
		}

		public void Clear() {
			DataSetCollection.Clear();
		}
		/// <summary>
		/// Looks up the item at index, then removes it by value rather than by position, and hands
		/// the removed item back.
		/// </summary>
		public DataSetType Remove(int index) {
			DataSetType o = DataSetCollection[index];
			DataSetCollection.Remove(o);
			return o;
		}

		public void Remove(object obj) {
			((ArrayList)DataSetCollection).Remove(obj);
		}

		[XmlIgnore()]
		public DataSetTypeCollection DataSetCollection
		{
			get {
				if (__DataSetCollection == null) {
					__DataSetCollection = new DataSetTypeCollection();
				}
				return __DataSetCollection;
			}
			set {
				 __DataSetCollection = value;
			}
		}
	}
}
