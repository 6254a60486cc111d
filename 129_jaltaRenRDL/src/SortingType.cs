/*
 * Holds the SortBy children of an RDL Sorting element. Its objects are the items of the Sorting
 * list in DynamicCategoriesType. XmlSerializer fills the public field, and the list-style members
 * all go through SortByCollection, which creates an empty collection the first time it is read.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace jaltaRen.RDL
{
	[Serializable()]
	[XmlType(TypeName="SortingType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class SortingType 
	{				
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;


		/// <summary>
		/// DispId -4 marks the COM enumerator, so COM callers can loop over the SortBy items.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)] 
			public System.Collections.IEnumerator GetEnumerator()
		{
			return SortByCollection.GetEnumerator();
		}

		
		/// <summary>
		/// Public for XmlSerializer; SortBy elements become direct children, with no wrapper
		/// element.
		/// </summary>
		[XmlElement(Type=typeof(SortByType), ElementName="SortBy", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public SortByTypeCollection __SortByCollection;
		
		
		public SortByType Add( SortByType obj )
		{
			return SortByCollection.Add( obj  );
		}

			
		[XmlIgnore()]
		public SortByType this[int index]
		{
			get
			{
				return SortByCollection[index];
			}
		}

			
		[XmlIgnore()]
		public int Count
		{
			get
			{
				return SortByCollection.Count;
			}
		}

			
		public void Clear()
		{
			SortByCollection.Clear();
		}

			
		/// <summary>
		/// Reads the item at index, removes it through the collection and returns that same item.
		/// </summary>
		public SortByType Remove(int index)
		{
			SortByType obj = SortByCollection[index];

			SortByCollection.Remove( obj  );
			return obj;
		}

			
		/// <summary>
		/// Binds ArrayList.Remove through the cast, which removes the first equal entry and ignores
		/// a missing one.
		/// </summary>
		public void Remove(object obj)
		{
			((System.Collections.ArrayList)SortByCollection).Remove( obj  );
		}


			
		/// <summary>
		/// A null field, whether never set or set to null, is replaced with an empty list on the
		/// next read.
		/// </summary>
		[XmlIgnore()]
		public SortByTypeCollection SortByCollection 
		{
			get 
			{
				if (__SortByCollection==null)
				{
					__SortByCollection=new SortByTypeCollection();
				}
				return __SortByCollection;
			}
			set	
			{
				__SortByCollection=value;
			}
		}
	}
}
