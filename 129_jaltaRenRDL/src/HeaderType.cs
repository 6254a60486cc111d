/*
 * Maps a table header for XmlSerializer: its rows, the FixedHeader and RepeatOnNewPage flags, and
 * unmapped attributes and an element. The serializer fills one collection field per child element,
 * and callers use one lazily created property per field. The two flags are kept as collections of
 * bool, so a header read from XML can carry zero, one or several values for each. Each getter
 * creates its collection only when it is first read, so an untouched property costs nothing until
 * used.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="HeaderType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class HeaderType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each TableRowsType item is written as a separate TableRows element directly under the
        /// header.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(TableRowsType), ElementName="TableRows", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TableRowsTypeCollection __TableRowsCollection;
        
        /// <summary>
        /// Declared with typeof(bool) and DataType boolean, so each item is read and written as an
        /// xsd:boolean value, true or false, in its own FixedHeader element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(bool), ElementName="FixedHeader", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FixedHeaderCollection __FixedHeaderCollection;
        
        /// <summary>
        /// RepeatOnNewPage uses the same bool mapping as FixedHeader: one boolean element per item
        /// in the collection.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(bool), ElementName="RepeatOnNewPage", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RepeatOnNewPageCollection __RepeatOnNewPageCollection;
        
        /// <summary>
        /// Receives a child element that no member of the header maps.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Replaces a null field with an empty TableRows collection before returning it, so callers
        /// can add rows at once.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public TableRowsTypeCollection TableRowsCollection {
            get {
                if ((this.__TableRowsCollection == null)) {
                    this.__TableRowsCollection = new TableRowsTypeCollection();
                }
                return this.__TableRowsCollection;
            }
            set {
                this.__TableRowsCollection = value;
            }
        }
        
        /// <summary>
        /// An empty FixedHeader collection means no FixedHeader element is written; the getter
        /// still creates one on first read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public FixedHeaderCollection FixedHeaderCollection {
            get {
                if ((this.__FixedHeaderCollection == null)) {
                    this.__FixedHeaderCollection = new FixedHeaderCollection();
                }
                return this.__FixedHeaderCollection;
            }
            set {
                this.__FixedHeaderCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy creation for RepeatOnNewPage; setting null here makes the next get build a new
        /// empty collection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public RepeatOnNewPageCollection RepeatOnNewPageCollection {
            get {
                if ((this.__RepeatOnNewPageCollection == null)) {
                    this.__RepeatOnNewPageCollection = new RepeatOnNewPageCollection();
                }
                return this.__RepeatOnNewPageCollection;
            }
            set {
                this.__RepeatOnNewPageCollection = value;
            }
        }
    }
}
