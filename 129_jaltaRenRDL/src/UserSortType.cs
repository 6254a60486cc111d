/*
 * Maps a user-sort definition to and from XML through XmlSerializer, as three flat runs of string
 * elements: SortExpression, SortExpressionScope and SortTarget. Each public double-underscore
 * field carries one run on the wire. A matching property marked XmlIgnore returns the same
 * collection and creates it when the field is null. Attributes and a child element that no field
 * maps are kept in AnyAttr and Any, so they are written back on output.
 */
namespace jaltaRen.RDL
{
    using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "UserSortType", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
        "n")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class UserSortType
    {
        /// <summary>
        /// Collects any attribute on the element that no member maps.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// Each string item becomes one SortExpression element as xs:string. Two SortExpression
        /// elements in the input give a two-item collection. Because fields are written in
        /// declaration order, these elements come before the scope and target elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "SortExpression", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SortExpressionCollection __SortExpressionCollection;

        /// <summary>
        /// SortExpressionScope strings use the same one-element-per-item mapping.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "SortExpressionScope", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SortExpressionScopeCollection __SortExpressionScopeCollection;

        /// <summary>
        /// SortTarget strings are mapped last, after the scope elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Type = typeof(string), ElementName = "SortTarget", IsNullable = false, Form = System.Xml.Schema.XmlSchemaForm.Qualified, DataType = "string", Namespace = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinitio" +
            "n")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public SortTargetCollection __SortTargetCollection;

        /// <summary>
        /// A single XmlElement rather than an array, so it can hold at most one child element that
        /// no field maps.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;

        /// <summary>
        /// Creates and stores an empty collection when the field is null, so callers can add
        /// expressions straight away. The instance is shared with the field.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SortExpressionCollection SortExpressionCollection
        {
            get
            {
                if ((this.__SortExpressionCollection == null))
                {
                    this.__SortExpressionCollection = new SortExpressionCollection();
                }
                return this.__SortExpressionCollection;
            }
            set
            {
                this.__SortExpressionCollection = value;
            }
        }

        /// <summary>
        /// Same create-on-read rule for the scope strings. Assigning null resets the field until
        /// the next get.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SortExpressionScopeCollection SortExpressionScopeCollection
        {
            get
            {
                if ((this.__SortExpressionScopeCollection == null))
                {
                    this.__SortExpressionScopeCollection = new SortExpressionScopeCollection();
                }
                return this.__SortExpressionScopeCollection;
            }
            set
            {
                this.__SortExpressionScopeCollection = value;
            }
        }

        /// <summary>
        /// Same create-on-read rule for the target strings. An empty collection writes no
        /// SortTarget element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SortTargetCollection SortTargetCollection
        {
            get
            {
                if ((this.__SortTargetCollection == null))
                {
                    this.__SortTargetCollection = new SortTargetCollection();
                }
                return this.__SortTargetCollection;
            }
            set
            {
                this.__SortTargetCollection = value;
            }
        }
    }
}
