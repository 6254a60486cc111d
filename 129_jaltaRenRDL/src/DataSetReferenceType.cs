/*
 * Maps a dataset reference for XmlSerializer as three string collections, whose items are written
 * as DataSetName, ValueField and LabelField elements in the report-definition namespace. The
 * serializer reads and writes only the double-underscore fields and AnyAttr and Any. The matching
 * properties are XmlIgnore and wrap those fields, creating an empty collection the first time one
 * is read while null. Attributes and an element that match no mapped member are kept in AnyAttr
 * and Any.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;

    /// XmlType(TypeName="DataSetReferenceType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
    [XmlType(TypeName="DataSetReferenceType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.Serializable()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DataSetReferenceType {
        
        /// XmlAnyAttribute()
        [XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// XmlElement(Type=typeof(string), ElementName="DataSetName", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(string), ElementName="DataSetName", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataSetNameCollection __DataSetNameCollection;
        
        /// XmlElement(Type=typeof(string), ElementName="ValueField", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(string), ElementName="ValueField", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ValueFieldCollection __ValueFieldCollection;
        
        /// XmlElement(Type=typeof(string), ElementName="LabelField", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(string), ElementName="LabelField", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelFieldCollection __LabelFieldCollection;
        
        /// XmlAnyElement()
        [XmlAnyElement()]
        public System.Xml.XmlElement Any;
        
        /// DataSetName
        [XmlIgnore()]
        public DataSetNameCollection DataSetNameCollection {
            get {
                // When the field is null, either never set or cleared through the setter, it
                // becomes a new empty collection. Callers can therefore add names without a null
                // check. An empty collection produces no DataSetName elements, the same output as
                // a null field.
                if ((this.__DataSetNameCollection == null)) {
                    this.__DataSetNameCollection = new DataSetNameCollection();
                }
                return this.__DataSetNameCollection;
            }
            set {
                // Null is accepted here; the next read through this property puts a fresh empty
                // collection back.
                this.__DataSetNameCollection = value;
            }
        }
        
        /// ValueField
        [XmlIgnore()]
        public ValueFieldCollection ValueFieldCollection {
            get {
                // Same lazy creation for ValueField. Merely reading the property changes the field
                // from null to an empty collection, and that change does not alter the serialized
                // output.
                if ((this.__ValueFieldCollection == null)) {
                    this.__ValueFieldCollection = new ValueFieldCollection();
                }
                return this.__ValueFieldCollection;
            }
            set {
                // The assigned object itself becomes the serialized field, so later changes made
                // through the caller's reference show up in the written XML.
                this.__ValueFieldCollection = value;
            }
        }
        
        /// LabelField
        [XmlIgnore()]
        public LabelFieldCollection LabelFieldCollection {
            get {
                // Same pattern for LabelField. Each string in the returned collection becomes one
                // qualified LabelField element, with its text written as element content because
                // of DataType string.
                if ((this.__LabelFieldCollection == null)) {
                    this.__LabelFieldCollection = new LabelFieldCollection();
                }
                return this.__LabelFieldCollection;
            }
            set {
                this.__LabelFieldCollection = value;
            }
        }
    }
}
