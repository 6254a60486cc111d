/*
 * Maps parts of a report definition XML schema onto plain classes that XmlSerializer can read and
 * write. Each class has one public field per child element. The field is typed as a collection, so
 * repeated elements with the same name load as a flat list. Catch-all members keep any attributes,
 * and an element, that no other member maps. A matching property without the leading underscores
 * wraps each field, is hidden from serialization, and creates an empty collection on first read so
 * callers can add items without a null check. EmbeddedImagesType and TableRowsType also act as
 * thin list wrappers around their single collection.
 */
namespace jaltaRen.RDL
{
    using System.Xml.Serialization;
    using System;
    using System.Collections;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Holds the per-side values of a border setting: a Default entry plus Left, Right, Top and
    /// Bottom entries, each stored as plain text. The class has no logic of its own. XmlSerializer
    /// fills the underscore fields on load, and callers reach the same data through the lazy
    /// properties below.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="BorderColorStyleWidthType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class BorderColorStyleWidthType {
        
        /// <summary>
        /// On load, XmlSerializer puts every attribute of this element that no member maps into
        /// this array, and writes them back on save, so unrecognised attributes survive a round
        /// trip.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Because XmlElement sits on a collection field, the serializer writes one Default element
        /// per item with no wrapping element, qualified with the class's namespace. For example,
        /// two Default children load as a collection holding two strings, and a null field writes
        /// no Default element at all. The field is public so the serializer can reach it; ordinary
        /// code goes through DefaultCollection instead.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), DataType="string", ElementName="Default", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public DefaultCollection __DefaultCollection;
        
        /// <summary>
        /// Left, Right, Top and Bottom follow the same pattern as Default: each side may repeat,
        /// and each item maps to an xs:string element of that name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), DataType="string", ElementName="Left", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public LeftCollection __LeftCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), DataType="string", ElementName="Right", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public RightCollection __RightCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), DataType="string", ElementName="Top", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public TopCollection __TopCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), DataType="string", ElementName="Bottom", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public BottomCollection __BottomCollection;
        
        /// <summary>
        /// Receives a child element that the serializer cannot match to any field above, and writes
        /// it back on save. Since the field is a single XmlElement rather than an array, it has
        /// room for one element, not a list.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;

        /// <summary>
        /// XmlIgnore means the serializer sees this data only through the underscore field, rather
        /// than through two members bound to the same element name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DefaultCollection DefaultCollection
        {
            get
            {
                // Creates and stores an empty collection on the first read. After any get the
                // field is non-null, yet a save still writes no Default element until items are
                // added.
                if (this.__DefaultCollection == null)
                    this.__DefaultCollection = new DefaultCollection();
                return this.__DefaultCollection;
            }
            // Accepts null. The next get then replaces null with a fresh collection, so this
            // property never returns null.
            set
            {
                this.__DefaultCollection = value;
            }
        }

