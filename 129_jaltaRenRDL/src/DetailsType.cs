namespace jaltaRen.RDL
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DetailsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinit" +
        "ion")]
    public class DetailsType
    {
        
        /// <summary>
        /// Collects every attribute on the element that no member maps, so extra attributes
        /// round-trip instead of being dropped.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each TableRows child adds one TableRowsType item, in document order. IsNullable=false
        /// means no xsi:nil marker is used for these elements.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(TableRowsType), ElementName="TableRows", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TableRowsTypeCollection __TableRowsCollection;
        
        /// <summary>
        /// Grouping children follow the same repeated-element mapping as TableRows, each one
        /// becoming a GroupingType item.
        /// </summary>
        [System.Xml.Serialization.XmlElement(Type=typeof(GroupingType), ElementName="Grouping", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GroupingTypeCollection __GroupingCollection;
        
        [System.Xml.Serialization.XmlElement(Type=typeof(SortingType), ElementName="Sorting", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SortingTypeCollection __SortingCollection;
        
        [System.Xml.Serialization.XmlElement(Type=typeof(VisibilityType), ElementName="Visibility", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public VisibilityTypeCollection __VisibilityCollection;
        
        /// <summary>
        /// Takes a child element that no other member maps. Because the field is a single
        /// XmlElement rather than an array, it holds one such element, not a list.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElement()]
        public System.Xml.XmlElement Any;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TableRowsTypeCollection TableRowsCollection
        {
            // This getter never returns null: a missing field is replaced by a new empty
            // collection. An empty collection serializes to no elements, so merely reading the
            // property does not change the saved XML.
            get
            {
                if ((this.__TableRowsCollection == null))
                {
                    this.__TableRowsCollection = new TableRowsTypeCollection();
                }
                return this.__TableRowsCollection;
            }
            set
            {
                this.__TableRowsCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public GroupingTypeCollection GroupingCollection
        {
            get
            {
                if ((this.__GroupingCollection == null))
                {
                    this.__GroupingCollection = new GroupingTypeCollection();
                }
                return this.__GroupingCollection;
            }
            // Assigning null clears the stored collection; the next read then builds a fresh empty
            // one.
            set
            {
                this.__GroupingCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SortingTypeCollection SortingCollection
        {
            // Sorting uses the same lazy creation, so code can inspect or fill the sort list of a
            // Details element that was loaded without any Sorting child.
            get
            {
                if ((this.__SortingCollection == null))
                {
                    this.__SortingCollection = new SortingTypeCollection();
                }
                return this.__SortingCollection;
            }
            set
            {
                this.__SortingCollection = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public VisibilityTypeCollection VisibilityCollection
        {
            // Visibility works the same way. After a load, the collection holds one VisibilityType
            // item for each Visibility child that was present.
            get
            {
                if ((this.__VisibilityCollection == null))
                {
                    this.__VisibilityCollection = new VisibilityTypeCollection();
                }
                return this.__VisibilityCollection;
            }
            set
            {
                this.__VisibilityCollection = value;
            }
        }
    }
}
