/*
 * Wraps the StaticMember elements of a static chart series so the object itself acts like a
 * collection. Enumeration, Add, the indexed read, Count, Clear and both Remove overloads forward
 * to StaticMemberCollection. That property creates the backing list on first access, so none of
 * them meets a null list. XmlSerializer reads and writes only __StaticMemberCollection.
 */
namespace jaltaRen.RDL {
    using System;
    using System.Xml.Serialization;
    using System.Runtime.InteropServices;
    
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="StaticSeriesType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class StaticSeriesType {
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        [System.Xml.Serialization.XmlElementAttribute("StaticMember", Type=typeof(StaticMemberType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StaticMemberTypeCollection __StaticMemberCollection;
        
        /// <summary>
        /// DispId -4 is the COM new-enum identifier, letting COM clients iterate the members.
        /// </summary>
        [DispId(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return StaticMemberCollection.GetEnumerator();
        }
        
        /// <summary>
        /// Passes the result of the underlying list's Add straight back.
        /// </summary>
        public StaticMemberType Add(StaticMemberType obj) {
            return StaticMemberCollection.Add(obj);
        }
        
        /// <summary>
        /// No setter: to swap a member at an index, remove it and add a new one.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public StaticMemberType this[int index] {
            get {
                return StaticMemberCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public int Count {
            get {
                return StaticMemberCollection.Count;
            }
        }
        
        public void Clear() {
            StaticMemberCollection.Clear();
        }
        
        /// <summary>
        /// Looks up the member at the index, removes that object by value, and returns it.
        /// </summary>
        public StaticMemberType Remove(int index) {
            StaticMemberType deleted = StaticMemberCollection[index];
            StaticMemberCollection.Remove(deleted);
            return deleted;
        }
        
        /// <summary>
        /// Removes by value, without using an index.
        /// </summary>
        public void Remove(object obj) {
            StaticMemberCollection.Remove(obj);
        }
        
        /// <summary>
        /// Ignored in XML so the members are serialized only once, through the backing field.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public StaticMemberTypeCollection StaticMemberCollection {
            get {
                if ((this.__StaticMemberCollection == null)) {
                    this.__StaticMemberCollection = new StaticMemberTypeCollection();
                }
                return this.__StaticMemberCollection;
            }
            set {
                this.__StaticMemberCollection = value;
            }
        }
    }
}
