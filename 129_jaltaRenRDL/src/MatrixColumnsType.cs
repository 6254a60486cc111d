/*
 * Wraps the MatrixColumn elements of the report definition schema so the object can be used like a
 * collection. Enumeration, Add, the indexed read, Count, Clear and both Remove overloads all
 * forward to MatrixColumnCollection. That property creates the backing list on first access, so
 * callers never hit a null list. Only __MatrixColumnCollection is read and written by
 * XmlSerializer.
 */
namespace jaltaRen.RDL {
    using System;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="MatrixColumnsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class MatrixColumnsType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        [System.Xml.Serialization.XmlElementAttribute("MatrixColumn", Type=typeof(MatrixColumnType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public MatrixColumnTypeCollection __MatrixColumnCollection;
        
        /// <summary>
        /// DispId -4 marks this as the COM new-enum member, so COM clients can iterate the columns.
        /// </summary>
        [DispId(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return MatrixColumnCollection.GetEnumerator();
        }
        
        /// <summary>
        /// Returns the result of the underlying list's Add unchanged.
        /// </summary>
        public MatrixColumnType Add(MatrixColumnType obj) {
            return MatrixColumnCollection.Add(obj);
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public MatrixColumnType this[int index] {
            get {
                return MatrixColumnCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public int Count {
            get {
                return MatrixColumnCollection.Count;
            }
        }
        
        public void Clear() {
            MatrixColumnCollection.Clear();
        }
        
        /// <summary>
        /// Fetches the column at the index, removes that same object by value, and hands it back;
        /// for example, Remove(0) returns the first column.
        /// </summary>
        public MatrixColumnType Remove(int index) {
            MatrixColumnType deleted = MatrixColumnCollection[index];
            MatrixColumnCollection.Remove(deleted);
            return deleted;
        }
        
        /// <summary>
        /// Removal by value; no index is consulted.
        /// </summary>
        public void Remove(object obj) {
            MatrixColumnCollection.Remove(obj);
        }
        
        /// <summary>
        /// Ignored in XML because the backing field is what gets serialized.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public MatrixColumnTypeCollection MatrixColumnCollection {
            get {
                if ((this.__MatrixColumnCollection == null)) {
                    this.__MatrixColumnCollection = new MatrixColumnTypeCollection();
                }
                return this.__MatrixColumnCollection;
            }
            set {
                this.__MatrixColumnCollection = value;
            }
        }
    }
}
