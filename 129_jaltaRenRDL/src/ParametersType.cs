/*
 * Wraps the Parameter elements of the report definition schema so the object behaves like a
 * collection. Each list-style member forwards to ParameterCollection, which creates and stores the
 * backing list the first time it is touched, so no member sees a null list. XmlSerializer reads
 * and writes only __ParameterCollection.
 */
namespace jaltaRen.RDL {
    using System;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ParametersType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ParametersType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        [System.Xml.Serialization.XmlElementAttribute("Parameter", Type=typeof(ParameterType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ParameterTypeCollection __ParameterCollection;
        
        /// <summary>
        /// DispId -4 is the COM new-enum identifier, so COM clients can iterate the parameters.
        /// </summary>
        [DispId(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return ParameterCollection.GetEnumerator();
        }
        
        /// <summary>
        /// Returns what the underlying list's Add returns; no validation happens here.
        /// </summary>
        public ParameterType Add(ParameterType obj) {
            return ParameterCollection.Add(obj);
        }
        
        /// <summary>
        /// Read-only indexer: replacing a parameter takes a Remove and then an Add.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ParameterType this[int index] {
            get {
                return ParameterCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public int Count {
            get {
                return ParameterCollection.Count;
            }
        }
        
        public void Clear() {
            ParameterCollection.Clear();
        }
        
        /// <summary>
        /// Reads the item at the index, removes that object by value, and returns it to the caller.
        /// </summary>
        public ParameterType Remove(int index) {
            ParameterType deleted = ParameterCollection[index];
            ParameterCollection.Remove(deleted);
            return deleted;
        }
        
        /// <summary>
        /// Removes by value; the index of the object does not matter here.
        /// </summary>
        public void Remove(object obj) {
            ParameterCollection.Remove(obj);
        }
        
        /// <summary>
        /// Ignored in XML so the parameters are not written twice.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ParameterTypeCollection ParameterCollection {
            get {
                if ((this.__ParameterCollection == null)) {
                    this.__ParameterCollection = new ParameterTypeCollection();
                }
                return this.__ParameterCollection;
            }
            set {
                this.__ParameterCollection = value;
            }
        }
    }
}
