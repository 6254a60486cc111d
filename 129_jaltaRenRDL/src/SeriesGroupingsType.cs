/*
 * Wraps the list of series grouping elements. XmlSerializer fills the public field from repeated
 * SeriesGrouping children, while the list-style members delegate to the SeriesGroupingCollection
 * property. That property creates an empty collection on first use, so none of them meets null.
 */
using System.Xml.Serialization;

namespace jaltaRen.RDL
{
	[System.Serializable()]
	[System.Xml.Serialization.XmlType(TypeName = "SeriesGroupingsType", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class SeriesGroupingsType
	{
		/// <summary>
		/// Keeps attributes that match no member, so they survive a load-and-save round trip.
		/// </summary>
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;
		
		[System.Xml.Serialization.XmlElementAttribute(Type=typeof(SeriesGroupingType), ElementName="SeriesGrouping", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public SeriesGroupingTypeCollection __SeriesGroupingCollection;
		
		/// <summary>
		/// DispId -4 marks this as the COM enumerator; C# foreach also finds it by name.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)]
		public System.Collections.IEnumerator GetEnumerator()
		{
			return SeriesGroupingCollection.GetEnumerator();
		}
		
		public SeriesGroupingType Add(SeriesGroupingType obj)
		{
			return SeriesGroupingCollection.Add(obj);
		}
		
		[XmlIgnore()]
		public SeriesGroupingType this[int index]
		{
			get
			{
				return SeriesGroupingCollection[index];
			}
		}
		
		[XmlIgnore()]
		public int Count
		{
			get
			{
				return SeriesGroupingCollection.Count;
			}
		}
		
		/// <summary>
		/// Empties the list but keeps the same collection object, so references taken earlier from
		/// SeriesGroupingCollection stay valid.
		/// </summary>
		public void Clear()
		{
			SeriesGroupingCollection.Clear();
		}
		
		/// <summary>
		/// Throws for an index outside 0..Count-1 before anything is removed; removal is by position,
		/// so only the entry at the given index is removed.
		/// </summary>
		public SeriesGroupingType Remove(int index)
		{
			SeriesGroupingType obj = SeriesGroupingCollection[index];
			((System.Collections.ArrayList) SeriesGroupingCollection).RemoveAt(index);
			return obj;
		}
		
		/// <summary>
		/// Uses ArrayList.Remove, so only the first entry equal to obj is removed, and an obj that
		/// is not present is ignored without error.
		/// </summary>
		public void Remove(object obj)
		{
			((System.Collections.ArrayList) SeriesGroupingCollection).Remove(obj);
		}
		
		
		[XmlIgnore()]
		public SeriesGroupingTypeCollection SeriesGroupingCollection
		{
			get
			{
				if ((this.__SeriesGroupingCollection == null))
				{
					this.__SeriesGroupingCollection = new SeriesGroupingTypeCollection();
				}
				return this.__SeriesGroupingCollection;
			}
			// Assigning null is allowed; the getter swaps in a fresh empty collection on the next
			// read.
			set
			{
				this.__SeriesGroupingCollection = value;
			}
		}
	}
}
