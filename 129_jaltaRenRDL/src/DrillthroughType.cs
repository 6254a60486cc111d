/*
 * Maps the DrillthroughType XML type for XmlSerializer. ReportName, Parameters and BookmarkLink
 * children are each collected into their own public field in document order, and the serializer
 * writes them back from those fields. Each field has an XmlIgnore property that creates an empty
 * collection when read while null, so code can add items without allocating. The fields are
 * independent of one another, so nothing checks how the three kinds of children combine. Unmapped
 * attributes and an element are kept in AnyAttr and Any.
 */
using System.Xml.Serialization;
using System.Xml;
using System;
using System.ComponentModel;
using System.Xml.Schema;

namespace jaltaRen.RDL {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "DrillthroughType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DrillthroughType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// ReportName items are plain XSD string values with no parsing or lookup done here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ReportName", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReportNameCollection __ReportNameCollection;

        /// <summary>
        /// Parameters children are built as ParametersType objects and written back as repeated
        /// Parameters elements with no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Parameters", Type=typeof(ParametersType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ParametersTypeCollection __ParametersCollection;

        /// <summary>
        /// BookmarkLink text is stored as given, typed XSD string.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("BookmarkLink", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public BookmarkLinkCollection __BookmarkLinkCollection;

        /// <summary>
        /// Holds an element that matches no other member, so it is not lost when the document is
        /// read and written again.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Reading this property on a fresh instance stores an empty collection in the field, so
        /// later reads return that same object.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ReportNameCollection ReportNameCollection {
            get {
                if ((this.__ReportNameCollection == null)) {
                    this.__ReportNameCollection = new ReportNameCollection();
                }
                return this.__ReportNameCollection;
            }
            set {
                this.__ReportNameCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public ParametersTypeCollection ParametersCollection {
            get {
                if ((this.__ParametersCollection == null)) {
                    this.__ParametersCollection = new ParametersTypeCollection();
                }
                return this.__ParametersCollection;
            }
            set {
                this.__ParametersCollection = value;
            }
        }
        
        /// <summary>
        /// Assigning null here is allowed; the following read swaps in a new empty collection.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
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
    }
}
