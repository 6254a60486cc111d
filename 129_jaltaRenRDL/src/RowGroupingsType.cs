/*
 * Holds the RowGrouping children of an RDL RowGroupings element for XmlSerializer, and lets
 * callers add, index, count, clear and remove them. Every method goes through
 * RowGroupingCollection. Its getter creates and stores an empty list when the field is null, so no
 * member sees a null list, even after null has been assigned.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace jaltaRen.RDL
{
	[Serializable()]
	[XmlType(TypeName="RowGroupingsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class RowGroupingsType 
	{				
		/// <summary>
		/// Stores attributes the serializer cannot map, so they are written back unchanged.
		/// </summary>
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;


		/// <summary>
		/// DispId -4 is the COM new-enumerator id, so COM clients can use For Each over the
		/// groupings.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)] 
			public System.Collections.IEnumerator GetEnumerator()
		{
			return RowGroupingCollection.GetEnumerator();
		}

		
		/// <summary>
		/// Each item is written as a sibling RowGrouping element, with no wrapper element.
		/// </summary>
		[XmlElement(Type=typeof(RowGroupingType), ElementName="RowGrouping", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public RowGroupingTypeCollection __RowGroupingCollection;
		
		
		public RowGroupingType Add( RowGroupingType obj )
		{
			return RowGroupingCollection.Add( obj  );
		}

			
		[XmlIgnore()]
		public RowGroupingType this[int index]
		{
			get
			{
				return RowGroupingCollection[index];
			}
		}

			
		[XmlIgnore()]
		public int Count
		{
			get
			{
				return RowGroupingCollection.Count;
			}
		}

			
		public void Clear()
		{
			RowGroupingCollection.Clear();
		}

			
		/// <summary>
		/// Fetches the grouping at index, removes it through the collection and returns it so the
		/// caller keeps the instance.
		/// </summary>
		public RowGroupingType Remove(int index)
		{
			RowGroupingType obj = RowGroupingCollection[index];

			RowGroupingCollection.Remove( obj  );
			return obj;
		}

			
		/// <summary>
		/// The ArrayList cast uses ArrayList.Remove, which takes any object and does nothing when
		/// it is absent.
		/// </summary>
		public void Remove(object obj)
		{
			((System.Collections.ArrayList)RowGroupingCollection).Remove( obj  );
		}


			
		[XmlIgnore()]
		public RowGroupingTypeCollection RowGroupingCollection 
		{
			get 
			{
				if (__RowGroupingCollection==null)
				{
					__RowGroupingCollection=new RowGroupingTypeCollection();
				}
				return __RowGroupingCollection;
			}
			set	
			{
				__RowGroupingCollection=value;
			}
		}
	}
}
