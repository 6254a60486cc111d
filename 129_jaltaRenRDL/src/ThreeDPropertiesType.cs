/*
 * Maps the three-dimensional settings of a chart to and from XML through XmlSerializer. Each
 * setting is stored as a collection in a public double-underscore field that the serializer uses,
 * and a property marked XmlIgnore returns the same collection, creating an empty one first when
 * the field is null. The element types mix booleans, unsigned integers, arbitrary-size integers
 * held as text and enums, and each type decides what input is accepted on load.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace jaltaRen.RDL
{
	/// <summary>
	///The Chart ThreeDProperties element specifies the rendering context for 3D charts.
	///</summary>
	[Serializable()]
	[XmlType(TypeName="ThreeDPropertiesType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class ThreeDPropertiesType
	{
		/// <summary>
		/// Collects attributes on the element that match no member so they are written back
		/// unchanged on the next save.
		/// </summary>
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;

		/// <summary>
		/// Enabled and Clustered use the XML boolean type, so true, false, 1 and 0 are all read
		/// correctly, and values are written as true or false.
		/// </summary>
		[XmlElement(Type=typeof(System.Boolean), ElementName="Enabled", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public EnabledCollection __EnabledCollection;

		/// <summary>
		/// Items are enum values serialized by their XML names; text in the document that names no
		/// member of ProjectionMode makes deserialization throw.
		/// </summary>
		[XmlElement(Type=typeof(ProjectionMode), ElementName="ProjectionMode", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ProjectionModeCollection __ProjectionModeCollection;

		/// <summary>
		/// The integer schema type has no size limit, so XmlSerializer keeps it as text: an angle
		/// written as 30 is stored as the string "30" and callers must parse it themselves.
		/// </summary>
		[XmlElement(Type=typeof(System.String), ElementName="Rotation", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="integer", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public RotationCollection __RotationCollection;

		[XmlElement(Type=typeof(System.String), ElementName="Inclination", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="integer", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public InclinationCollection __InclinationCollection;

		/// <summary>
		/// Perspective and the ratio, depth and thickness settings below are uint with the
		/// unsignedInt type, so they range from 0 to 4294967295 and a negative number in the XML
		/// fails to load.
		/// </summary>
		[XmlElement(Type=typeof(uint), ElementName="Perspective", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="unsignedInt", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public PerspectiveCollection __PerspectiveCollection;

		[XmlElement(Type=typeof(uint), ElementName="HeightRatio", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="unsignedInt", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public HeightRatioCollection __HeightRatioCollection;

		[XmlElement(Type=typeof(uint), ElementName="DepthRatio", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="unsignedInt", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public DepthRatioCollection __DepthRatioCollection;

		/// <summary>
		/// Shading and DrawingStyle, like ProjectionMode, are enums, so only their declared values
		/// can appear.
		/// </summary>
		[XmlElement(Type=typeof(Shading), ElementName="Shading", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ShadingCollection __ShadingCollection;

		[XmlElement(Type=typeof(uint), ElementName="GapDepth", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="unsignedInt", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public GapDepthCollection __GapDepthCollection;

		[XmlElement(Type=typeof(uint), ElementName="WallThickness", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="unsignedInt", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public WallThicknessCollection __WallThicknessCollection;

		[XmlElement(Type=typeof(DrawingStyle), ElementName="DrawingStyle", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public DrawingStyleCollection __DrawingStyleCollection;

		[XmlElement(Type=typeof(System.Boolean), ElementName="Clustered", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ClusteredCollection __ClusteredCollection;

		/// <summary>
		/// Receives an element inside ThreeDProperties that none of the fields above maps, so it is
		/// not silently lost on load.
		/// </summary>
		[XmlAnyElement()]
		public System.Xml.XmlElement Any;

		/// <summary>
		/// Never returns null: when the field is empty it stores a new collection there first, so
		/// every later read and the serializer see the same instance, and items added through it
		/// get saved.
		/// </summary>
		[XmlIgnore()]
		public EnabledCollection EnabledCollection
		{
			get {
				if (__EnabledCollection == null) {
					__EnabledCollection = new EnabledCollection();
				}
				return __EnabledCollection;
			}
			// A null assignment is allowed; the next read replaces it with a new empty collection,
			// while a non-null value replaces the whole list the serializer will write.
			set {
				 __EnabledCollection = value;
			}
		}

		[XmlIgnore()]
		public ProjectionModeCollection ProjectionModeCollection
		{
			get {
				if (__ProjectionModeCollection == null) {
					__ProjectionModeCollection = new ProjectionModeCollection();
				}
				return __ProjectionModeCollection;
			}
			set {
				 __ProjectionModeCollection = value;
			}
		}

		/// <summary>
		/// Same lazily created collection pattern as EnabledCollection; reading it only to test
		/// Count still leaves an empty collection behind, which writes no Rotation element.
		/// </summary>
		[XmlIgnore()]
		public RotationCollection RotationCollection
		{
			get {
				if (__RotationCollection == null) {
					__RotationCollection = new RotationCollection();
				}
				return __RotationCollection;
			}
			set {
				 __RotationCollection = value;
			}
		}

		[XmlIgnore()]
		public InclinationCollection InclinationCollection
		{
			get {
				if (__InclinationCollection == null) {
					__InclinationCollection = new InclinationCollection();
				}
				return __InclinationCollection;
			}
			set {
				 __InclinationCollection = value;
			}
		}

		[XmlIgnore()]
		public PerspectiveCollection PerspectiveCollection
		{
			get {
				if (__PerspectiveCollection == null) {
					__PerspectiveCollection = new PerspectiveCollection();
				}
				return __PerspectiveCollection;
			}
			set {
				 __PerspectiveCollection = value;
			}
		}

		/// <summary>
		/// The class sets no default ratio, so an empty collection means the HeightRatio element is
		/// simply absent from the XML.
		/// </summary>
		[XmlIgnore()]
		public HeightRatioCollection HeightRatioCollection
		{
			get {
				if (__HeightRatioCollection == null) {
					__HeightRatioCollection = new HeightRatioCollection();
				}
				return __HeightRatioCollection;
			}
			set {
				 __HeightRatioCollection = value;
			}
		}

		[XmlIgnore()]
		public DepthRatioCollection DepthRatioCollection
		{
			get {
				if (__DepthRatioCollection == null) {
					__DepthRatioCollection = new DepthRatioCollection();
				}
				return __DepthRatioCollection;
			}
			set {
				 __DepthRatioCollection = value;
			}
		}

		[XmlIgnore()]
		public ShadingCollection ShadingCollection
		{
			get {
				if (__ShadingCollection == null) {
					__ShadingCollection = new ShadingCollection();
				}
				return __ShadingCollection;
			}
			set {
				 __ShadingCollection = value;
			}
		}

		[XmlIgnore()]
		public GapDepthCollection GapDepthCollection
		{
			get {
				if (__GapDepthCollection == null) {
					__GapDepthCollection = new GapDepthCollection();
				}
				return __GapDepthCollection;
			}
			set {
				 __GapDepthCollection = value;
			}
		}

		[XmlIgnore()]
		public WallThicknessCollection WallThicknessCollection
		{
			get {
				if (__WallThicknessCollection == null) {
					__WallThicknessCollection = new WallThicknessCollection();
				}
				return __WallThicknessCollection;
			}
			set {
				 __WallThicknessCollection = value;
			}
		}

		[XmlIgnore()]
		public DrawingStyleCollection DrawingStyleCollection
		{
			get {
				if (__DrawingStyleCollection == null) {
					__DrawingStyleCollection = new DrawingStyleCollection();
				}
				return __DrawingStyleCollection;
			}
			set {
				 __DrawingStyleCollection = value;
			}
		}

		/// <summary>
		/// Last of the lazily created collections; adding a setting to this type takes both a
		/// serialized field and an XmlIgnore property following this same pattern.
		/// </summary>
		[XmlIgnore()]
		public ClusteredCollection ClusteredCollection
		{
			get {
				if (__ClusteredCollection == null) {
					__ClusteredCollection = new ClusteredCollection();
				}
				return __ClusteredCollection;
			}
			set {
				 __ClusteredCollection = value;
			}
		}
	}
}
