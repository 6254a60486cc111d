/*
 * Holds a list of StaticRowType items that XmlSerializer writes as one qualified StaticRow element
 * per item in the report-definition namespace. Serialization uses only the field
 * __StaticRowCollection and AnyAttr. The Count, indexer, enumeration, Add, Clear and Remove
 * members all go through the StaticRowCollection property, which builds an empty list on first
 * read whenever the field is null.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using System.Collections;

    /// XmlType(TypeName="StaticRowsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
    [XmlType(TypeName="StaticRowsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.Serializable()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class StaticRowsType {
        
        /// XmlAnyAttribute()
        [XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// XmlElement(Type=typeof(StaticRowType), ElementName="StaticRow", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(StaticRowType), ElementName="StaticRow", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StaticRowTypeCollection __StaticRowCollection;
        
        /// Count
        [XmlIgnore()]
        public int Count {
            get {
                // Reading Count creates the list if needed and returns 0 for a StaticRowsType that
                // has no rows.
                return this.StaticRowCollection.Count;
            }
        }
        
        /// StaticRow
        [XmlIgnore()]
        public StaticRowTypeCollection StaticRowCollection {
            get {
                // A null field, whether never set or assigned null through the setter, becomes a
                // new empty list here. This getter therefore never returns null to the other
                // members.
                if ((this.__StaticRowCollection == null)) {
                    this.__StaticRowCollection = new StaticRowTypeCollection();
                }
                return this.__StaticRowCollection;
            }
            set {
                this.__StaticRowCollection = value;
            }
        }
        
        /// Default 'this' accessor.
        [XmlIgnore()]
        public StaticRowType this[int index] {
            get {
                // There is no bounds check in this class; an invalid index is left to the list's
                // own indexer.
                return this.StaticRowCollection[index];
            }
        }

        /// GetEnumerator
        [DispId(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            // Enumerates the live list. DispId -4 exposes this member to COM callers as the
            // standard enumerator.
            return this.StaticRowCollection.GetEnumerator();
        }
        
        /// Add
        public StaticRowType Add(StaticRowType obj) {
            // The row is added unchanged, and the result is whatever the list's Add returns.
            return this.StaticRowCollection.Add(obj);
        }
        
        /// Clear
        public void Clear() {
            this.StaticRowCollection.Clear();
        }
        
        /// Remove
        public StaticRowType Remove(int index) {
            // Reading by index first means an invalid index throws before any change. The removal
            // is by value, so with [r, s, r] and index 2 the r at position 0 is the one removed.
            StaticRowType objectToRemove = this.StaticRowCollection[index];
            this.StaticRowCollection.Remove(objectToRemove);
            return objectToRemove;
        }

        /// Remove
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.StaticRowCollection)).Remove(obj);
        }
    }
}
