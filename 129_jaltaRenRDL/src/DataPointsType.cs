/*
 * Wraps a list of DataPointType items so XmlSerializer reads and writes them as repeated DataPoint
 * elements, qualified in the report-definition namespace, while callers use list-style members
 * instead. The serializer touches only the public field __DataPointCollection and AnyAttr. Every
 * other member goes through the DataPointCollection property, which creates an empty list the
 * first time it is read while null, so none of them ever works on null. Attributes that match no
 * member are kept in AnyAttr.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    using System.Collections;

    /// XmlType(TypeName="DataPointsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
    [XmlType(TypeName="DataPointsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.Serializable()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DataPointsType {
        
        /// XmlAnyAttribute()
        [XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// XmlElement(Type=typeof(DataPointType), ElementName="DataPoint", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(DataPointType), ElementName="DataPoint", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataPointTypeCollection __DataPointCollection;
        
        /// Count
        [XmlIgnore()]
        public int Count {
            get {
                // Reading Count on a fresh object creates the empty list as a side effect and
                // returns 0.
                return this.DataPointCollection.Count;
            }
        }
        
        /// DataPoint
        [XmlIgnore()]
        public DataPointTypeCollection DataPointCollection {
            get {
                // The field may be null because it was never set or because null was assigned
                // through the setter. Either way it is replaced here by a new empty list, so this
                // getter never returns null. An empty list writes no DataPoint elements, which is
                // the same output as a null field.
                if ((this.__DataPointCollection == null)) {
                    this.__DataPointCollection = new DataPointTypeCollection();
                }
                return this.__DataPointCollection;
            }
            set {
                this.__DataPointCollection = value;
            }
        }
        
        /// Default 'this' accessor.
        [XmlIgnore()]
        public DataPointType this[int index] {
            get {
                return this.DataPointCollection[index];
            }
        }

        /// GetEnumerator
        [DispId(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            // A public GetEnumerator lets foreach run over this object through the enumerator
            // pattern. DispId -4 marks the method as the COM enumerator member.
            return this.DataPointCollection.GetEnumerator();
        }
        
        /// Add
        public DataPointType Add(DataPointType obj) {
            // Hands the item to the list unchanged and returns whatever the list's own Add
            // returns.
            return this.DataPointCollection.Add(obj);
        }
        
        /// Clear
        public void Clear() {
            this.DataPointCollection.Clear();
        }
        
        /// Remove
        public DataPointType Remove(int index) {
            // The item is looked up first, so an index outside the list fails here before anything
            // is removed. The removal is by value, so an equal item earlier in the list is removed
            // instead: with [a, b, a] and index 2, position 0 goes and the item returned is the a
            // that was looked up.
            DataPointType objectToRemove = this.DataPointCollection[index];
            this.DataPointCollection.Remove(objectToRemove);
            return objectToRemove;
        }

        /// Remove
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.DataPointCollection)).Remove(obj);
        }
    }
}
