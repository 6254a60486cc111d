/*
 * Maps one filter of the report definition schema for XmlSerializer. It holds lists of
 * FilterExpression strings, Operator objects and FilterValues groups, plus catch-alls for
 * unmatched attributes and one unmatched element. FiltersType stores these as its Filter items.
 * Serialization reads and writes the double-underscore fields, while the properties ignored in XML
 * give code a list that is created empty and stored the first time it is read.
 */
namespace jaltaRen.RDL {
    using System;
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FilterType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class FilterType {
        
        /// <summary>
        /// Unmatched attributes land here and are written back out.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each FilterExpression child is one string in the report namespace; the list is written
        /// flat, with no wrapper element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FilterExpression", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FilterExpressionCollection __FilterExpressionCollection;
        
        /// <summary>
        /// Items are Operator objects, so their XML text form is set by the Operator type rather
        /// than by this field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Operator", Type=typeof(Operator), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public OperatorCollection __OperatorCollection;
        
        /// <summary>
        /// Each FilterValues child becomes one FilterValuesType; note that the element name
        /// FilterValues differs from the item type name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FilterValues", Type=typeof(FilterValuesType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FilterValuesTypeCollection __FilterValuesCollection;
        
        /// <summary>
        /// Catches one child element that no list claims.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// Reading never yields null: a missing list is created and kept, so even a read changes
        /// the object. Setting null is allowed, and the next read then makes a fresh empty list.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public FilterExpressionCollection FilterExpressionCollection {
            get {
                if ((this.__FilterExpressionCollection == null)) {
                    this.__FilterExpressionCollection = new FilterExpressionCollection();
                }
                return this.__FilterExpressionCollection;
            }
            set {
                this.__FilterExpressionCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern for the Operator list.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public OperatorCollection OperatorCollection {
            get {
                if ((this.__OperatorCollection == null)) {
                    this.__OperatorCollection = new OperatorCollection();
                }
                return this.__OperatorCollection;
            }
            set {
                this.__OperatorCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern for the FilterValues list.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public FilterValuesTypeCollection FilterValuesCollection {
            get {
                if ((this.__FilterValuesCollection == null)) {
                    this.__FilterValuesCollection = new FilterValuesTypeCollection();
                }
                return this.__FilterValuesCollection;
            }
            set {
                this.__FilterValuesCollection = value;
            }
        }
    }
}
