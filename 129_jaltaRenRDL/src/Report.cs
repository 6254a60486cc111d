/*
 * Maps the root Report element of a report definition in the 2005/01 reportdefinition XML
 * namespace onto a mutable object that System.Xml.Serialization.XmlSerializer can read and write.
 * The serializer works only through the public fields. Each double-underscore field has an
 * XmlElement attribute that binds one element name and one item type, so repeated child elements
 * with that name are gathered into that field. Attributes and an element that no field maps go to
 * AnyAttr and Any. Each XmlIgnore property in the second half wraps one field and creates an empty
 * collection the first time it is read, so code that builds or edits a report can add items
 * without checking for null.
 */
namespace jaltaRen.RDL
{
  /// <summary>
  /// Deserialization accepts a root element only if it is named Report and is in this namespace; a
  /// root with another name or namespace makes the serializer throw. IsNullable=false means a null
  /// report is never written as an xsi:nil element.
  /// </summary>
  [System.Xml.Serialization.XmlRoot(ElementName="Report", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
  [System.SerializableAttribute()]
  public class Report {
    /// <summary>
    /// Holds attributes on the Report element that no member maps, so they survive a read followed
    /// by a write instead of being dropped.
    /// </summary>
    [System.Xml.Serialization.XmlAnyAttributeAttribute()]
    public System.Xml.XmlAttribute[] AnyAttr;
    
    /// <summary>
    /// Each Description element that is read is added to this field as a string. The
    /// EditorBrowsable Advanced marking lets editors hide the raw field from completion lists in
    /// favour of the property below. Form=Qualified writes the element in the report namespace, and
    /// IsNullable=false leaves null items out instead of writing xsi:nil.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Description", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public DescriptionCollection __DescriptionCollection;
    
    /// <summary>
    /// Author follows the Description pattern: plain string items, with no check here on count,
    /// length or content.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Author", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public AuthorCollection __AuthorCollection;
    
    /// <summary>
    /// DataType=unsignedInt makes the serializer parse each AutoRefresh element's text as
    /// xsd:unsignedInt into a uint. For example, "30" becomes 30u, while a negative or non-numeric
    /// value makes deserialization fail instead of producing a number.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("AutoRefresh", typeof(uint), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="unsignedInt")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public AutoRefreshCollection __AutoRefreshCollection;
    
    /// <summary>
    /// Each DataSources element is read into a DataSourcesType object. The field and the property
    /// drop "Type" from the collection type's name, so the names a maintainer searches for differ
    /// from the type name.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("DataSources", typeof(DataSourcesType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public DataSourcesTypeCollection __DataSourcesCollection;
    
    /// <summary>
    /// DataSets elements become DataSetsType items, deserialized recursively in the same way as
    /// DataSources.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("DataSets", typeof(DataSetsType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public DataSetsTypeCollection __DataSetsCollection;
    
    /// <summary>
    /// Body elements become BodyType items; nothing here limits how many Body elements are
    /// accepted.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Body", typeof(BodyType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public BodyTypeCollection __BodyCollection;
    
    /// <summary>
    /// ReportParameters elements become ReportParametersType items.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("ReportParameters", typeof(ReportParametersType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public ReportParametersTypeCollection __ReportParametersCollection;
    
    /// <summary>
    /// Code text is kept as a plain string; this class does not compile, parse or check it.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Code", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public CodeCollection __CodeCollection;
    
    /// <summary>
    /// normalizedString is only a schema type: the serializer still produces a string and does not
    /// convert units. A size such as "6.5in" stays as text, and callers must parse it.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Width", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="normalizedString")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public WidthCollection __WidthCollection;
    
    /// <summary>
    /// PageHeader and PageFooter share PageHeaderFooterType, so only the field an item is stored in
    /// decides which element name it is written under.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("PageHeader", typeof(PageHeaderFooterType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public PageHeaderFooterTypeCollection __PageHeaderCollection;
    
    /// <summary>
    /// An item moved from the header collection into this one is written as PageFooter on the next
    /// serialization.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("PageFooter", typeof(PageHeaderFooterType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public PageHeaderFooterTypeCollection __PageFooterCollection;
    
    /// <summary>
    /// PageHeight, PageWidth and the interactive sizes below are normalizedString text, like Width,
    /// with no unit parsing.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("PageHeight", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="normalizedString")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public PageHeightCollection __PageHeightCollection;
    
    [System.Xml.Serialization.XmlElementAttribute("PageWidth", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="normalizedString")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public PageWidthCollection __PageWidthCollection;
    
    /// <summary>
    /// InteractiveHeight and InteractiveWidth are mapped and stored the same way as the page sizes,
    /// as separate string collections.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("InteractiveHeight", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="normalizedString")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public InteractiveHeightCollection __InteractiveHeightCollection;
    
    [System.Xml.Serialization.XmlElementAttribute("InteractiveWidth", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="normalizedString")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public InteractiveWidthCollection __InteractiveWidthCollection;
    
    /// <summary>
    /// The four margins are independent string collections; nothing here checks them against the
    /// page size or against each other.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("LeftMargin", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="normalizedString")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public LeftMarginCollection __LeftMarginCollection;
    
    [System.Xml.Serialization.XmlElementAttribute("RightMargin", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="normalizedString")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public RightMarginCollection __RightMarginCollection;
    
    [System.Xml.Serialization.XmlElementAttribute("TopMargin", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="normalizedString")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public TopMarginCollection __TopMarginCollection;
    
    [System.Xml.Serialization.XmlElementAttribute("BottomMargin", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="normalizedString")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public BottomMarginCollection __BottomMarginCollection;
    
    /// <summary>
    /// EmbeddedImages elements become EmbeddedImagesType items, deserialized recursively.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("EmbeddedImages", typeof(EmbeddedImagesType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public EmbeddedImagesTypeCollection __EmbeddedImagesCollection;
    
    /// <summary>
    /// Language is stored as raw text; it is not turned into a culture object.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("Language", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public LanguageCollection __LanguageCollection;
    
    /// <summary>
    /// CodeModules and Classes elements become CodeModulesType and ClassesType items.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("CodeModules", typeof(CodeModulesType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public CodeModulesTypeCollection __CodeModulesCollection;
    
    [System.Xml.Serialization.XmlElementAttribute("Classes", typeof(ClassesType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public ClassesTypeCollection __ClassesCollection;
    
    /// <summary>
    /// CustomProperties elements become CustomPropertiesType items.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("CustomProperties", typeof(CustomPropertiesType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public CustomPropertiesTypeCollection __CustomPropertiesCollection;
    
    /// <summary>
    /// DataTransform, DataSchema and DataElementName are each plain string collections with no
    /// checks on their values.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("DataTransform", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public DataTransformCollection __DataTransformCollection;
    
    [System.Xml.Serialization.XmlElementAttribute("DataSchema", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public DataSchemaCollection __DataSchemaCollection;
    
    [System.Xml.Serialization.XmlElementAttribute("DataElementName", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", DataType="string")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public DataElementNameCollection __DataElementNameCollection;
    
    /// <summary>
    /// Items use the DataElementStyle2 type, although the element name and the collection type are
    /// DataElementStyle.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("DataElementStyle", typeof(DataElementStyle2), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public DataElementStyleCollection __DataElementStyleCollection;
    
    /// <summary>
    /// A single XmlElement that holds an unmapped child element of Report, so that extra content is
    /// not simply discarded.
    /// </summary>
    [System.Xml.Serialization.XmlAnyElementAttribute()]
    public System.Xml.XmlElement Any;
    
    /// <summary>
    /// XmlIgnore keeps the serializer from treating this property as a second mapping of
    /// Description beside the field; serialization reads the field directly and never calls this
    /// getter.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public DescriptionCollection DescriptionCollection {
      // The getter creates the collection on first read and stores it, so repeated reads return
      // the same instance and the items added through it are the ones serialized.
      get {
        // The field is null when no Description element was read, or after the setter stored null.
        if ((this.__DescriptionCollection == null)) {
          this.__DescriptionCollection = new DescriptionCollection();
        }
        return this.__DescriptionCollection;
      }
      // Null is accepted; the next get then replaces it with a new empty collection.
      set {
        this.__DescriptionCollection = value;
      }
    }
    
    /// <summary>
    /// Same lazy-creation pattern: reading AuthorCollection on a fresh Report leaves an empty
    /// collection in the field, and an empty collection writes no Author elements.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public AuthorCollection AuthorCollection {
      get {
        if ((this.__AuthorCollection == null)) {
          this.__AuthorCollection = new AuthorCollection();
        }
        return this.__AuthorCollection;
      }
      set {
        this.__AuthorCollection = value;
      }
    }
    
    /// <summary>
    /// Items added through AutoRefreshCollection must be uint values, matching the unsignedInt
    /// mapping on the field.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public AutoRefreshCollection AutoRefreshCollection {
      get {
        if ((this.__AutoRefreshCollection == null)) {
          this.__AutoRefreshCollection = new AutoRefreshCollection();
        }
        return this.__AutoRefreshCollection;
      }
      set {
        this.__AutoRefreshCollection = value;
      }
    }
    
    /// <summary>
    /// Reading DataSourcesCollection never returns null. Assigning a collection stores that same
    /// reference, so later changes made through the caller's variable also show up in this report.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public DataSourcesTypeCollection DataSourcesCollection {
      get {
        if ((this.__DataSourcesCollection == null)) {
          this.__DataSourcesCollection = new DataSourcesTypeCollection();
        }
        return this.__DataSourcesCollection;
      }
      set {
        this.__DataSourcesCollection = value;
      }
    }
    
    /// <summary>
    /// DataSetsCollection wraps __DataSetsCollection with the same create-on-read getter.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public DataSetsTypeCollection DataSetsCollection {
      get {
        if ((this.__DataSetsCollection == null)) {
          this.__DataSetsCollection = new DataSetsTypeCollection();
        }
        return this.__DataSetsCollection;
      }
      set {
        this.__DataSetsCollection = value;
      }
    }
    
    /// <summary>
    /// BodyCollection behaves like the other wrappers: an untouched report keeps the field null
    /// until this getter runs.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public BodyTypeCollection BodyCollection {
      get {
        if ((this.__BodyCollection == null)) {
          this.__BodyCollection = new BodyTypeCollection();
        }
        return this.__BodyCollection;
      }
      set {
        this.__BodyCollection = value;
      }
    }
    
    /// <summary>
    /// ReportParametersCollection lets callers append parameter definitions directly, with no null
    /// check.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public ReportParametersTypeCollection ReportParametersCollection {
      get {
        if ((this.__ReportParametersCollection == null)) {
          this.__ReportParametersCollection = new ReportParametersTypeCollection();
        }
        return this.__ReportParametersCollection;
      }
      set {
        this.__ReportParametersCollection = value;
      }
    }
    
    /// <summary>
    /// CodeCollection returns the string collection behind the Code elements.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public CodeCollection CodeCollection {
      get {
        if ((this.__CodeCollection == null)) {
          this.__CodeCollection = new CodeCollection();
        }
        return this.__CodeCollection;
      }
      set {
        this.__CodeCollection = value;
      }
    }
    
    /// <summary>
    /// WidthCollection wraps the Width text values without unit conversion.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public WidthCollection WidthCollection {
      get {
        if ((this.__WidthCollection == null)) {
          this.__WidthCollection = new WidthCollection();
        }
        return this.__WidthCollection;
      }
      set {
        this.__WidthCollection = value;
      }
    }
    
    /// <summary>
    /// PageHeaderCollection and PageFooterCollection return two separate instances of the same
    /// collection type, one in each backing field.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public PageHeaderFooterTypeCollection PageHeaderCollection {
      get {
        if ((this.__PageHeaderCollection == null)) {
          this.__PageHeaderCollection = new PageHeaderFooterTypeCollection();
        }
        return this.__PageHeaderCollection;
      }
      set {
        this.__PageHeaderCollection = value;
      }
    }
    
    /// <summary>
    /// A collection assigned here is written under PageFooter even if it was read from PageHeader.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public PageHeaderFooterTypeCollection PageFooterCollection {
      get {
        if ((this.__PageFooterCollection == null)) {
          this.__PageFooterCollection = new PageHeaderFooterTypeCollection();
        }
        return this.__PageFooterCollection;
      }
      set {
        this.__PageFooterCollection = value;
      }
    }
    
    /// <summary>
    /// PageHeightCollection and PageWidthCollection expose the raw size strings.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public PageHeightCollection PageHeightCollection {
      get {
        if ((this.__PageHeightCollection == null)) {
          this.__PageHeightCollection = new PageHeightCollection();
        }
        return this.__PageHeightCollection;
      }
      set {
        this.__PageHeightCollection = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnore()]
    public PageWidthCollection PageWidthCollection {
      get {
        if ((this.__PageWidthCollection == null)) {
          this.__PageWidthCollection = new PageWidthCollection();
        }
        return this.__PageWidthCollection;
      }
      set {
        this.__PageWidthCollection = value;
      }
    }
    
    /// <summary>
    /// InteractiveHeightCollection and InteractiveWidthCollection are lazy wrappers over their
    /// string fields.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public InteractiveHeightCollection InteractiveHeightCollection {
      get {
        if ((this.__InteractiveHeightCollection == null)) {
          this.__InteractiveHeightCollection = new InteractiveHeightCollection();
        }
        return this.__InteractiveHeightCollection;
      }
      set {
        this.__InteractiveHeightCollection = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnore()]
    public InteractiveWidthCollection InteractiveWidthCollection {
      get {
        if ((this.__InteractiveWidthCollection == null)) {
          this.__InteractiveWidthCollection = new InteractiveWidthCollection();
        }
        return this.__InteractiveWidthCollection;
      }
      set {
        this.__InteractiveWidthCollection = value;
      }
    }
    
    /// <summary>
    /// The margin properties from LeftMarginCollection to BottomMarginCollection each guard only
    /// their own field; reading one does not create the others.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public LeftMarginCollection LeftMarginCollection {
      get {
        if ((this.__LeftMarginCollection == null)) {
          this.__LeftMarginCollection = new LeftMarginCollection();
        }
        return this.__LeftMarginCollection;
      }
      set {
        this.__LeftMarginCollection = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnore()]
    public RightMarginCollection RightMarginCollection {
      get {
        if ((this.__RightMarginCollection == null)) {
          this.__RightMarginCollection = new RightMarginCollection();
        }
        return this.__RightMarginCollection;
      }
      set {
        this.__RightMarginCollection = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnore()]
    public TopMarginCollection TopMarginCollection {
      get {
        if ((this.__TopMarginCollection == null)) {
          this.__TopMarginCollection = new TopMarginCollection();
        }
        return this.__TopMarginCollection;
      }
      set {
        this.__TopMarginCollection = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnore()]
    public BottomMarginCollection BottomMarginCollection {
      get {
        if ((this.__BottomMarginCollection == null)) {
          this.__BottomMarginCollection = new BottomMarginCollection();
        }
        return this.__BottomMarginCollection;
      }
      set {
        this.__BottomMarginCollection = value;
      }
    }
    
    /// <summary>
    /// EmbeddedImagesCollection is created on demand like the other wrappers.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public EmbeddedImagesTypeCollection EmbeddedImagesCollection {
      get {
        if ((this.__EmbeddedImagesCollection == null)) {
          this.__EmbeddedImagesCollection = new EmbeddedImagesTypeCollection();
        }
        return this.__EmbeddedImagesCollection;
      }
      set {
        this.__EmbeddedImagesCollection = value;
      }
    }
    
    /// <summary>
    /// LanguageCollection returns the string collection behind the Language elements.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public LanguageCollection LanguageCollection {
      get {
        if ((this.__LanguageCollection == null)) {
          this.__LanguageCollection = new LanguageCollection();
        }
        return this.__LanguageCollection;
      }
      set {
        this.__LanguageCollection = value;
      }
    }
    
    /// <summary>
    /// CodeModulesCollection and ClassesCollection wrap their type collections the same way.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public CodeModulesTypeCollection CodeModulesCollection {
      get {
        if ((this.__CodeModulesCollection == null)) {
          this.__CodeModulesCollection = new CodeModulesTypeCollection();
        }
        return this.__CodeModulesCollection;
      }
      set {
        this.__CodeModulesCollection = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnore()]
    public ClassesTypeCollection ClassesCollection {
      get {
        if ((this.__ClassesCollection == null)) {
          this.__ClassesCollection = new ClassesTypeCollection();
        }
        return this.__ClassesCollection;
      }
      set {
        this.__ClassesCollection = value;
      }
    }
    
    /// <summary>
    /// CustomPropertiesCollection is a lazy wrapper; assigning null clears it until the next read.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public CustomPropertiesTypeCollection CustomPropertiesCollection {
      get {
        if ((this.__CustomPropertiesCollection == null)) {
          this.__CustomPropertiesCollection = new CustomPropertiesTypeCollection();
        }
        return this.__CustomPropertiesCollection;
      }
      set {
        this.__CustomPropertiesCollection = value;
      }
    }
    
    /// <summary>
    /// DataTransformCollection, DataSchemaCollection and DataElementNameCollection are lazy
    /// wrappers over plain string collections.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public DataTransformCollection DataTransformCollection {
      get {
        if ((this.__DataTransformCollection == null)) {
          this.__DataTransformCollection = new DataTransformCollection();
        }
        return this.__DataTransformCollection;
      }
      set {
        this.__DataTransformCollection = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnore()]
    public DataSchemaCollection DataSchemaCollection {
      get {
        if ((this.__DataSchemaCollection == null)) {
          this.__DataSchemaCollection = new DataSchemaCollection();
        }
        return this.__DataSchemaCollection;
      }
      set {
        this.__DataSchemaCollection = value;
      }
    }
    
    [System.Xml.Serialization.XmlIgnore()]
    public DataElementNameCollection DataElementNameCollection {
      get {
        if ((this.__DataElementNameCollection == null)) {
          this.__DataElementNameCollection = new DataElementNameCollection();
        }
        return this.__DataElementNameCollection;
      }
      set {
        this.__DataElementNameCollection = value;
      }
    }
    
    /// <summary>
    /// DataElementStyleCollection holds DataElementStyle2 items, as the field's element mapping
    /// requires.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public DataElementStyleCollection DataElementStyleCollection {
      // Like every getter here, it is not thread safe: two threads reading it at once while the
      // field is null can each create a collection, and the last one stored wins.
      get {
        if ((this.__DataElementStyleCollection == null)) {
          this.__DataElementStyleCollection = new DataElementStyleCollection();
        }
        return this.__DataElementStyleCollection;
      }
      set {
        this.__DataElementStyleCollection = value;
      }
    }
  }
}
