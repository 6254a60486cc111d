/*
 * Models a chart data label element for XmlSerializer in the same shape as the grouping type. Each
 * child element maps to a flat collection field, and a lazily created wrapper property exposes it.
 * Unmapped attributes and elements are kept in AnyAttr and Any so they survive a round trip. The
 * serializer touches only the fields, while the properties never return null, so code can add
 * items to them directly.
 */
namespace jaltaRen.RDL
{
	using System.Xml.Serialization;




	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[System.Serializable()]
	[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
	public class DataLabelType {
    		
		[System.Xml.Serialization.XmlAnyAttributeAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;

		[System.Xml.Serialization.XmlElement("Visible", typeof(bool))]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public VisibleCollection __VisibleCollection;

		[System.Xml.Serialization.XmlElement("Style", typeof(StyleType))]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public StyleTypeCollection __StyleCollection;

		[System.Xml.Serialization.XmlElement("Value", typeof(string))]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ValueCollection __ValueCollection;

		/// <summary>
		/// Items are read as Position2 even though the element is named Position; the element name,
		/// not the type name, decides which XML binds here.
		/// </summary>
		[System.Xml.Serialization.XmlElement("Position", typeof(Position2))]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public PositionCollection __PositionCollection;

		/// <summary>
		/// DataType integer maps the unbounded XSD integer type, which XmlSerializer accepts only
		/// as a string member, so rotation values stay as text and any conversion to a number is
		/// left to the caller.
		/// </summary>
		[System.Xml.Serialization.XmlElement("Rotation", typeof(string), DataType="integer")]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public RotationCollection __RotationCollection;

		/// <summary>
		/// Holds an element that matches no member instead of dropping it.
		/// </summary>
		[System.Xml.Serialization.XmlAnyElementAttribute()]
		public System.Xml.XmlElement Any;

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public VisibleCollection VisibleCollection {
			get {
				if (__VisibleCollection == null)
				{
					// The first read allocates the collection, so a label read with no Visible
					// elements still yields a usable, empty collection.
					__VisibleCollection = new VisibleCollection();
				}
				return __VisibleCollection;
			}
			set {
				__VisibleCollection = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public StyleTypeCollection StyleCollection {
			get {
				if (__StyleCollection == null)
				{
					__StyleCollection = new StyleTypeCollection();
				}
				return __StyleCollection;
			}
			set {
				__StyleCollection = value;
			}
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
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public PositionCollection PositionCollection {
			get {
				if (__PositionCollection == null)
				{
					__PositionCollection = new PositionCollection();
				}
				return __PositionCollection;
			}
			set {
				__PositionCollection = value;
			}
		}
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public RotationCollection RotationCollection {
			get {
				if (__RotationCollection == null)
				{
					__RotationCollection = new RotationCollection();
				}
				return __RotationCollection;
			}
			set {
				__RotationCollection = value;
			}
		}
	}
}
