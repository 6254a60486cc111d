/*
 * Holds the StaticColumn children of an RDL StaticColumns element for XmlSerializer, and gives
 * list access to them. The Add, indexer, Count, Clear, Remove and enumerator members share one
 * collection reached through StaticColumnCollection. That getter creates the collection whenever
 * the field is null, so callers need no setup call before using the list.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace jaltaRen.RDL
{
	[Serializable()]
	[XmlType(TypeName="StaticColumnsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class StaticColumnsType 
	{				
		/// <summary>
		/// Collects unmapped attributes so they are written back on output.
		/// </summary>
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;


		/// <summary>
		/// DispId -4 is the COM enumerator id, letting COM clients use For Each over the columns.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)] 
			public System.Collections.IEnumerator GetEnumerator()
		{
			return StaticColumnCollection.GetEnumerator();
		}

		
		/// <summary>
		/// XmlElement on the collection field writes each StaticColumn as a sibling element without
		/// a wrapper.
		/// </summary>
		[XmlElement(Type=typeof(StaticColumnType), ElementName="StaticColumn", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public StaticColumnTypeCollection __StaticColumnCollection;
		
		
		public StaticColumnType Add( StaticColumnType obj )
		{
			return StaticColumnCollection.Add( obj  );
		}

			
		[XmlIgnore()]
		public StaticColumnType this[int index]
		{
			get
			{
				return StaticColumnCollection[index];
			}
		}

			
		[XmlIgnore()]
		public int Count
		{
			get
			{
				return StaticColumnCollection.Count;
			}
		}

			
		public void Clear()
		{
			StaticColumnCollection.Clear();
		}

			
		/// <summary>
		/// Looks up the column at index, removes it through the collection and returns it.
		/// </summary>
		public StaticColumnType Remove(int index)
		{
			StaticColumnType obj = StaticColumnCollection[index];

			StaticColumnCollection.Remove( obj  );
			return obj;
		}

			
		/// <summary>
		/// Casting to ArrayList selects ArrayList.Remove, which accepts any object and ignores one
		/// that is not present.
		/// </summary>
		public void Remove(object obj)
		{
			((System.Collections.ArrayList)StaticColumnCollection).Remove( obj  );
		}


			
		/// <summary>
		/// XmlIgnore stops the list from being serialized twice. If the setter is given null, the
		/// next get stores a fresh empty collection.
		/// </summary>
		[XmlIgnore()]
		public StaticColumnTypeCollection StaticColumnCollection 
		{
			get 
			{
				if (__StaticColumnCollection==null)
				{
					__StaticColumnCollection=new StaticColumnTypeCollection();
				}
				return __StaticColumnCollection;
			}
			set	
			{
				__StaticColumnCollection=value;
			}
		}
	}
}
