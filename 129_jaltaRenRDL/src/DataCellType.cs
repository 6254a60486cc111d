/*
 * Maps one data cell of the 2005 report-definition schema for XmlSerializer, and lets callers use
 * the cell itself as a list of its DataValue items. The items live in the serialized field
 * __DataValueCollection. Every list member (enumeration, Add, the indexer, Count, Clear and both
 * Remove overloads) goes through the DataValueCollection property. That property creates an empty
 * collection on first use, so callers never get null back from it.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DataCellType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DataCellType {
        /// <summary>
        /// Holds attributes on the element that no member maps, so reading and rewriting a cell
        /// keeps them instead of dropping them.
        /// </summary>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each item is written as its own DataValue element directly inside the cell, repeated
        /// once per item, with no wrapper element around the list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(DataValueType), ElementName="DataValue", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataValueTypeCollection __DataValueCollection;
        
        /// <summary>
        /// DispId -4 marks this as the COM enumerator; the public method also lets a foreach loop
        /// run over the cell directly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return DataValueCollection.GetEnumerator();
        }
        
        public DataValueType Add(DataValueType obj) {
            return DataValueCollection.Add(obj);
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public DataValueType this[int index] {
            get {
                return (DataValueCollection[index]);
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public int Count {
            get {
                return DataValueCollection.Count;
            }
        }
        
        public void Clear() {
            DataValueCollection.Clear();
        }
        
        /// <summary>
        /// Reads the item at index first, then removes it by value through the collection's Remove
        /// and returns the item it read.
        /// </summary>
        public DataValueType Remove(int index) {
            DataValueType retVal = DataValueCollection[index];
            DataValueCollection.Remove(retVal);
            return retVal;
        }
        
        /// <summary>
        /// The cast only works if the collection is an ArrayList at run time; ArrayList.Remove
        /// drops the first element equal to obj and does nothing when none matches.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)DataValueCollection).Remove(obj);
        }

    /// <summary>
    /// XmlIgnore keeps the serializer off this property, so the items are written once, through the
    /// field. The setter may store null, and the next get replaces it with a new empty collection.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public DataValueTypeCollection DataValueCollection {
      get {
        if ((this.__DataValueCollection == null)) {
          this.__DataValueCollection = new DataValueTypeCollection();
        }
        return this.__DataValueCollection;
      }
      set {
        this.__DataValueCollection = value;
      }
    }
    }
}
