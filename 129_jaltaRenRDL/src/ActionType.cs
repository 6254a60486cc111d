/*
 * Maps one action element of the 2005 report definition schema onto an object for XmlSerializer.
 * It holds four repeatable child lists (hyperlinks, drillthroughs, bookmark links and labels) plus
 * catch-alls for attributes and elements that nothing else maps. The serializer reads and writes
 * the double-underscore fields directly. Program code uses the matching properties, which are left
 * out of XML and create an empty list on first read. Both paths reach the same list object, so
 * items added through a property appear the next time the object is serialized.
 */
namespace jaltaRen.RDL {
    using System;
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ActionType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ActionType {
        
        /// <summary>
        /// Receives any attribute on this element that no member maps, so unknown attributes are
        /// kept on a read and written back out.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each Hyperlink child, qualified in the report namespace, becomes one string item in this
        /// list, with no wrapper element around the group. A null field writes no Hyperlink
        /// elements at all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Hyperlink", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HyperlinkCollection __HyperlinkCollection;
        
        /// <summary>
        /// Unlike the string lists, each item here is a full DrillthroughType object, serialized as
        /// a Drillthrough element with its own children.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Drillthrough", Type=typeof(DrillthroughType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DrillthroughTypeCollection __DrillthroughCollection;
        
        [System.Xml.Serialization.XmlElementAttribute("BookmarkLink", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public BookmarkLinkCollection __BookmarkLinkCollection;
        
        [System.Xml.Serialization.XmlElementAttribute("Label", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public LabelCollection __LabelCollection;
        
        /// <summary>
        /// Catches a child element that matches none of the named lists; the field is a single
        /// XmlElement, not an array.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Reading never yields null: a null field is replaced by a new list that is stored, so
        /// even a plain read changes the object. Setting null is allowed and makes the next read
        /// start a fresh list. The property is excluded from XML so the hyperlinks are not written
        /// twice next to __HyperlinkCollection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public HyperlinkCollection HyperlinkCollection {
            get {
                if ((this.__HyperlinkCollection == null)) {
                    this.__HyperlinkCollection = new HyperlinkCollection();
                }
                return this.__HyperlinkCollection;
            }
            set {
                this.__HyperlinkCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern as HyperlinkCollection; assigning a list replaces the one the
        /// serializer writes rather than merging into it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public DrillthroughTypeCollection DrillthroughCollection {
            get {
                if ((this.__DrillthroughCollection == null)) {
                    this.__DrillthroughCollection = new DrillthroughTypeCollection();
                }
                return this.__DrillthroughCollection;
            }
            set {
                this.__DrillthroughCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy creation; the stored list is the one written as BookmarkLink elements.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public BookmarkLinkCollection BookmarkLinkCollection {
            get {
                if ((this.__BookmarkLinkCollection == null)) {
                    this.__BookmarkLinkCollection = new BookmarkLinkCollection();
                }
                return this.__BookmarkLinkCollection;
            }
            set {
                this.__BookmarkLinkCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy creation; the stored list is the one written as Label elements.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public LabelCollection LabelCollection {
            get {
                if ((this.__LabelCollection == null)) {
                    this.__LabelCollection = new LabelCollection();
                }
                return this.__LabelCollection;
            }
            set {
                this.__LabelCollection = value;
            }
        }
    }
}
