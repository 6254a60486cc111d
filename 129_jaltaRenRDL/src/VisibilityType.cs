/*
 * Maps a Visibility element for XmlSerializer: Hidden and ToggleItem child elements kept as string
 * lists, plus unmapped attributes and an element. Hidden is stored as text rather than bool, so
 * any string value in the XML passes through unchanged. Each list property creates its collection
 * on first read, while the serializer reads and writes the underscore fields.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="VisibilityType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class VisibilityType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// Each string becomes a Hidden element of type string; the content is not checked or
        /// converted here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(string), ElementName="Hidden", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HiddenVisibilityCollection __HiddenVisibilityCollection;

        /// <summary>
        /// Each ToggleItem string is written as its own element, after the Hidden elements because
        /// of member order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(string), ElementName="ToggleItem", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ToggleItemCollection __ToggleItemCollection;
        
        /// <summary>
        /// Catches a child element of Visibility that no member maps.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Replaces a null field with an empty Hidden list on the first get, so callers never see
        /// null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public HiddenVisibilityCollection HiddenVisibilityCollection {
            get {
                if ((this.__HiddenVisibilityCollection == null)) {
                    this.__HiddenVisibilityCollection = new HiddenVisibilityCollection();
                }
                return this.__HiddenVisibilityCollection;
            }
            set {
                this.__HiddenVisibilityCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy creation for the ToggleItem list; setting null resets it to empty on the next
        /// read.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ToggleItemCollection ToggleItemCollection {
            get {
                if ((this.__ToggleItemCollection == null)) {
                    this.__ToggleItemCollection = new ToggleItemCollection();
                }
                return this.__ToggleItemCollection;
            }
            set {
                this.__ToggleItemCollection = value;
            }
        }
    }
}
