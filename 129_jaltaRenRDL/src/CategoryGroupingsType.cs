/*
 * Wraps a list of CategoryGrouping items so that XmlSerializer reads and writes them as repeated
 * CategoryGrouping elements directly under this element, while unknown attributes are kept in
 * AnyAttr. Every list operation goes through the CategoryGroupingCollection property, which
 * creates an empty collection on first use, so the class works right after construction or after
 * reading XML that had no CategoryGrouping children.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace jaltaRen.RDL
{
	
	/// <remarks/>
	[System.Xml.Serialization.XmlType(TypeName="CategoryGroupingsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[System.SerializableAttribute()]
	[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
	public class CategoryGroupingsType
	{
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAnyAttributeAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;

		/// <summary>
		/// The serializer fills this field from the XML. Other code should use
		/// CategoryGroupingCollection instead, because that property never returns null.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("CategoryGrouping", Type=typeof(CategoryGroupingType), IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public CategoryGroupingTypeCollection __CategoryGroupingCollection;
				
		/// <summary>
		/// DispId -4 marks this as the COM enumerator member. The public GetEnumerator also lets
		/// foreach run over the wrapper directly.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		public IEnumerator GetEnumerator()
		{
			return CategoryGroupingCollection.GetEnumerator();
		}


		public CategoryGroupingType Add (CategoryGroupingType obj) 
		{		
			return CategoryGroupingCollection.Add(obj);
		}
		
		[XmlIgnore()]
		public CategoryGroupingType this[int index]
		{
			get
			{
				return CategoryGroupingCollection[index];
			}
		}

		[XmlIgnore()]
		public int Count
		{
			get
			{
				return CategoryGroupingCollection.Count;
			}
		}	
		
		public void Clear()
		{
			CategoryGroupingCollection.Clear();
		}

		/// <summary>
		/// Reads the item by index before removing it by reference, so the caller gets back the
		/// object that was taken out.
		/// </summary>
		public CategoryGroupingType Remove(int index)			
		{
			//assign local var to hold this item
			CategoryGroupingType obj = CategoryGroupingCollection[index];
			//remove it from the array
			CategoryGroupingCollection.Remove(obj);
			//return the object
			return obj;
		}

		public void Remove(object obj)
		{
			CategoryGroupingCollection.Remove(obj);
		}


		/// <summary>
		/// XmlIgnore keeps the list from being written twice, since the field above already carries
		/// the element mapping.
		/// </summary>
		[XmlIgnore()]
		public CategoryGroupingTypeCollection CategoryGroupingCollection
		{
			get
			{
				if (__CategoryGroupingCollection == null)
				{
					__CategoryGroupingCollection = new CategoryGroupingTypeCollection();				
				}
				return __CategoryGroupingCollection;
			}
			// Null may be assigned; the next read replaces it with a new empty collection.
			set
			{
				__CategoryGroupingCollection = value;
			}
		}


	}
}