        /// <summary>
        /// Uses the same lazy create-on-read pattern as DefaultCollection, for the Left entries.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LeftCollection LeftCollection
        {
            get
            {
                if (this.__LeftCollection == null)
                    this.__LeftCollection = new LeftCollection();
                return this.__LeftCollection;
            }
            set
            {
                this.__LeftCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public RightCollection RightCollection
        {
            get
            {
                if (this.__RightCollection == null)
                    this.__RightCollection = new RightCollection();
                return this.__RightCollection;
            }
            set
            {
                this.__RightCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TopCollection TopCollection
        {
            get
            {
                if (this.__TopCollection == null)
                    this.__TopCollection = new TopCollection();
                return this.__TopCollection;
            }
            set
            {
                this.__TopCollection = value;
            }
        }

        /// <summary>
        /// This is the last side property. Reading it is enough to make __BottomCollection
        /// non-null, which matters to any code that tests the underscore field to see whether
        /// Bottom was ever touched.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BottomCollection BottomCollection
        {
            get
            {
                if (this.__BottomCollection == null)
                    this.__BottomCollection = new BottomCollection();
                return this.__BottomCollection;
            }
            set
            {
                this.__BottomCollection = value;
            }
        }
    }
    
    /// <summary>
    /// Describes a chart axis: visibility, style, title, tick marks, grid lines, intervals,
    /// crossing point, scale flags and bounds. Every child is held in a collection, so the class
    /// accepts any number of each element. It does no checks of its own and leaves the meaning of
    /// these values to the code that uses it.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="AxisType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class AxisType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Items are bools serialized as xs:boolean, so the serializer writes true or false, and
        /// loading fails on text it cannot parse as a boolean.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(bool), DataType="boolean", ElementName="Visible", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public VisibleCollection __VisibleCollection;
        
        /// <summary>
        /// Unlike the text and boolean fields, Style items are StyleType objects, each serialized
        /// as its own nested Style element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(StyleType), ElementName="Style", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(TitleType), ElementName="Title", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public TitleTypeCollection __TitleCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(bool), DataType="boolean", ElementName="Margin", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public MarginCollection __MarginCollection;
        
        /// <summary>
        /// Items are of type MajorTickMarks and are written under an element of the same name. No
        /// DataType is given, so the serializer derives the mapping from that type itself.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(MajorTickMarks), ElementName="MajorTickMarks", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public MajorTickMarksCollection __MajorTickMarksCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(MinorTickMarks), ElementName="MinorTickMarks", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public MinorTickMarksCollection __MinorTickMarksCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(MajorGridLinesType), ElementName="MajorGridLines", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public MajorGridLinesTypeCollection __MajorGridLinesCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(MinorGridLinesType), ElementName="MinorGridLines", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public MinorGridLinesTypeCollection __MinorGridLinesCollection;
        
        /// <summary>
        /// MajorInterval and MinorInterval are kept as strings, so no number parsing happens here
        /// and any text is stored as written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), DataType="string", ElementName="MajorInterval", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public MajorIntervalCollection __MajorIntervalCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), DataType="string", ElementName="MinorInterval", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public MinorIntervalCollection __MinorIntervalCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(bool), DataType="boolean", ElementName="Reverse", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ReverseCollection __ReverseCollection;
        
        /// <summary>
        /// CrossAt is text too. A value such as 0 is held as the string "0", not as a number.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), DataType="string", ElementName="CrossAt", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public CrossAtCollection __CrossAtCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(bool), DataType="boolean", ElementName="Interlaced", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public InterlacedCollection __InterlacedCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(bool), DataType="boolean", ElementName="Scalar", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ScalarCollection __ScalarCollection;
        
        /// <summary>
        /// Min and Max are strings as well. Nothing here checks that they parse as numbers or that
        /// Min is below Max.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), DataType="string", ElementName="Min", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public MinCollection __MinCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(string), DataType="string", ElementName="Max", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public MaxCollection __MaxCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(bool), DataType="boolean", ElementName="LogScale", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public LogScaleCollection __LogScaleCollection;
        
        /// <summary>
        /// Keeps one unmapped child element of the axis, as the Any field does in the border class.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;

        /// <summary>
        /// Each axis property below follows one rule. A read creates the backing collection once, a
        /// write replaces it, and a null that was written becomes a new empty collection on the
        /// next read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VisibleCollection VisibleCollection
        {
            get
            {
                if (this.__VisibleCollection == null)
                    this.__VisibleCollection = new VisibleCollection();
                return this.__VisibleCollection;
            }
            set
            {
                this.__VisibleCollection = value;
            }
        }

        /// <summary>
        /// The property name drops the word Type that appears in its collection type's name. The
        /// XML element name Style comes from the field attribute, not from this name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public StyleTypeCollection StyleCollection
        {
            get
            {
                if (this.__StyleCollection == null)
                    this.__StyleCollection = new StyleTypeCollection();
                return this.__StyleCollection;
            }
            set
            {
                this.__StyleCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TitleTypeCollection TitleCollection
        {
            get
            {
                if (this.__TitleCollection == null)
                    this.__TitleCollection = new TitleTypeCollection();
                return this.__TitleCollection;
            }
            set
            {
                this.__TitleCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MarginCollection MarginCollection
        {
            get
            {
                if (this.__MarginCollection == null)
                    this.__MarginCollection = new MarginCollection();
                return this.__MarginCollection;
            }
            set
            {
                this.__MarginCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MajorTickMarksCollection MajorTickMarksCollection
        {
            get
            {
                if (this.__MajorTickMarksCollection == null)
                    this.__MajorTickMarksCollection = new MajorTickMarksCollection();
                return this.__MajorTickMarksCollection;
            }
            set
            {
                this.__MajorTickMarksCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinorTickMarksCollection MinorTickMarksCollection
        {
            get
            {
                if (this.__MinorTickMarksCollection == null)
                    this.__MinorTickMarksCollection = new MinorTickMarksCollection();
                return this.__MinorTickMarksCollection;
            }
            set
            {
                this.__MinorTickMarksCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MajorGridLinesTypeCollection MajorGridLinesCollection
        {
            get
            {
                if (this.__MajorGridLinesCollection == null)
                    this.__MajorGridLinesCollection = new MajorGridLinesTypeCollection();
                return this.__MajorGridLinesCollection;
            }
            set
            {
                this.__MajorGridLinesCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinorGridLinesTypeCollection MinorGridLinesCollection
        {
            get
            {
                if (this.__MinorGridLinesCollection == null)
                    this.__MinorGridLinesCollection = new MinorGridLinesTypeCollection();
                return this.__MinorGridLinesCollection;
            }
            set
            {
                this.__MinorGridLinesCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MajorIntervalCollection MajorIntervalCollection
        {
            get
            {
                if (this.__MajorIntervalCollection == null)
                    this.__MajorIntervalCollection = new MajorIntervalCollection();
                return this.__MajorIntervalCollection;
            }
            set
            {
                this.__MajorIntervalCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinorIntervalCollection MinorIntervalCollection
        {
            get
            {
                if (this.__MinorIntervalCollection == null)
                    this.__MinorIntervalCollection = new MinorIntervalCollection();
                return this.__MinorIntervalCollection;
            }
            set
            {
                this.__MinorIntervalCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ReverseCollection ReverseCollection
        {
            get
            {
                if (this.__ReverseCollection == null)
                    this.__ReverseCollection = new ReverseCollection();
                return this.__ReverseCollection;
            }
            set
            {
                this.__ReverseCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CrossAtCollection CrossAtCollection
        {
            get
            {
                if (this.__CrossAtCollection == null)
                    this.__CrossAtCollection = new CrossAtCollection();
                return this.__CrossAtCollection;
            }
            set
            {
                this.__CrossAtCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public InterlacedCollection InterlacedCollection
        {
            get
            {
                if (this.__InterlacedCollection == null)
                    this.__InterlacedCollection = new InterlacedCollection();
                return this.__InterlacedCollection;
            }
            set
            {
                this.__InterlacedCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ScalarCollection ScalarCollection
        {
            get
            {
                if (this.__ScalarCollection == null)
                    this.__ScalarCollection = new ScalarCollection();
                return this.__ScalarCollection;
            }
            set
            {
                this.__ScalarCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MinCollection MinCollection
        {
            get
            {
                if (this.__MinCollection == null)
                    this.__MinCollection = new MinCollection();
                return this.__MinCollection;
            }
            set
            {
                this.__MinCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public MaxCollection MaxCollection
        {
            get
            {
                if (this.__MaxCollection == null)
                    this.__MaxCollection = new MaxCollection();
                return this.__MaxCollection;
            }
            set
            {
                this.__MaxCollection = value;
            }
        }

        /// <summary>
        /// As with every lazy wrapper here, merely reading LogScaleCollection leaves
        /// __LogScaleCollection non-null, so a later check of the field alone cannot tell "never
        /// used" from "empty".
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public LogScaleCollection LogScaleCollection
        {
            get
            {
                if (this.__LogScaleCollection == null)
                    this.__LogScaleCollection = new LogScaleCollection();
                return this.__LogScaleCollection;
            }
            set
            {
                this.__LogScaleCollection = value;
            }
        }
    }
    
    /// <summary>
    /// Represents a static column through one collection of ReportItems entries, plus the usual
    /// catch-all attribute and element members.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="StaticColumnType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class StaticColumnType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Items are ReportItemsType objects, each written as its own ReportItems element. A null
        /// or empty collection produces no ReportItems element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(ReportItemsType), ElementName="ReportItems", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ReportItemsTypeCollection __ReportItemsCollection;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;

        /// <summary>
        /// Gives callers a non-null ReportItems collection, creating it on first read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ReportItemsTypeCollection ReportItemsCollection
        {
            get
            {
                if (this.__ReportItemsCollection == null)
                    this.__ReportItemsCollection = new ReportItemsTypeCollection();
                return this.__ReportItemsCollection;
            }
            set
            {
                this.__ReportItemsCollection = value;
            }
        }
    }
    
    /// <summary>
    /// Wraps the EmbeddedImage collection and exposes list-style members. Each member forwards to
    /// the lazy EmbeddedImageCollection property, so every call works even if the field was never
    /// set. There is no XmlAnyElement member here, so a child element other than EmbeddedImage is
    /// not kept on the object.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="EmbeddedImagesType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class EmbeddedImagesType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// The only serialized child collection. Each EmbeddedImageType item becomes one
        /// EmbeddedImage element directly under this element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(EmbeddedImageType), ElementName="EmbeddedImage", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public EmbeddedImageTypeCollection __EmbeddedImageCollection;

        /// <summary>
        /// DispId -4 is the standard COM identifier for an enumerator, so COM clients can iterate
        /// the object. In C#, a public GetEnumerator is enough for foreach to work on this class
        /// even though it does not declare IEnumerable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public IEnumerator GetEnumerator()
        {
            return this.EmbeddedImageCollection.GetEnumerator();
        }

        /// <summary>
        /// Forwards to the collection's Add and returns whatever that call returns. Because the
        /// property getter is lazy, the first Add also creates the collection.
        /// </summary>
        public EmbeddedImageType Add(EmbeddedImageType obj)
        {
            return this.EmbeddedImageCollection.Add(obj);
        }

        /// <summary>
        /// The indexer is read-only, so replacing an item has to go through EmbeddedImageCollection
        /// directly. Range checks are those of the underlying collection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public EmbeddedImageType this[int index]
        {
            get
            {
                return this.EmbeddedImageCollection[index];
            }
        }

        /// <summary>
        /// XmlIgnore keeps Count out of the XML. On a new object, Count reads a freshly created
        /// collection rather than failing on a null field.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count
        {
            get
            {
                return this.EmbeddedImageCollection.Count;
            }
        }

        /// <summary>
        /// Empties the collection in place. The same collection object stays in the field, so any
        /// reference already handed out sees the change.
        /// </summary>
        public void Clear()
        {
            this.EmbeddedImageCollection.Clear();
        }

        /// <summary>
        /// Reads the item at index first, then asks the collection to remove that object, and
        /// returns it. For example, with three images, Remove(1) fetches the second image, removes
        /// it and hands it back. The removal itself is done by object, not by position.
        /// </summary>
        public EmbeddedImageType Remove(int index)
        {
            EmbeddedImageType res = this.EmbeddedImageCollection[index];
            this.EmbeddedImageCollection.Remove(res);
            return res;
        }

        /// <summary>
        /// For an int argument, overload resolution picks Remove(int), so Remove(2) removes by
        /// position; passing an item reaches this overload instead. The call goes through
        /// ArrayList.Remove, which leaves the list unchanged when no element equals obj.
        /// </summary>
        public void Remove(object obj)
        {
            ((ArrayList)this.EmbeddedImageCollection).Remove(obj);
        }

        /// <summary>
        /// Every list member of this class goes through this getter, which creates the collection
        /// on first use.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public EmbeddedImageTypeCollection EmbeddedImageCollection
        {
            get
            {
                if (this.__EmbeddedImageCollection == null)
                    this.__EmbeddedImageCollection = new EmbeddedImageTypeCollection();
                return this.__EmbeddedImageCollection;
            }
            set
            {
                this.__EmbeddedImageCollection = value;
            }
        }
    }
    
    /// <summary>
    /// Models a default value that can come from a DataSetReference or from a Values list. Both are
    /// collections, nothing here stops both from being filled at once, and the class itself does
    /// not choose between them.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DefaultValueType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class DefaultValueType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Items are DataSetReferenceType objects, each written as a DataSetReference element
        /// qualified with the class's namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(DataSetReferenceType), ElementName="DataSetReference", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public DataSetReferenceTypeCollection __DataSetReferenceCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(ValuesType), ElementName="Values", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public ValuesTypeCollection __ValuesCollection;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;

        /// <summary>
        /// Returns the DataSetReference items, creating an empty collection on first read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataSetReferenceTypeCollection DataSetReferenceCollection
        {
            get
            {
                if (this.__DataSetReferenceCollection == null)
                    this.__DataSetReferenceCollection = new DataSetReferenceTypeCollection();
                return this.__DataSetReferenceCollection;
            }
            set
            {
                this.__DataSetReferenceCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ValuesTypeCollection ValuesCollection
        {
            get
            {
                if (this.__ValuesCollection == null)
                    this.__ValuesCollection = new ValuesTypeCollection();
                return this.__ValuesCollection;
            }
            set
            {
                this.__ValuesCollection = value;
            }
        }
    }
    
    /// <summary>
    /// Collects the settings of a table group: grouping, sorting, header, footer and visibility.
    /// Each is a collection of its own complex type, reached through the same lazy properties.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TableGroupType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class TableGroupType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// A Grouping child loads as one GroupingType item. More than one is also accepted, because
        /// the field is a collection.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(GroupingType), ElementName="Grouping", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public GroupingTypeCollection __GroupingCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(SortingType), ElementName="Sorting", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public SortingTypeCollection __SortingCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(HeaderType), ElementName="Header", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public HeaderTypeCollection __HeaderCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(FooterType), ElementName="Footer", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public FooterTypeCollection __FooterCollection;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(VisibilityType), ElementName="Visibility", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public VisibilityTypeCollection __VisibilityCollection;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public GroupingTypeCollection GroupingCollection
        {
            get
            {
                if (this.__GroupingCollection == null)
                    this.__GroupingCollection = new GroupingTypeCollection();
                return this.__GroupingCollection;
            }
            set
            {
                this.__GroupingCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SortingTypeCollection SortingCollection
        {
            get
            {
                if (this.__SortingCollection == null)
                    this.__SortingCollection = new SortingTypeCollection();
                return this.__SortingCollection;
            }
            set
            {
                this.__SortingCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public HeaderTypeCollection HeaderCollection
        {
            get
            {
                if (this.__HeaderCollection == null)
                    this.__HeaderCollection = new HeaderTypeCollection();
                return this.__HeaderCollection;
            }
            set
            {
                this.__HeaderCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public FooterTypeCollection FooterCollection
        {
            get
            {
                if (this.__FooterCollection == null)
                    this.__FooterCollection = new FooterTypeCollection();
                return this.__FooterCollection;
            }
            set
            {
                this.__FooterCollection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VisibilityTypeCollection VisibilityCollection
        {
            get
            {
                if (this.__VisibilityCollection == null)
                    this.__VisibilityCollection = new VisibilityTypeCollection();
                return this.__VisibilityCollection;
            }
            set
            {
                this.__VisibilityCollection = value;
            }
        }
    }
    
    /// <summary>
    /// A list wrapper over TableRow items, built the same way as EmbeddedImagesType. Every member
    /// forwards to TableRowCollection, there is no catch-all element member, and the serializer
    /// sees only the underscore field.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TableRowsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public class TableRowsType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        [System.Xml.Serialization.XmlElementAttribute(Type=typeof(TableRowType), ElementName="TableRow", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public TableRowTypeCollection __TableRowCollection;

        /// <summary>
        /// Lets foreach and COM clients walk the rows in the collection's own order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public IEnumerator GetEnumerator()
        {
            return this.TableRowCollection.GetEnumerator();
        }

        /// <summary>
        /// Returns the result of the collection's Add, and creates the collection first if the
        /// field was null.
        /// </summary>
        public TableRowType Add(TableRowType obj)
        {
            return this.TableRowCollection.Add(obj);
        }

        /// <summary>
        /// Read-only access by position; assigning a row is done through TableRowCollection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TableRowType this[int index]
        {
            get
            {
                return this.TableRowCollection[index];
            }
        }

        /// <summary>
        /// Reports how many rows the collection holds. Like every member here, it goes through the
        /// lazy getter and so never touches a null field.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count
        {
            get
            {
                return this.TableRowCollection.Count;
            }
        }

        /// <summary>
        /// Clears the existing collection object rather than swapping in a new one.
        /// </summary>
        public void Clear()
        {
            this.TableRowCollection.Clear();
        }

        /// <summary>
        /// Fetches the row at index and asks the collection to remove that row object, then returns
        /// it to the caller.
        /// </summary>
        public TableRowType Remove(int index)
        {
            TableRowType res = this.TableRowCollection[index];
            this.TableRowCollection.Remove(res);
            return res;
        }

        /// <summary>
        /// Reached only when the argument is not an int. It removes through ArrayList.Remove, which
        /// does nothing if obj is not present.
        /// </summary>
        public void Remove(object obj)
        {
            ((ArrayList)this.TableRowCollection).Remove(obj);
        }

        /// <summary>
        /// The single gateway for all row members above. Setting null is allowed, and the next read
        /// recreates an empty collection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TableRowTypeCollection TableRowCollection
        {
            get
            {
                if (this.__TableRowCollection == null)
                    this.__TableRowCollection = new TableRowTypeCollection();
                return this.__TableRowCollection;
            }
            set
            {
                this.__TableRowCollection = value;
            }
        }
    }
}
