/*
 * Maps the MatrixCells element for XmlSerializer and makes the object usable as a list of
 * MatrixCellType items. The underscore field is what the serializer reads and writes. Enumeration,
 * Add, the indexer, Count, Clear and the two Remove overloads all go through the
 * MatrixCellCollection property. The first read of that property turns a null field into an empty
 * collection.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MatrixCellsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class MatrixCellsType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// Each MatrixCellType item becomes its own MatrixCell element, repeated directly inside
        /// MatrixCells without a wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(MatrixCellType), ElementName="MatrixCell", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MatrixCellTypeCollection __MatrixCellCollection;
        
        /// <summary>
        /// DispId -4 exposes this as the COM enumerator, and the public method makes foreach over
        /// MatrixCells work without reaching for the collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return MatrixCellCollection.GetEnumerator();
        }
        
        public MatrixCellType Add(MatrixCellType obj) {
            return MatrixCellCollection.Add(obj);
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public MatrixCellType this[int index] {
            get {
                return (MatrixCellCollection[index]);
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public int Count {
            get {
                return MatrixCellCollection.Count;
            }
        }
        
        public void Clear() {
            MatrixCellCollection.Clear();
        }
        
        /// <summary>
        /// Gets the cell at index first, then removes it by value through the collection and
        /// returns it.
        /// </summary>
        public MatrixCellType Remove(int index) {
            MatrixCellType retVal = MatrixCellCollection[index];
            MatrixCellCollection.Remove(retVal);
            return retVal;
        }
        
        /// <summary>
        /// The cast requires the collection to be an ArrayList; the call removes the first element
        /// equal to obj, and does nothing if the object is not present.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)MatrixCellCollection).Remove(obj);
        }

    /// <summary>
    /// XmlIgnore keeps the serializer to the field, so cells are not written twice. A get on a null
    /// field stores and returns a new empty collection.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore()]
    public MatrixCellTypeCollection MatrixCellCollection {
      get {
        if ((this.__MatrixCellCollection == null)) {
          this.__MatrixCellCollection = new MatrixCellTypeCollection();
        }
        return this.__MatrixCellCollection;
      }
      set {
        this.__MatrixCellCollection = value;
      }
    }
    }
}
