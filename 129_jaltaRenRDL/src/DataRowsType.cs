/*
 * Holds a list of DataRowType items that XmlSerializer writes as one qualified DataRow element per
 * item. The serializer uses the field __DataRowCollection, while callers count, index, add, clear
 * and remove through the DataRowCollection property. That property builds an empty list on first
 * read whenever the field is null. Unmatched attributes are carried in AnyAttr.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using System.Collections;

    /// XmlType(TypeName="DataRowsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
    [XmlType(TypeName="DataRowsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.Serializable()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DataRowsType {
        
        /// XmlAnyAttribute()
        [XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// XmlElement(Type=typeof(DataRowType), ElementName="DataRow", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(DataRowType), ElementName="DataRow", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataRowTypeCollection __DataRowCollection;
        
        /// Count
        [XmlIgnore()]
        public int Count {
            get {
                // Goes through the lazy property, so it returns 0 rather than failing when no rows
                // were ever loaded.
                return this.DataRowCollection.Count;
            }
        }
        
        /// DataRow
        [XmlIgnore()]
        public DataRowTypeCollection DataRowCollection {
            get {
                // This lazily replaces a null field, whether it was never set or reset with null
                // through the setter, with a new empty list. As a result, Count, the indexer, Add,
                // Clear and both Remove overloads can rely on a non-null list.
                if ((this.__DataRowCollection == null)) {
                    this.__DataRowCollection = new DataRowTypeCollection();
                }
                return this.__DataRowCollection;
            }
            set {
                this.__DataRowCollection = value;
            }
        }
        
        /// Default 'this' accessor.
        [XmlIgnore()]
        public DataRowType this[int index] {
            get {
                return this.DataRowCollection[index];
            }
        }

        /// GetEnumerator
        [DispId(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            // This enumerates the live list, so adding or removing rows during a foreach affects
            // that enumeration. DispId -4 exposes it as the COM enumerator.
            return this.DataRowCollection.GetEnumerator();
        }
        
        /// Add
        public DataRowType Add(DataRowType obj) {
            // The row is passed straight through, and the result is whatever the underlying list's
            // Add returns.
            return this.DataRowCollection.Add(obj);
        }
        
        /// Clear
        public void Clear() {
            this.DataRowCollection.Clear();
        }
        
        /// Remove
        public DataRowType Remove(int index) {
            // Fetching by index first makes a bad index fail before any change. Removing by value
            // then takes the first equal row, which is the indexed one unless an equal row comes
            // before it.
            DataRowType objectToRemove = this.DataRowCollection[index];
            this.DataRowCollection.Remove(objectToRemove);
            return objectToRemove;
        }

        /// Remove
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.DataRowCollection)).Remove(obj);
        }
    }
}
