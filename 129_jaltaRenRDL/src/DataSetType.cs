/*
 * Maps one dataset definition for XmlSerializer. It holds a Name attribute plus collections for
 * the Fields, Query, CaseSensitivity, Collation, AccentSensitivity, KanatypeSensitivity,
 * WidthSensitivity and Filters child elements, all qualified in the report-definition namespace.
 * The serializer reads and writes only the public double-underscore fields, AnyAttr and Any, and
 * each XmlIgnore property wraps one of those fields. Every collection property creates an empty
 * collection on first read when its field is null, so callers never get null back and can add
 * items directly. Name is the exception and has no default.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;

    /// XmlType(TypeName="DataSetType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
    [XmlType(TypeName="DataSetType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.Serializable()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DataSetType {
        
        /// XmlAttribute(AttributeName="Name", DataType="normalizedString")
        [XmlAttribute(AttributeName="Name", DataType="normalizedString")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Name;
        
        /// XmlAnyAttribute()
        [XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// XmlElement(Type=typeof(FieldsType), ElementName="Fields", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(FieldsType), ElementName="Fields", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FieldsTypeCollection __FieldsCollection;
        
        /// XmlElement(Type=typeof(QueryType), ElementName="Query", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(QueryType), ElementName="Query", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public QueryTypeCollection __QueryCollection;
        
        /// XmlElement(Type=typeof(CaseSensitivity), ElementName="CaseSensitivity", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(CaseSensitivity), ElementName="CaseSensitivity", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CaseSensitivityCollection __CaseSensitivityCollection;

        /// XmlElement(Type=typeof(string), ElementName="Collation", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(string), ElementName="Collation", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CollationCollection __CollationCollection;

        /// XmlElement(Type=typeof(AccentSensitivity), ElementName="AccentSensitivity", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(AccentSensitivity), ElementName="AccentSensitivity", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public AccentSensitivityCollection __AccentSensitivityCollection;
        
        /// XmlElement(Type=typeof(KanatypeSensitivity), ElementName="KanatypeSensitivity", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(KanatypeSensitivity), ElementName="KanatypeSensitivity", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public KanatypeSensitivityCollection __KanatypeSensitivityCollection;
        
        /// XmlElement(Type=typeof(WidthSensitivity), ElementName="WidthSensitivity", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(WidthSensitivity), ElementName="WidthSensitivity", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WidthSensitivityCollection __WidthSensitivityCollection;
        
        /// XmlElement(Type=typeof(FiltersType), ElementName="Filters", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(FiltersType), ElementName="Filters", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FiltersTypeCollection __FiltersCollection;
        
        /// XmlAnyElement()
        [XmlAnyElement()]
        public System.Xml.XmlElement Any;
        
        /// Name
        [XmlIgnore()]
        public string Name {
            get {
                // This is a plain pass-through to __Name with no lazy default. It returns null
                // until a value is set in code or read from XML, and while it is null no Name
                // attribute is written.
                return this.__Name;
            }
            set {
                // Any string is accepted. This setter does not check the normalizedString data
                // type declared on __Name.
                this.__Name = value;
            }
        }

        /// Fields
        [XmlIgnore()]
        public FieldsTypeCollection FieldsCollection {
            get {
                // Creates the Fields collection on first access. Each FieldsType item serializes
                // as its own Fields element, so two items produce two sibling Fields elements
                // rather than one.
                if ((this.__FieldsCollection == null)) {
                    this.__FieldsCollection = new FieldsTypeCollection();
                }
                return this.__FieldsCollection;
            }
            set {
                // Replacing the collection swaps the object the serializer will write. The old
                // collection is left untouched, and null here is turned back into an empty
                // collection on the next read.
                this.__FieldsCollection = value;
            }
        }
        
        /// Query
        [XmlIgnore()]
        public QueryTypeCollection QueryCollection {
            get {
                // Lazy creation for Query. Reading this property on a new object leaves an empty
                // collection in __QueryCollection, which still writes no Query element.
                if ((this.__QueryCollection == null)) {
                    this.__QueryCollection = new QueryTypeCollection();
                }
                return this.__QueryCollection;
            }
            set {
                this.__QueryCollection = value;
            }
        }
        
        /// CaseSensitivity
        [XmlIgnore()]
        public CaseSensitivityCollection CaseSensitivityCollection {
            get {
                // Items are CaseSensitivity values, each written as one CaseSensitivity element.
                // The collection accepts more than one, and nothing in this class limits the
                // count.
                if ((this.__CaseSensitivityCollection == null)) {
                    this.__CaseSensitivityCollection = new CaseSensitivityCollection();
                }
                return this.__CaseSensitivityCollection;
            }
            set {
                this.__CaseSensitivityCollection = value;
            }
        }

        /// Collation
        [XmlIgnore()]
        public CollationCollection CollationCollection {
            get {
                // Collation items are plain strings with DataType string, written unchanged as
                // element text. A null field becomes an empty collection here on first read.
                if ((this.__CollationCollection == null)) {
                    this.__CollationCollection = new CollationCollection();
                }
                return this.__CollationCollection;
            }
            set {
                this.__CollationCollection = value;
            }
        }

        /// AccentSensitivity
        [XmlIgnore()]
        public AccentSensitivityCollection AccentSensitivityCollection {
            get {
                // Follows the CaseSensitivity pattern for AccentSensitivity values: lazy creation,
                // one element per item, and no limit enforced here.
                if ((this.__AccentSensitivityCollection == null)) {
                    this.__AccentSensitivityCollection = new AccentSensitivityCollection();
                }
                return this.__AccentSensitivityCollection;
            }
            set {
                this.__AccentSensitivityCollection = value;
            }
        }
        
        /// KanatypeSensitivity
        [XmlIgnore()]
        public KanatypeSensitivityCollection KanatypeSensitivityCollection {
            get {
                // Lazy creation for KanatypeSensitivity. The items are KanatypeSensitivity values
                // serialized as elements of the same name in the report-definition namespace.
                if ((this.__KanatypeSensitivityCollection == null)) {
                    this.__KanatypeSensitivityCollection = new KanatypeSensitivityCollection();
                }
                return this.__KanatypeSensitivityCollection;
            }
            set {
                this.__KanatypeSensitivityCollection = value;
            }
        }
        
        /// WidthSensitivity
        [XmlIgnore()]
        public WidthSensitivityCollection WidthSensitivityCollection {
            get {
                // Lazy creation for WidthSensitivity. Callers get the same collection object on
                // every read until the setter replaces it.
                if ((this.__WidthSensitivityCollection == null)) {
                    this.__WidthSensitivityCollection = new WidthSensitivityCollection();
                }
                return this.__WidthSensitivityCollection;
            }
            set {
                this.__WidthSensitivityCollection = value;
            }
        }
        
        /// Filters
        [XmlIgnore()]
        public FiltersTypeCollection FiltersCollection {
            get {
                // Holds FiltersType items. Assigning null through the setter clears the reference,
                // and the next read here supplies a new empty collection rather than null.
                if ((this.__FiltersCollection == null)) {
                    this.__FiltersCollection = new FiltersTypeCollection();
                }
                return this.__FiltersCollection;
            }
            set {
                this.__FiltersCollection = value;
            }
        }
    }
}
