/*
 * Models one grouping element of a report definition for XmlSerializer. Each repeatable child
 * element maps onto a double-underscore collection field, and unrecognised attributes and elements
 * are kept, so a document read in and written back does not lose them. Each field has a public
 * wrapper property that the serializer ignores. The wrapper creates an empty collection on first
 * read, so callers can add items without checking for null. The serializer reads and fills the
 * fields directly, so once either side is touched, field and property share one collection
 * instance.
 */
namespace jaltaRen.RDL
{
	using System.Xml.Serialization;




	/// <summary>
	/// The namespace on XmlType must match the document being read; elements in another namespace
	/// are not bound to the named fields.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[System.Serializable()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class DataGroupingType {
    		
		/// <summary>
		/// Receives every attribute on the element that no member maps, so writing the object back
		/// keeps them.
		/// </summary>
		[System.Xml.Serialization.XmlAnyAttributeAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;

		/// <summary>
		/// An XmlElement attribute on a collection field makes the serializer write each item as
		/// its own sibling Static element holding a bool, with no wrapping element; the typeof
		/// argument gives the item type.
		/// </summary>
		[System.Xml.Serialization.XmlElement("Static", typeof(bool))]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public StaticCollection __StaticCollection;

		[System.Xml.Serialization.XmlElement("Grouping", typeof(GroupingType))]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public GroupingTypeCollection __GroupingCollection;

		[System.Xml.Serialization.XmlElement("Sorting", typeof(SortingType))]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public SortingTypeCollection __SortingCollection;

		[System.Xml.Serialization.XmlElement("Subtotal", typeof(bool))]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public SubtotalCollection __SubtotalCollection;

		[System.Xml.Serialization.XmlElement("CustomProperties", typeof(CustomPropertiesType))]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public CustomPropertiesTypeCollection __CustomPropertiesCollection;

		[System.Xml.Serialization.XmlElement("DataGroupings", typeof(DataGroupingsType))]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public DataGroupingsTypeCollection __DataGroupingsCollection;

		[System.Xml.Serialization.XmlAnyElementAttribute()]
		public System.Xml.XmlElement Any;

		/// <summary>
		/// Ignored by the serializer so the same items are not written twice, once through the
		/// field and once through the property.
		/// </summary>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public StaticCollection StaticCollection {
			get {
				// The null check makes the getter lazy: assigning null through the setter only
				// means the next read builds a fresh empty collection.
				if (__StaticCollection == null)
				{
					__StaticCollection = new StaticCollection();
				}
				return __StaticCollection;
			}
			set {
				__StaticCollection = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public GroupingTypeCollection GroupingCollection {
			get {
				if (__GroupingCollection == null)
				{
					__GroupingCollection = new GroupingTypeCollection();
				}
				return __GroupingCollection;
			}
			set {
				__GroupingCollection = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public SortingTypeCollection SortingCollection {
			get {
				if (__SortingCollection == null)
				{
					__SortingCollection = new SortingTypeCollection();
				}
				return __SortingCollection;
			}
			set {
				__SortingCollection = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public SubtotalCollection SubtotalCollection {
			get {
				if (__SubtotalCollection == null)
				{
					__SubtotalCollection = new SubtotalCollection();
				}
				return __SubtotalCollection;
			}
			set {
				__SubtotalCollection = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public CustomPropertiesTypeCollection CustomPropertiesCollection {
			get {
				if (__CustomPropertiesCollection == null)
				{
					__CustomPropertiesCollection = new CustomPropertiesTypeCollection();
				}
				return __CustomPropertiesCollection;
			}
			set {
				__CustomPropertiesCollection = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public DataGroupingsTypeCollection DataGroupingsCollection {
			get {
				if (__DataGroupingsCollection == null)
				{
					__DataGroupingsCollection = new DataGroupingsTypeCollection();
				}
				return __DataGroupingsCollection;
			}
			set {
				__DataGroupingsCollection = value;
			}
		}
	}
}
