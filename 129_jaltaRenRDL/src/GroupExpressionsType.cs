/*
 * Lets the GroupExpressionsType XML type be used like a list of expression strings. XmlSerializer
 * maps only the __GroupExpressionCollection field, while enumeration, Add, the indexer, Count,
 * Clear and both Remove overloads go through the GroupExpressionCollection property. That property
 * creates an empty collection on first read, so none of these members meets a null list. Each
 * GroupExpression element becomes one string item.
 */
using System.Xml.Serialization;
using System.Xml;
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Schema;

namespace jaltaRen.RDL {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "GroupExpressionsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GroupExpressionsType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        [System.Xml.Serialization.XmlElementAttribute("GroupExpression", Type=typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GroupExpressionCollection __GroupExpressionCollection;
        
        /// <summary>
        /// DispId -4 is the COM new-enumerator id, and the public GetEnumerator lets foreach
        /// iterate the expressions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return this.GroupExpressionCollection.GetEnumerator();
        }
        
        /// <summary>
        /// Returns what the collection's Add returns for the string.
        /// </summary>
        public string Add(string obj) {
            return this.GroupExpressionCollection.Add(obj);
        }
        
        /// <summary>
        /// Read-only: the indexer exposes no setter, so replacing an expression takes Remove
        /// followed by Add.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string this[int index] {
            get {
                return this.GroupExpressionCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public int Count {
            get {
                return this.GroupExpressionCollection.Count;
            }
        }
        
        public void Clear() {
            this.GroupExpressionCollection.Clear();
        }
        
        /// <summary>
        /// Removal is by position, so with two identical expressions only the one at the index
        /// goes.
        /// </summary>
        public string Remove(int index) {
            // The value is read before RemoveAt so it can be returned. For example, with a, b, c,
            // Remove(1) returns b and leaves a, c.
            string value = this.GroupExpressionCollection[index];
            this.GroupExpressionCollection.RemoveAt(index);
            return value;
        }
        
        /// <summary>
        /// Goes through ArrayList Remove with the object as given, so any value can be passed, not
        /// only a string.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.GroupExpressionCollection)).Remove(obj);
        }
        
        /// <summary>
        /// Only the field is serialized; XmlIgnore stops the same expressions from also being
        /// written under the property's name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public GroupExpressionCollection GroupExpressionCollection {
            get {
                if ((this.__GroupExpressionCollection == null)) {
                    this.__GroupExpressionCollection = new GroupExpressionCollection();
                }
                return this.__GroupExpressionCollection;
            }
            set {
                this.__GroupExpressionCollection = value;
            }
        }
    }
}
