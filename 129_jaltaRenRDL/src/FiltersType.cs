/*
 * Wraps the list of Filter elements of the report definition schema so callers can treat the
 * object itself like a collection. Enumeration, Add, the indexed read, Count, Clear and both
 * Remove overloads all forward to FilterCollection. That property creates the underlying list on
 * first use, so none of these members meets a null list. XmlSerializer reads and writes only
 * __FilterCollection.
 */
namespace jaltaRen.RDL {
    using System;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FiltersType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class FiltersType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        [System.Xml.Serialization.XmlElementAttribute("Filter", Type=typeof(FilterType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FilterTypeCollection __FilterCollection;
        
        /// <summary>
        /// DispId -4 is the COM identifier for a new enumerator, which lets COM clients iterate the
        /// filters; the enumeration walks FilterCollection directly.
        /// </summary>
        [DispId(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return FilterCollection.GetEnumerator();
        }
        
        /// <summary>
        /// Returns whatever the list's own Add returns; nothing else is checked here.
        /// </summary>
        public FilterType Add(FilterType obj) {
            return FilterCollection.Add(obj);
        }
        
        /// <summary>
        /// Read-only: there is no setter, so replacing an entry takes a Remove followed by an Add.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public FilterType this[int index] {
            get {
                return FilterCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public int Count {
            get {
                return FilterCollection.Count;
            }
        }
        
        public void Clear() {
            FilterCollection.Clear();
        }
        
        /// <summary>
        /// Looks up the item at the index first, then removes that object by value through the
        /// list's object Remove. The removed FilterType is returned to the caller.
        /// </summary>
        public FilterType Remove(int index) {
            FilterType deleted = FilterCollection[index];
            FilterCollection.Remove(deleted);
            return deleted;
        }
        
        /// <summary>
        /// Removes by value, with no index involved.
        /// </summary>
        public void Remove(object obj) {
            FilterCollection.Remove(obj);
        }
        
        /// <summary>
        /// Ignored in XML so the filters are not written twice.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public FilterTypeCollection FilterCollection {
            get {
                if ((this.__FilterCollection == null)) {
                    this.__FilterCollection = new FilterTypeCollection();
                }
                return this.__FilterCollection;
            }
            set {
                this.__FilterCollection = value;
            }
        }
    }
}
