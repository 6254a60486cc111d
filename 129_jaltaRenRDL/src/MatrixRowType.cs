/*
 * Maps one matrix row for XmlSerializer: Height values kept as strings, MatrixCells children, and
 * unmapped attributes and an element. Each child list sits in an underscore field used by the
 * serializer. A matching XmlIgnore'd property creates the list on first read, so callers can fill
 * a new row without first assigning collections.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MatrixRowType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class MatrixRowType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each Height string is written as its own Height element with the normalizedString type;
        /// the value is kept as text and is not parsed into a number here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(string), ElementName="Height", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HeightCollection __HeightCollection;
        
        /// <summary>
        /// Each MatrixCellsType item becomes a MatrixCells element directly inside the row, after
        /// the Height elements because of member order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(MatrixCellsType), ElementName="MatrixCells", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MatrixCellsTypeCollection __MatrixCellsCollection;
        
        /// <summary>
        /// Receives a child element that no declared member maps.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// A null Height field is replaced by an empty collection on the first get.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public HeightCollection HeightCollection {
            get {
                if ((this.__HeightCollection == null)) {
                    this.__HeightCollection = new HeightCollection();
                }
                return this.__HeightCollection;
            }
            set {
                this.__HeightCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy creation for the MatrixCells list; assigning null resets it to empty on the
        /// next read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public MatrixCellsTypeCollection MatrixCellsCollection {
            get {
                if ((this.__MatrixCellsCollection == null)) {
                    this.__MatrixCellsCollection = new MatrixCellsTypeCollection();
                }
                return this.__MatrixCellsCollection;
            }
            set {
                this.__MatrixCellsCollection = value;
            }
        }
    }
}
