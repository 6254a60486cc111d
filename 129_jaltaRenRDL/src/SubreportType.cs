/*
 * Maps one subreport report item to and from its XML form through XmlSerializer. Each child
 * element lives in a public double-underscore field that the serializer reads and writes, while a
 * matching property marked XmlIgnore hands callers the same collection and creates an empty one
 * when the field is null. Because the serializer works on the fields directly and a new object
 * starts with them null, callers should go through the properties. Attributes and an element with
 * no matching member are captured in AnyAttr and Any so they are not lost.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace jaltaRen.RDL
{
	/// <summary>
	///Report element ISubreport referencing the Subreport.
	///</summary>
	[Serializable()]
	[XmlType(TypeName="SubreportType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public class SubreportType
	{
		/// <summary>
		/// Serialized as the Name attribute of the subreport rather than as a child element; the
		/// normalizedString schema type describes text with no carriage returns, line feeds or
		/// tabs.
		/// </summary>
		[XmlAttribute(AttributeName="Name", DataType="normalizedString")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string __Name;

		/// <summary>
		/// Attributes on the element that match no member are collected here on load and written
		/// back on save, so unrecognized attributes survive a round trip.
		/// </summary>
		[XmlAnyAttribute()]
		public System.Xml.XmlAttribute[] AnyAttr;

		/// <summary>
		/// Each item becomes its own Style element directly under the subreport, with no wrapper
		/// element; IsNullable false means a null item is not written as an xsi:nil element.
		/// </summary>
		[XmlElement(Type=typeof(StyleType), ElementName="Style", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public StyleTypeCollection __StyleCollection;

		/// <summary>
		/// Every child element, including ones the schema allows only once, is modeled as a
		/// collection, so the class itself places no limit on how many Action or other elements are
		/// read or written.
		/// </summary>
		[XmlElement(Type=typeof(ActionType), ElementName="Action", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ActionTypeCollection __ActionCollection;

		/// <summary>
		/// Top, Left, Height and Width are kept as strings, so a size is stored as text exactly as
		/// it appears in the XML, not parsed into a number, and callers must interpret it.
		/// </summary>
		[XmlElement(Type=typeof(string), ElementName="Top", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public TopCollection __TopCollection;

		[XmlElement(Type=typeof(string), ElementName="Left", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public LeftCollection __LeftCollection;

		[XmlElement(Type=typeof(string), ElementName="Height", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public HeightCollection __HeightCollection;

		[XmlElement(Type=typeof(string), ElementName="Width", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public WidthCollection __WidthCollection;

		/// <summary>
		/// ZIndex items are uint with the unsignedInt schema type, so a negative value or one above
		/// 4294967295 in the XML makes deserialization fail.
		/// </summary>
		[XmlElement(Type=typeof(uint), ElementName="ZIndex", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="unsignedInt", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ZIndexCollection __ZIndexCollection;

		/// <summary>
		/// Visibility is a nested VisibilityType serialized by its own mapping; like the other
		/// elements it may be absent from the document.
		/// </summary>
		[XmlElement(Type=typeof(VisibilityType), ElementName="Visibility", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public VisibilityTypeCollection __VisibilityCollection;

		/// <summary>
		/// ToolTip, Label, LinkToChild, Bookmark, RepeatWith, ReportName, NoRows and
		/// DataElementName use the plain string type, without the normalizedString restriction
		/// placed on Name and the size elements.
		/// </summary>
		[XmlElement(Type=typeof(string), ElementName="ToolTip", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ToolTipCollection __ToolTipCollection;

		[XmlElement(Type=typeof(string), ElementName="Label", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public LabelCollection __LabelCollection;

		[XmlElement(Type=typeof(string), ElementName="LinkToChild", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public LinkToChildCollection __LinkToChildCollection;

		[XmlElement(Type=typeof(string), ElementName="Bookmark", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public BookmarkCollection __BookmarkCollection;

		[XmlElement(Type=typeof(string), ElementName="RepeatWith", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public RepeatWithCollection __RepeatWithCollection;

		[XmlElement(Type=typeof(CustomPropertiesType), ElementName="CustomProperties", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public CustomPropertiesTypeCollection __CustomPropertiesCollection;

		[XmlElement(Type=typeof(string), ElementName="ReportName", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ReportNameCollection __ReportNameCollection;

		[XmlElement(Type=typeof(ParametersType), ElementName="Parameters", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ParametersTypeCollection __ParametersCollection;

		[XmlElement(Type=typeof(string), ElementName="NoRows", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public NoRowsCollection __NoRowsCollection;

		/// <summary>
		/// Uses the XML boolean type, so true, false, 1 and 0 are accepted on load and a bool is
		/// written back as true or false.
		/// </summary>
		[XmlElement(Type=typeof(bool), ElementName="MergeTransactions", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public MergeTransactionsCollection __MergeTransactionsCollection;

		[XmlElement(Type=typeof(string), ElementName="DataElementName", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public DataElementNameCollection __DataElementNameCollection;

		/// <summary>
		/// Items are of the DataElementOutput23 type while the collection is named
		/// DataElementOutputCollection; the XML element name comes from ElementName, not from
		/// either type name.
		/// </summary>
		[XmlElement(Type=typeof(DataElementOutput23), ElementName="DataElementOutput", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public DataElementOutputCollection __DataElementOutputCollection;

		/// <summary>
		/// Receives a child element that none of the fields above maps, so it is kept instead of
		/// dropped on load.
		/// </summary>
		[XmlAnyElement()]
		public System.Xml.XmlElement Any;

		/// <summary>
		/// A plain pass-through to __Name with no lazy creation: an unset name stays null, and the
		/// serializer then writes no Name attribute.
		/// </summary>
		[XmlIgnore()]
		public string Name
		{
			get {
				return __Name;
			}
			set {
				 __Name = value;
			}
		}

		/// <summary>
		/// Never returns null: when the field is null it stores a new empty collection there first,
		/// so every later read and the serializer share one instance and items added through the
		/// property are saved.
		/// </summary>
		[XmlIgnore()]
		public StyleTypeCollection StyleCollection
		{
			get {
				if (__StyleCollection == null) {
					__StyleCollection = new StyleTypeCollection();
				}
				return __StyleCollection;
			}
			// Null may be assigned; the next read then puts a new empty collection in its place,
			// while a non-null value replaces the whole list that gets serialized.
			set {
				 __StyleCollection = value;
			}
		}

		[XmlIgnore()]
		public ActionTypeCollection ActionCollection
		{
			get {
				if (__ActionCollection == null) {
					__ActionCollection = new ActionTypeCollection();
				}
				return __ActionCollection;
			}
			set {
				 __ActionCollection = value;
			}
		}

		/// <summary>
		/// Same lazy pattern as StyleCollection; the serializer sees only the field, so Top values
		/// added here reach the output only because property and field hold the same object.
		/// </summary>
		[XmlIgnore()]
		public TopCollection TopCollection
		{
			get {
				if (__TopCollection == null) {
					__TopCollection = new TopCollection();
				}
				return __TopCollection;
			}
			set {
				 __TopCollection = value;
			}
		}

		[XmlIgnore()]
		public LeftCollection LeftCollection
		{
			get {
				if (__LeftCollection == null) {
					__LeftCollection = new LeftCollection();
				}
				return __LeftCollection;
			}
			set {
				 __LeftCollection = value;
			}
		}

		[XmlIgnore()]
		public HeightCollection HeightCollection
		{
			get {
				if (__HeightCollection == null) {
					__HeightCollection = new HeightCollection();
				}
				return __HeightCollection;
			}
			set {
				 __HeightCollection = value;
			}
		}

		[XmlIgnore()]
		public WidthCollection WidthCollection
		{
			get {
				if (__WidthCollection == null) {
					__WidthCollection = new WidthCollection();
				}
				return __WidthCollection;
			}
			set {
				 __WidthCollection = value;
			}
		}

		/// <summary>
		/// Reading this just to check Count still creates and stores an empty collection, but an
		/// empty collection writes no ZIndex element, so the saved XML does not change.
		/// </summary>
		[XmlIgnore()]
		public ZIndexCollection ZIndexCollection
		{
			get {
				if (__ZIndexCollection == null) {
					__ZIndexCollection = new ZIndexCollection();
				}
				return __ZIndexCollection;
			}
			set {
				 __ZIndexCollection = value;
			}
		}

		[XmlIgnore()]
		public VisibilityTypeCollection VisibilityCollection
		{
			get {
				if (__VisibilityCollection == null) {
					__VisibilityCollection = new VisibilityTypeCollection();
				}
				return __VisibilityCollection;
			}
			set {
				 __VisibilityCollection = value;
			}
		}

		[XmlIgnore()]
		public ToolTipCollection ToolTipCollection
		{
			get {
				if (__ToolTipCollection == null) {
					__ToolTipCollection = new ToolTipCollection();
				}
				return __ToolTipCollection;
			}
			set {
				 __ToolTipCollection = value;
			}
		}

		[XmlIgnore()]
		public LabelCollection LabelCollection
		{
			get {
				if (__LabelCollection == null) {
					__LabelCollection = new LabelCollection();
				}
				return __LabelCollection;
			}
			set {
				 __LabelCollection = value;
			}
		}

		[XmlIgnore()]
		public LinkToChildCollection LinkToChildCollection
		{
			get {
				if (__LinkToChildCollection == null) {
					__LinkToChildCollection = new LinkToChildCollection();
				}
				return __LinkToChildCollection;
			}
			set {
				 __LinkToChildCollection = value;
			}
		}

		[XmlIgnore()]
		public BookmarkCollection BookmarkCollection
		{
			get {
				if (__BookmarkCollection == null) {
					__BookmarkCollection = new BookmarkCollection();
				}
				return __BookmarkCollection;
			}
			set {
				 __BookmarkCollection = value;
			}
		}

		[XmlIgnore()]
		public RepeatWithCollection RepeatWithCollection
		{
			get {
				if (__RepeatWithCollection == null) {
					__RepeatWithCollection = new RepeatWithCollection();
				}
				return __RepeatWithCollection;
			}
			set {
				 __RepeatWithCollection = value;
			}
		}

		/// <summary>
		/// Items are CustomPropertiesType objects, each serialized by that type's own mapping as a
		/// CustomProperties element.
		/// </summary>
		[XmlIgnore()]
		public CustomPropertiesTypeCollection CustomPropertiesCollection
		{
			get {
				if (__CustomPropertiesCollection == null) {
					__CustomPropertiesCollection = new CustomPropertiesTypeCollection();
				}
				return __CustomPropertiesCollection;
			}
			set {
				 __CustomPropertiesCollection = value;
			}
		}

		[XmlIgnore()]
		public ReportNameCollection ReportNameCollection
		{
			get {
				if (__ReportNameCollection == null) {
					__ReportNameCollection = new ReportNameCollection();
				}
				return __ReportNameCollection;
			}
			set {
				 __ReportNameCollection = value;
			}
		}

		/// <summary>
		/// Assigning a new collection discards the reference to the old one, so parameters added
		/// through an earlier read are no longer part of what is saved.
		/// </summary>
		[XmlIgnore()]
		public ParametersTypeCollection ParametersCollection
		{
			get {
				if (__ParametersCollection == null) {
					__ParametersCollection = new ParametersTypeCollection();
				}
				return __ParametersCollection;
			}
			set {
				 __ParametersCollection = value;
			}
		}

		[XmlIgnore()]
		public NoRowsCollection NoRowsCollection
		{
			get {
				if (__NoRowsCollection == null) {
					__NoRowsCollection = new NoRowsCollection();
				}
				return __NoRowsCollection;
			}
			set {
				 __NoRowsCollection = value;
			}
		}

		/// <summary>
		/// Holds bools; the class sets no default, so an absent element leaves the collection empty
		/// rather than holding false.
		/// </summary>
		[XmlIgnore()]
		public MergeTransactionsCollection MergeTransactionsCollection
		{
			get {
				if (__MergeTransactionsCollection == null) {
					__MergeTransactionsCollection = new MergeTransactionsCollection();
				}
				return __MergeTransactionsCollection;
			}
			set {
				 __MergeTransactionsCollection = value;
			}
		}

		[XmlIgnore()]
		public DataElementNameCollection DataElementNameCollection
		{
			get {
				if (__DataElementNameCollection == null) {
					__DataElementNameCollection = new DataElementNameCollection();
				}
				return __DataElementNameCollection;
			}
			set {
				 __DataElementNameCollection = value;
			}
		}

		/// <summary>
		/// Last of the lazily created collections; a new child element needs the same pair of a
		/// serialized double-underscore field and an XmlIgnore property to fit this class.
		/// </summary>
		[XmlIgnore()]
		public DataElementOutputCollection DataElementOutputCollection
		{
			get {
				if (__DataElementOutputCollection == null) {
					__DataElementOutputCollection = new DataElementOutputCollection();
				}
				return __DataElementOutputCollection;
			}
			set {
				 __DataElementOutputCollection = value;
			}
		}
	}
}
