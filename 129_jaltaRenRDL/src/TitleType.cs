/*
 * Maps a title element of a report definition to and from XML through XmlSerializer, gathering
 * Caption, Style and Position children into separate collection fields. Properties marked
 * XmlIgnore expose those fields and create an empty collection when one is null, so code can add
 * entries directly. AnyAttr and Any carry over attributes and an element that the mapping does not
 * match.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="TitleType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition" +
        "")]
    public class TitleType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// Caption items are plain xs:string text. Several Caption elements give several entries,
        /// written back in the order they were read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Caption", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public CaptionCollection __CaptionCollection;
        
        [System.Xml.Serialization.XmlElementAttribute("Style", typeof(StyleType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;
        
        /// <summary>
        /// The item type here is Position234, not the Position23 that LegendType declares for its
        /// PositionCollection, so the two classes may accept different Position values.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Position", typeof(Position234), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PositionCollection __PositionCollection;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Reading this property on a new title stores an empty collection in the field. An empty
        /// collection writes no Caption element, so the output is unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CaptionCollection CaptionCollection {
            get {
                if ((null == this.__CaptionCollection)) {
                    this.__CaptionCollection = new CaptionCollection();
                }
                return this.__CaptionCollection;
            }
            set {
                this.__CaptionCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public StyleTypeCollection StyleCollection {
            get {
                if ((null == this.__StyleCollection)) {
                    this.__StyleCollection = new StyleTypeCollection();
                }
                return this.__StyleCollection;
            }
            set {
                this.__StyleCollection = value;
            }
        }
        
        /// <summary>
        /// Assigning null resets the field, and the next read creates a new empty
        /// PositionCollection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PositionCollection PositionCollection {
            get {
                if ((null == this.__PositionCollection)) {
                    this.__PositionCollection = new PositionCollection();
                }
                return this.__PositionCollection;
            }
            set {
                this.__PositionCollection = value;
            }
        }
    }
}
