/*
 * Maps the BodyType XML type to and from XML through XmlSerializer. Each public double-underscore
 * field carries one child element name, and the serializer reads and writes only those fields. The
 * matching XmlIgnore properties hand code the same collections, creating an empty one the first
 * time a null field is read. ReportItems, Height, Columns, ColumnSpacing and Style children each
 * land in their own collection in document order. Attributes and an element that no member maps
 * are kept in AnyAttr and Any.
 */
using System.Xml.Serialization;
using System.Xml;
using System;
using System.ComponentModel;
using System.Xml.Schema;

namespace jaltaRen.RDL {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "BodyType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class BodyType {
        /// <summary>
        /// On deserialization the serializer stores here every attribute of this element that no
        /// other member maps, and writes them back on serialization, so unknown attributes survive
        /// a round trip.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// XmlElement on a collection field makes the serializer read and write its items as
        /// repeated ReportItems elements directly under this element, with no wrapper element. Type
        /// names the item type built for each element, and while the field is null no such elements
        /// are written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ReportItems", Type=typeof(ReportItemsType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReportItemsTypeCollection __ReportItemsCollection;

        /// <summary>
        /// Height items are kept as strings typed as XSD normalizedString, so no unit or number
        /// parsing happens in this class.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Height", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HeightCollection __HeightCollection;

        /// <summary>
        /// Columns items are typed as XSD unsignedInt, so each one is read into a uint. A negative
        /// or non-numeric value in the document makes deserialization fail instead of being stored.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Columns", Type=typeof(uint), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="unsignedInt", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ColumnsCollection __ColumnsCollection;

        /// <summary>
        /// Like Height, spacing stays text, leaving its meaning to the code that reads it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ColumnSpacing", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ColumnSpacingCollection __ColumnSpacingCollection;

        /// <summary>
        /// Style children fill their own collection independently of the other children.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Style", Type=typeof(StyleType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;

        /// <summary>
        /// Receives an element the serializer cannot match to another member; as a single
        /// XmlElement rather than an array, it has room for one.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// XmlIgnore keeps the serializer off this property so that only the field above carries
        /// ReportItems. Without it, the same items would be written a second time under the
        /// property's own name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ReportItemsTypeCollection ReportItemsCollection {
            get {
                // Lazy creation stores the new empty collection in the field, so every later read
                // returns that same instance and items added through it are what the serializer
                // writes.
                if ((this.__ReportItemsCollection == null)) {
                    this.__ReportItemsCollection = new ReportItemsTypeCollection();
                }
                return this.__ReportItemsCollection;
            }
            // Null may be assigned here, and the next read then replaces it with a fresh empty
            // collection.
            set {
                this.__ReportItemsCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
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
        
        [System.Xml.Serialization.XmlIgnore]
        public ColumnsCollection ColumnsCollection {
            get {
                if ((this.__ColumnsCollection == null)) {
                    this.__ColumnsCollection = new ColumnsCollection();
                }
                return this.__ColumnsCollection;
            }
            set {
                this.__ColumnsCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public ColumnSpacingCollection ColumnSpacingCollection {
            get {
                if ((this.__ColumnSpacingCollection == null)) {
                    this.__ColumnSpacingCollection = new ColumnSpacingCollection();
                }
                return this.__ColumnSpacingCollection;
            }
            set {
                this.__ColumnSpacingCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public StyleTypeCollection StyleCollection {
            get {
                if ((this.__StyleCollection == null)) {
                    this.__StyleCollection = new StyleTypeCollection();
                }
                return this.__StyleCollection;
            }
            set {
                this.__StyleCollection = value;
            }
        }
    }
}
