/*
 * Maps the valid-values element for XmlSerializer. It holds a list of DataSetReference objects and
 * a list of ParameterValues objects, plus catch-alls for unmatched attributes and one unmatched
 * element. Serialization uses the double-underscore fields. The properties ignored in XML create
 * and store an empty list whenever the field is null, so code can add items without null checks.
 */
namespace jaltaRen.RDL {
    using System;
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ValidValuesType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ValidValuesType {
        
        /// <summary>
        /// Keeps attributes that no member maps, so they are written back.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each DataSetReference child becomes a DataSetReferenceType, written flat in the report
        /// namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DataSetReference", Type=typeof(DataSetReferenceType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataSetReferenceTypeCollection __DataSetReferenceCollection;
        
        /// <summary>
        /// Each ParameterValues child becomes one ParameterValuesType object.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ParameterValues", Type=typeof(ParameterValuesType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ParameterValuesTypeCollection __ParameterValuesCollection;
        
        /// <summary>
        /// Holds one child element that neither list claims.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// A null field is replaced by a new, stored list, so reads never return null but can
        /// change the object.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public DataSetReferenceTypeCollection DataSetReferenceCollection {
            get {
                if ((this.__DataSetReferenceCollection == null)) {
                    this.__DataSetReferenceCollection = new DataSetReferenceTypeCollection();
                }
                return this.__DataSetReferenceCollection;
            }
            set {
                this.__DataSetReferenceCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern; assigning null makes the next read create a fresh list.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ParameterValuesTypeCollection ParameterValuesCollection {
            get {
                if ((this.__ParameterValuesCollection == null)) {
                    this.__ParameterValuesCollection = new ParameterValuesTypeCollection();
                }
                return this.__ParameterValuesCollection;
            }
            set {
                this.__ParameterValuesCollection = value;
            }
        }
    }
}
