/*
 * Maps one table row for XmlSerializer: its TableCells, Height strings, Visibility settings, and
 * unmapped attributes and an element. The serializer reads and writes the three underscore
 * collection fields. Callers use the three XmlIgnore'd properties, and each one creates its
 * collection when first read. Because each child is a collection, a row read from XML can carry
 * zero, one or several of each element.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TableRowType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class TableRowType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each TableCellsType item is written as its own TableCells element directly under the
        /// row.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(TableCellsType), ElementName="TableCells", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TableCellsTypeCollection __TableCellsCollection;
        
        /// <summary>
        /// Height strings are written one element per item with the normalizedString type; the text
        /// is not parsed into a size here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(string), ElementName="Height", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HeightCollection __HeightCollection;
        
        /// <summary>
        /// Each VisibilityType item becomes a Visibility element, written after TableCells and
        /// Height because of member order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(VisibilityType), ElementName="Visibility", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public VisibilityTypeCollection __VisibilityCollection;
        
        /// <summary>
        /// Receives a child element that no member of the row maps.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Creates the TableCells list when the field is null, so a new row can take cells without
        /// setup.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public TableCellsTypeCollection TableCellsCollection {
            get {
                if ((this.__TableCellsCollection == null)) {
                    this.__TableCellsCollection = new TableCellsTypeCollection();
                }
                return this.__TableCellsCollection;
            }
            set {
                this.__TableCellsCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern for Height: a read on a null field stores and returns an empty
        /// collection.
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
        /// The Visibility list is built on first read as well; assigning null makes the next get
        /// build a fresh empty one.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public VisibilityTypeCollection VisibilityCollection {
            get {
                if ((this.__VisibilityCollection == null)) {
                    this.__VisibilityCollection = new VisibilityTypeCollection();
                }
                return this.__VisibilityCollection;
            }
            set {
                this.__VisibilityCollection = value;
            }
        }
    }
}
