/*
 * Lets the TableGroupsType XML type be used as a list of TableGroup items. XmlSerializer fills and
 * writes the __TableGroupCollection field. Enumeration, Add, indexer, Count, Clear and both Remove
 * overloads use the TableGroupCollection property, which creates an empty list whenever it is read
 * while null. That keeps these members usable on an instance the serializer never filled.
 */
using System.Xml.Serialization;
using System.Xml;
using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Schema;

namespace jaltaRen.RDL {
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "TableGroupsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class TableGroupsType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        [System.Xml.Serialization.XmlElementAttribute("TableGroup", Type=typeof(TableGroupType), Form=System.Xml.Schema.XmlSchemaForm.Qualified, IsNullable=false, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TableGroupTypeCollection __TableGroupCollection;
        
        /// <summary>
        /// DispId -4 makes this the COM enumerator method, and foreach uses the public
        /// GetEnumerator to walk the groups.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        public System.Collections.IEnumerator GetEnumerator() {
            return this.TableGroupCollection.GetEnumerator();
        }
        
        /// <summary>
        /// The first Add on a fresh instance creates the list through the property before
        /// appending.
        /// </summary>
        public TableGroupType Add(TableGroupType obj) {
            return this.TableGroupCollection.Add(obj);
        }
        
        /// <summary>
        /// Only a getter is defined, so the indexer cannot store a group.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public TableGroupType this[int index] {
            get {
                return this.TableGroupCollection[index];
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public int Count {
            get {
                return this.TableGroupCollection.Count;
            }
        }
        
        public void Clear() {
            this.TableGroupCollection.Clear();
        }
        
        /// <summary>
        /// Keeps the group found at the index so it can be returned after the by-value removal.
        /// </summary>
        public TableGroupType Remove(int index) {
            TableGroupType value = this.TableGroupCollection[index];
            this.TableGroupCollection.Remove(value);
            return value;
        }
        
        public void Remove(object obj) {
            ((System.Collections.ArrayList)(this.TableGroupCollection)).Remove(obj);
        }
        
        /// <summary>
        /// XmlIgnore stops the serializer from writing the groups a second time under the
        /// property's own name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public TableGroupTypeCollection TableGroupCollection {
            get {
                if ((this.__TableGroupCollection == null)) {
                    this.__TableGroupCollection = new TableGroupTypeCollection();
                }
                return this.__TableGroupCollection;
            }
            set {
                // A null assigned here is replaced by a new empty collection on the next read.
                this.__TableGroupCollection = value;
            }
        }
    }
}
