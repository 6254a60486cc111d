/*
 * Represents a data row as a list of DataCellType cells that XmlSerializer reads from and writes
 * to DataCell child elements. The class has no Any field, so other child elements are not kept.
 * Its own members forward to the lazily created DataCellCollection, which lets callers treat the
 * row itself like a list.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DataRowType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition" +
        "")]
    public class DataRowType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        [System.Xml.Serialization.XmlElementAttribute("DataCell", typeof(DataCellType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataCellTypeCollection __DataCellCollection;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataCellTypeCollection DataCellCollection {
            get {
                if ((null == this.__DataCellCollection)) {
                    this.__DataCellCollection = new DataCellTypeCollection();
                }
                return this.__DataCellCollection;
            }
            set {
                this.__DataCellCollection = value;
            }
        }
        
        /// <summary>
        /// DispId -4 is the COM dispatch id for enumeration. The public GetEnumerator also lets a
        /// C# foreach run over a row, yielding cells typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return this.DataCellCollection.GetEnumerator();
        }
        
        public DataCellType Add(DataCellType obj) {
            return this.DataCellCollection.Add(obj);
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DataCellType this[int index] {
            get {
                return this.DataCellCollection[index];
            }
        }
        
        /// <summary>
        /// Reading Count on a new row creates the empty collection first, so it returns the
        /// collection's count instead of failing on null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int Count {
            get {
                return this.DataCellCollection.Count;
            }
        }
        
        public void Clear() {
            this.DataCellCollection.Clear();
        }
        
        /// <summary>
        /// Looks the cell up by index first and then removes that object, returning it so the
        /// caller still has the removed cell.
        /// </summary>
        public DataCellType Remove(int index) {
            DataCellType obj = this.DataCellCollection[index];
            this.DataCellCollection.Remove(obj);
            return obj;
        }
        
        public void Remove(object obj) {
            this.DataCellCollection.Remove(obj);
        }
    }
}
