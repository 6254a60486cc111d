/*
 * Holds the CustomProperty child elements of an RDL CustomProperties element for XmlSerializer,
 * and gives callers list-style access to them. Each method reaches the items through the
 * CustomPropertyCollection property. That property builds an empty collection on first read, so no
 * member meets a null list and no call order is needed.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace jaltaRen.RDL
{
	[Serializable()]
	[XmlType(TypeName="CustomPropertiesType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class CustomPropertiesType 
	{				
		/// <summary>
		/// Receives attributes that no member maps, so they are kept through a read and write round
		/// trip.
		/// </summary>
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;


		/// <summary>
		/// DispId -4 is the COM enumerator id, which lets COM clients loop over the items with For
		/// Each.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)] 
			public System.Collections.IEnumerator GetEnumerator()
		{
			return CustomPropertyCollection.GetEnumerator();
		}

		
		/// <summary>
		/// Public because XmlSerializer binds only public members. Each item is written as a
		/// sibling CustomProperty element, with no wrapper element around the list.
		/// </summary>
		[XmlElement(Type=typeof(CustomPropertyType), ElementName="CustomProperty", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public CustomPropertyTypeCollection __CustomPropertyCollection;
		
		
		public CustomPropertyType Add( CustomPropertyType obj )
		{
			return CustomPropertyCollection.Add( obj  );
		}

			
		[XmlIgnore()]
		public CustomPropertyType this[int index]
		{
			get
			{
				return CustomPropertyCollection[index];
			}
		}

			
		[XmlIgnore()]
		public int Count
		{
			get
			{
				return CustomPropertyCollection.Count;
			}
		}

			
		public void Clear()
		{
			CustomPropertyCollection.Clear();
		}

			
		public CustomPropertyType Remove(int index)
		{
			CustomPropertyType obj = CustomPropertyCollection[index];

			CustomPropertyCollection.Remove( obj  );
			return obj;
		}

			
		/// <summary>
		/// The ArrayList cast makes the call use ArrayList.Remove. That method takes any object,
		/// removes the first equal entry and does nothing when no entry matches.
		/// </summary>
		public void Remove(object obj)
		{
			((System.Collections.ArrayList)CustomPropertyCollection).Remove( obj  );
		}


			
		/// <summary>
		/// XmlIgnore keeps the list from being written a second time beside the field. Assigning
		/// null is allowed: the next read stores a new empty collection.
		/// </summary>
		[XmlIgnore()]
		public CustomPropertyTypeCollection CustomPropertyCollection 
		{
			get 
			{
				if (__CustomPropertyCollection==null)
				{
					__CustomPropertyCollection=new CustomPropertyTypeCollection();
				}
				return __CustomPropertyCollection;
			}
			set	
			{
				__CustomPropertyCollection=value;
			}
		}
	}
}
