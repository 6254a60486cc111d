/*
 * Makes the ClassesType XML type usable as a list of Class items. The serializer maps only the
 * __ClassCollection field. Enumeration, Add, the read-only indexer, Count, Clear and both Remove
 * overloads all go through ClassCollection, which creates an empty list on first read. The list
 * therefore exists as soon as any of these members is used, even on an instance the serializer
 * never filled.
 */
using System.Xml.Serialization;
using System.Xml;
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Schema;

namespace jaltaRen.RDL {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "ClassesType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class ClassesType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        [System.Xml.Serialization.XmlElementAttribute("Class", Type=typeof(ClassType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ClassTypeCollection __ClassCollection;
        
        /// <summary>
        /// DispId -4 marks this as the COM enumerator method, and the public GetEnumerator is what
        /// lets foreach iterate the classes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return this.ClassCollection.GetEnumerator();
        }
        
        /// <summary>
        /// Appends through the lazy property, so adding to a fresh instance first creates the list.
        /// </summary>
        public ClassType Add(ClassType obj) {
            return this.ClassCollection.Add(obj);
        }
        
        /// <summary>
        /// The indexer has only a getter; changing an entry goes through Remove and Add.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ClassType this[int index] {
            get {
                return this.ClassCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public int Count {
            get {
                return this.ClassCollection.Count;
            }
        }
        
        public void Clear() {
            this.ClassCollection.Clear();
        }
        
        /// <summary>
        /// The item is read at the index first so it can be returned. It is then removed by value
        /// rather than by position.
        /// </summary>
        public ClassType Remove(int index) {
            ClassType value = this.ClassCollection[index];
            this.ClassCollection.Remove(value);
            return value;
        }
        
        /// <summary>
        /// The argument is typed object and handed to ArrayList Remove as is.
        /// </summary>
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.ClassCollection)).Remove(obj);
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public ClassTypeCollection ClassCollection {
            get {
                if ((this.__ClassCollection == null)) {
                    this.__ClassCollection = new ClassTypeCollection();
                }
                return this.__ClassCollection;
            }
            set {
                this.__ClassCollection = value;
            }
        }
    }
}
