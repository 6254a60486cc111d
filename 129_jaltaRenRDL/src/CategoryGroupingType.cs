/*
 * Maps a category grouping element of a report definition to and from XML through XmlSerializer.
 * The public double-underscore fields carry the serialization attributes, and the same-named
 * properties marked XmlIgnore give code a non-null view of the same data. Dynamic and static
 * category entries each go into their own collection. Attributes and an element that the mapping
 * does not match are kept in AnyAttr and Any, so they can be written back out.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="CategoryGroupingType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition" +
        "")]
    public class CategoryGroupingType {
        /// <summary>
        /// Filled by the serializer with attributes on the element that no member maps, so
        /// re-serializing keeps them.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// Each DynamicCategories child element becomes one DynamicCategoriesType in this
        /// collection. The items are written unwrapped, directly under the grouping, in the report
        /// definition namespace.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DynamicCategories", typeof(DynamicCategoriesType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DynamicCategoriesTypeCollection __DynamicCategoriesCollection;
        
        [System.Xml.Serialization.XmlElementAttribute("StaticCategories", typeof(StaticCategoriesType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StaticCategoriesTypeCollection __StaticCategoriesCollection;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DynamicCategoriesTypeCollection DynamicCategoriesCollection {
            // Creates an empty collection on first read, so callers can add entries without a null
            // check. Assigning null through the setter only makes the next read create a fresh
            // empty one.
            get {
                if ((null == this.__DynamicCategoriesCollection)) {
                    this.__DynamicCategoriesCollection = new DynamicCategoriesTypeCollection();
                }
                return this.__DynamicCategoriesCollection;
            }
            set {
                this.__DynamicCategoriesCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public StaticCategoriesTypeCollection StaticCategoriesCollection {
            get {
                if ((null == this.__StaticCategoriesCollection)) {
                    this.__StaticCategoriesCollection = new StaticCategoriesTypeCollection();
                }
                return this.__StaticCategoriesCollection;
            }
            set {
                this.__StaticCategoriesCollection = value;
            }
        }
    }
    }
